using System;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr.ESOP;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr.ESOP;

namespace IXTADOR.WMS.App.Mgr.ESOP
{
    /// <summary>
    /// 文档新增/修改：选了新文件时先上传到 appSettings 的 DocUploadUrl，上传成功后保存文档记录
    /// </summary>
    public partial class FrmDocInfo : Form
    {
        string catCode = "FrmDocMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        ManageType mgrType;
        DocInfo instance;

        public DocInfo Instance
        {
            get { return instance; }
        }

        public FrmDocInfo(ManageType type, DocInfo obj)
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
            mgrType = type;
            instance = obj ?? new DocInfo();
            txtPrdCode.Text = instance.PrdCode;
            txtDocName.Text = instance.DocName;
            txtFileName.Text = instance.FileName;
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtFileName.Text = ofd.FileName;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string prdCode = txtPrdCode.Text.Trim();
            string docName = txtDocName.Text.Trim();
            string file = txtFileName.Text;
            if (prdCode.Length == 0 || docName.Length == 0 || file.Length == 0)
            {
                _MsgBox.ShowWarning(Txt("InputDoc", "请输入品番、文档名称并选择文件"));
                return;
            }
            // 文件框里是本地路径时表示选了新文件，需先上传
            if (file != instance.FileName)
            {
                try
                {
                    HttpFileHelper.UploadFile(file, ConfigurationManager.AppSettings["DocUploadUrl"]);
                }
                catch (Exception ex)
                {
                    _MsgBox.ShowError(Txt("UploadErr", "文档上传失败") + Environment.NewLine + ex.Message);
                    return;
                }
                file = Path.GetFileName(file);
            }
            instance.PrdCode = prdCode;
            instance.DocName = docName;
            instance.FileName = file;
            instance.UserID = Program.CurrentLoginUser.UserID;
            try
            {
                if (mgrType == ManageType.Add)
                {
                    instance.DocID = Guid.NewGuid();
                    instance.RecStatus = true;
                    new DocInfoDAL().Add(instance);
                }
                else
                {
                    new DocInfoDAL().Update(instance);
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("SaveErr", "数据保存失败"));
                return;
            }
            instance.ModifyTime = DateTime.Now;
            this.DialogResult = DialogResult.OK;
        }
    }
}

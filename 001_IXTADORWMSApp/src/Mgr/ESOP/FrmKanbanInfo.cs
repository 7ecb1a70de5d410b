using System;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr.ESOP;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr.ESOP;

namespace IXTADOR.WMS.App.Mgr.ESOP
{
    /// <summary>
    /// 看板新增/修改：一个IP地址只能属于一个看板
    /// </summary>
    public partial class FrmKanbanInfo : Form
    {
        string catCode = "FrmKanbanMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        ManageType mgrType;
        KanbanInfo instance;

        public KanbanInfo Instance
        {
            get { return instance; }
        }

        public FrmKanbanInfo(ManageType type, KanbanInfo obj)
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
            mgrType = type;
            instance = obj ?? new KanbanInfo();
            txtIPAddr.Text = instance.IPAddr;
            txtKBName.Text = instance.KBName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string ip = txtIPAddr.Text.Trim();
            string name = txtKBName.Text.Trim();
            if (ip.Length == 0 || name.Length == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputKB", "请输入IP地址和看板名称"));
                return;
            }
            try
            {
                bool isExists;
                KanbanInfo other = new KanbanInfoDAL().Get(ip, out isExists);
                if (isExists && other.KBID != instance.KBID)
                {
                    _MsgBox.ShowWarning(string.Format(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IPExists", "IP地址{0}已被看板{1}使用"), ip, other.KBName));
                    return;
                }
                instance.IPAddr = ip;
                instance.KBName = name;
                instance.UserID = Program.CurrentLoginUser.UserID;
                if (mgrType == ManageType.Add)
                {
                    instance.KBID = Guid.NewGuid();
                    instance.RecStatus = true;
                    new KanbanInfoDAL().Add(instance);
                }
                else
                {
                    new KanbanInfoDAL().Update(instance);
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "数据保存失败"));
                return;
            }
            instance.ModifyTime = DateTime.Now;
            this.DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Add-or-edit dialog for a single role. On OK it trims both fields, rejects blanks, and rejects a
 * code or name already used by another role. It then saves a new Charactor through CharactorDAL.
 * Only after a successful save are the values copied into Instance and the form closed with OK. In
 * edit mode Instance is the caller's own object, so the caller can refresh its row from it.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Basic;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Basic;
using System;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Basic
{
    /// <summary>
    /// 角色新增/编辑
    /// </summary>
    public partial class FrmRoleInfo : Form
    {
        /// <summary>
        /// Category key and UI culture name passed to every translated-text lookup in this form.
        /// </summary>
        string catCode = "FrmRoleInfo";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        private ManageType mgrType;

        /// <summary>
        /// In edit mode this is the very object passed in, so changes made after saving show up in
        /// the caller's list; in add mode it is a new Charactor.
        /// </summary>
        public Charactor Instance { get; private set; }

        public FrmRoleInfo(ManageType type, Charactor obj)
        {
            InitializeComponent();
            mgrType = type;
            Instance = obj ?? new Charactor();
            if (mgrType == ManageType.Edit)
            {
                // 用户和权限按角色编号关联，编辑时编号不能修改
                txtCharactorNo.Text = obj.CharactorNo;
                txtCharactorNo.ReadOnly = true;
                txtCharactorName.Text = obj.CharactorName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string charactorNo = txtCharactorNo.Text.Trim();
            string charactorName = txtCharactorName.Text.Trim();
            if (charactorNo.Length == 0 || charactorName.Length == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputAll", "请输入角色编号和角色名称！"));
                return;
            }
            try
            {
                CharactorDAL dal = new CharactorDAL();
                // 新增时RowID为空，检查全部角色；编辑时排除自身
                if (dal.IsCharactor(charactorNo, Instance))
                {
                    _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoExist", "角色编号已存在！"));
                    return;
                }
                if (dal.IsExist(charactorName, Instance))
                {
                    _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NameExist", "角色名称已存在！"));
                    return;
                }
                // A separate object is saved so Instance stays untouched if the save fails; an
                // edit keeps the original CreateTime while an add stamps the current time.
                Charactor charactor = new Charactor { RowID = Instance.RowID, CharactorNo = charactorNo, CharactorName = charactorName, CreateTime = mgrType == ManageType.Add ? DateTime.Now : Instance.CreateTime };
                if (!(mgrType == ManageType.Add ? dal.AddCharactor(charactor) : dal.Update(charactor)))
                {
                    // A false result from the DAL leaves the dialog open with no message and
                    // Instance unchanged.
                    return;
                }
                // RowID is not copied back, so after an add Instance still holds the RowID it
                // started with.
                Instance.CharactorNo = charactorNo;
                Instance.CharactorName = charactorName;
                Instance.CreateTime = charactor.CreateTime;
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "保存角色失败！"));
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}

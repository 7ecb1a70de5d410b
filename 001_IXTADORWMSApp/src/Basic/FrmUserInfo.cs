/*
 * A modal dialog that creates a user or edits one, with the mode taken from the ManageType given
 * to the constructor. Loading fills the role list from CharactorDAL and, in edit mode, copies the
 * passed user into the fields and locks the ID. On OK the input is checked and a fresh User is
 * built, then either inserted with a hashed initial password after a duplicate-ID check, or
 * updated. Instance is written and DialogResult set to OK only after the data layer reports
 * success, and callers read Instance once the dialog returns OK.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.BaseInfo;
using IXTADOR.WMS.Data.Basic;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Basic;
using System;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Basic
{
    /// <summary>
    /// 用户新增/编辑
    /// </summary>
    public partial class FrmUserInfo : Form
    {
        string catCode = "FrmUserInfo";
        /// <summary>
        /// Read once when the form is built, so a later change to the thread's UI culture does not
        /// change this form's texts.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        /// <summary>
        /// Fixed by the constructor; it decides both whether Load prefills the fields and whether
        /// btnOK_Click inserts or updates.
        /// </summary>
        private ManageType mgrType;

        /// <summary>
        /// 新增时为保存后的新用户；编辑时为传入的用户，保存成功后才改写
        /// </summary>
        public User Instance { get; private set; }

        /// <summary>
        /// In Add mode obj can be null, as the user list passes null; in Edit mode it must not be,
        /// because Load reads its fields.
        /// </summary>
        public FrmUserInfo(ManageType type, User obj)
        {
            InitializeComponent();
            mgrType = type;
            Instance = obj;
        }

        private void FrmUserInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // Display and value members are set before DataSource, so the bound roles show
                // their names and SelectedValue is matched against CharactorNo.
                cbCharactor.DisplayMember = "CharactorName";
                cbCharactor.ValueMember = "CharactorNo";
                cbCharactor.DataSource = new CharactorDAL().Get();
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetCharactorErr", "获取角色失败！"));
                // If roles cannot be read, the edit prefill is skipped and the dialog stays open
                // with empty fields.
                return;
            }
            if (mgrType == ManageType.Edit)
            {
                // 用户编号是主键，编辑时不能修改
                txtUserID.Text = Instance.UserID;
                txtUserID.ReadOnly = true;
                txtUserName.Text = Instance.UserName;
                cbCharactor.SelectedValue = Instance.CharactorNo;
                lbPwdTip.Visible = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string userID = txtUserID.Text.Trim();
            string userName = txtUserName.Text.Trim();
            // Null when nothing is selected, which the check below turns into a warning.
            Charactor charactor = cbCharactor.SelectedItem as Charactor;
            // The values are already trimmed, so an ID or name of only spaces counts as empty.
            if (userID.Length == 0 || userName.Length == 0 || charactor == null)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputAll", "请输入用户编号、用户姓名并选择角色！"));
                return;
            }
            User user = new User { UserID = userID, UserName = userName, CharactorNo = charactor.CharactorNo, CharactorName = charactor.CharactorName };
            try
            {
                UserDAL dal = new UserDAL();
                if (mgrType == ManageType.Add)
                {
                    // Any row returned for this ID is treated as a duplicate; the name filter is
                    // left empty.
                    if (dal.Get(userID, string.Empty).Count > 0)
                    {
                        _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserExist", "用户编号已存在！"));
                        return;
                    }
                    // 新用户的初始密码与重置密码相同
                    user.Password = _DataFun._String.GetHash("abc123");
                    if (!dal.Add(user))
                    {
                        // A false result returns with no message and the dialog stays open.
                        return;
                    }
                    Instance = user;
                }
                else
                {
                    if (!dal.Update(user))
                    {
                        return;
                    }
                    // The caller's own object is updated field by field, so the grid row bound to
                    // it can show the change without a reload.
                    Instance.UserName = user.UserName;
                    Instance.CharactorNo = user.CharactorNo;
                    Instance.CharactorName = user.CharactorName;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "保存用户失败！"));
                return;
            }
            // Setting this closes the modal dialog; it is reached only after a successful save.
            this.DialogResult = DialogResult.OK;
        }
    }
}

/*
 * A login dialog that needs both fields, then looks the user up by ID and a hash of the typed
 * password. On a match it loads the role's rights, records the login time, exposes the user as
 * LoginUser and closes with OK.
 */
using System;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.BaseInfo;
using IXTADOR.WMS.Entity;

namespace IXTADOR.WMS.App
{
    /// <summary>
    /// 用户登录
    /// </summary>
    public partial class FrmLogin : Form
    {
        /// <summary>
        /// Stays null unless every step of the login succeeds.
        /// </summary>
        public User LoginUser { get; private set; }

        public FrmLogin()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The ID is trimmed but the password is not, so spaces in a password count.
            if (txtUserID.Text.Trim().Length == 0 || txtPwd.Text.Length == 0)
            {
                _MsgBox.ShowWarning("请输入用户名和密码！");
                return;
            }
            try
            {
                //密码以哈希值存储
                UserDAL userDAL = new UserDAL();
                User user = userDAL.Get(txtUserID.Text.Trim(), _DataFun._String.GetHash(txtPwd.Text), out bool isExists);
                if (!isExists)
                {
                    _MsgBox.ShowWarning("用户名或密码错误！");
                    txtPwd.SelectAll();
                    txtPwd.Focus();
                    return;
                }
                //加载角色权限
                user.AccessRightSet = new UserRoleDAL().Get(user.CharactorNo);
                // Any exception here or earlier leaves LoginUser unset and the dialog open.
                userDAL.UpdateLoginTime(user);
                LoginUser = user;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, "登录失败！");
            }
        }
    }
}

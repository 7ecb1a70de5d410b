/*
 * Lets the logged-in user change their password. The new entry must be non-empty and equal its
 * confirmation; old and new are then hashed and passed to UserDAL.ChangePwd with the current
 * user's ID. A false result is reported as a wrong old password, an exception as a database error,
 * and only success closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.BaseInfo;

namespace IXTADOR.WMS.App.Basic
{
    /// <summary>
    /// 修改当前登录用户的密码，原密码由UserDAL.ChangePwd校验
    /// </summary>
    public partial class FrmChangePwd : Form
    {
        public FrmChangePwd()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtNewPwd.Text.Length == 0)
            {
                _MsgBox.ShowWarning("请输入新密码！");
                return;
            }
            if (txtNewPwd.Text != txtConfirmPwd.Text)
            {
                _MsgBox.ShowWarning("两次输入的新密码不一致！");
                return;
            }
            try
            {
                // Only GetHash values reach the DAL; an empty old password is not rejected here
                // and is hashed like any other input.
                if (!new UserDAL().ChangePwd(Program.CurrentLoginUser.UserID, _DataFun._String.GetHash(txtOldPwd.Text), _DataFun._String.GetHash(txtNewPwd.Text)))
                {
                    _MsgBox.ShowWarning("原密码错误！");
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, "修改密码失败！");
                return;
            }
            _MsgBox.ShowInfo("密码修改成功！");
            // Setting DialogResult closes the modal form; every earlier return leaves it open for
            // another attempt.
            DialogResult = DialogResult.OK;
        }
    }
}

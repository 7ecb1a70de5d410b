using System.Windows.Forms;

namespace IXTADOR.WMS.App
{
    /// <summary>
    /// 工作台（主窗体的首个标签页）
    /// </summary>
    public partial class FrmWorkTable : Form
    {
        public FrmWorkTable()
        {
            InitializeComponent();
            lbWelcome.Text = string.Format("欢迎使用仓库管理系统\r\n\r\n当前用户：{0}（{1}）\r\n上次登录时间：{2:yyyy-MM-dd HH:mm}",
                Program.CurrentLoginUser.UserName, Program.CurrentLoginUser.CharactorName, Program.CurrentLoginUser.LastLoginTime);
        }
    }
}

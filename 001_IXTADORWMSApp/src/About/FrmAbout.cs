/*
 * Builds the About dialog and, once the designer controls exist, fills the version label from the
 * executing assembly's four-part version, for example 1.0.0.0.
 */
using System.Reflection;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.About
{
    /// <summary>
    /// 关于：显示程序版本
    /// </summary>
    public partial class FrmAbout : Form
    {
        public FrmAbout()
        {
            InitializeComponent();
            lbVersion.Text = "版本号：" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}

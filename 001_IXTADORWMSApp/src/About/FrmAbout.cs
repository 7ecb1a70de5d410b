using System.Windows.Forms;

namespace IXTADOR.WMS.App.About
{
    public class FrmAbout : Form
    {
    }
}

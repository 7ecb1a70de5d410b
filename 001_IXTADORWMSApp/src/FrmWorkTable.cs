using System.Windows.Forms;

namespace IXTADOR.WMS.App
{
    public class FrmWorkTable : Form
    {
    }
}

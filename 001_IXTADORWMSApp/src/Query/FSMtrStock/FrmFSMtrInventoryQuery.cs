using System.Windows.Forms;

namespace IXTADOR.WMS.App.Query.FSMtrStock
{
    public class FrmFSMtrInventoryQuery : Form
    {
    }
}

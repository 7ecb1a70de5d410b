using System.Windows.Forms;

namespace IXTADOR.WMS.App.Query.FSMtrStock
{
    public class FrmFSMtrStockRecQuery : Form
    {
    }
}

using System.Windows.Forms;

namespace IXTADOR.WMS.App.Query.StockIn
{
    public class FrmMtrStockInRecQuery : Form
    {
    }
}

using System.Windows.Forms;

namespace IXTADOR.WMS.App.Query.StockOut
{
    public class FrmStockOutOfSafeRangeQuery : Form
    {
    }
}

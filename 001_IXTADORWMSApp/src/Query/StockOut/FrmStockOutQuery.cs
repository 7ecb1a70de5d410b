using System.Windows.Forms;

namespace IXTADOR.WMS.App.Query.StockOut
{
    public class FrmStockOutQuery : Form
    {
    }
}

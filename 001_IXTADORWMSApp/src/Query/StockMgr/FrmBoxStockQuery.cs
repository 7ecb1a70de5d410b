using System.Windows.Forms;

namespace IXTADOR.WMS.App.Query.StockMgr
{
    public class FrmBoxStockQuery : Form
    {
    }
}

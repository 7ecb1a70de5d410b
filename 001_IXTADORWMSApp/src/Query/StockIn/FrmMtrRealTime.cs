using System.Windows.Forms;

namespace IXTADOR.WMS.App.Query.StockIn
{
    public class FrmMtrRealTime : Form
    {
    }
}

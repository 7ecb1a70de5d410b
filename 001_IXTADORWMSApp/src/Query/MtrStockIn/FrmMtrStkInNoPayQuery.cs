using System.Windows.Forms;

namespace IXTADOR.WMS.App.Query.MtrStockIn
{
    public class FrmMtrStkInNoPayQuery : Form
    {
    }
}

using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.SalesOrderMgr
{
    public class FrmSalesOrderMgr : Form
    {
    }
}

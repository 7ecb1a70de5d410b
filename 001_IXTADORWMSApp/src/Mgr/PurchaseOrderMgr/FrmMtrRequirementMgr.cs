using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.PurchaseOrderMgr
{
    public class FrmMtrRequirementMgr : Form
    {
    }
}

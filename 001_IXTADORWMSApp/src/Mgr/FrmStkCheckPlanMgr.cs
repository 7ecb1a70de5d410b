using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr
{
    public class FrmStkCheckPlanMgr : Form
    {
    }
}

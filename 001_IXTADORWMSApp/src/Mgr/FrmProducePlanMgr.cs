using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr
{
    public class FrmProducePlanMgr : Form
    {
    }
}

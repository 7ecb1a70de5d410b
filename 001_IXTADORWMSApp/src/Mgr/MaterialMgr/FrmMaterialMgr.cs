using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.MaterialMgr
{
    public class FrmMaterialMgr : Form
    {
    }
}

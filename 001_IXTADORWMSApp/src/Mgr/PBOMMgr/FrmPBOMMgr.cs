using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.PBOMMgr
{
    public class FrmPBOMMgr : Form
    {
    }
}

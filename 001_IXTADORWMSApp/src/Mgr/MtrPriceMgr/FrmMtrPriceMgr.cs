using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.MtrPriceMgr
{
    public class FrmMtrPriceMgr : Form
    {
    }
}

using System.Windows.Forms;

namespace IXTADOR.WMS.App.Basic
{
    public class FrmUserMgr : Form
    {
    }
}

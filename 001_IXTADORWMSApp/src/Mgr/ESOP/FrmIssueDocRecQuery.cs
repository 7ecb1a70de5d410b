using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.ESOP
{
    public class FrmIssueDocRecQuery : Form
    {
    }
}

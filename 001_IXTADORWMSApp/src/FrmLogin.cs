using System.Windows.Forms;
using IXTADOR.WMS.Entity;

namespace IXTADOR.WMS.App
{
    public class FrmLogin : Form
    {
        public User LoginUser { get; private set; }
    }
}

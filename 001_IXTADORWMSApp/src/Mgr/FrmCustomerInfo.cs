using System.Windows.Forms;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr
{
    public class FrmCustomerInfo : Form
    {
        public FrmCustomerInfo(ManageType type, Customer obj)
        {
            Instance = obj;
        }

        public Customer Instance { get; private set; }
    }
}

using System.Windows.Forms;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr
{
    public class FrmSupplierInfo : Form
    {
        public FrmSupplierInfo(ManageType type, Supplier obj)
        {
            Instance = obj;
        }

        public Supplier Instance { get; private set; }
    }
}

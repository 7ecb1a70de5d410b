using System.Windows.Forms;
using IXTADOR.WMS.Entity;

namespace YL.MES.App
{
    public class FrmWarningDetail : Form
    {
        public FrmWarningDetail(ManageType type, WarningNotice obj)
        {
            Instance = obj;
        }

        public WarningNotice Instance { get; private set; }
    }
}

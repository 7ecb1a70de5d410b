using System.Drawing;
using System.Windows.Forms;

namespace IXTADOR.WMS.App
{
    public class FrmShowNotice : Form
    {
        public FrmShowNotice(string content, Color clr)
        {
            Content = content;
            Clr = clr;
        }

        public string Content { get; set; }

        public Color Clr { get; set; }

        public void SetNoticeInfo()
        {
        }
    }
}

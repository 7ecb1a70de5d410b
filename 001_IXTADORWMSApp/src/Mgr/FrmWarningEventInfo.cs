/*
 * Collects a warning name and description into a new WarningNoticeRec without saving anything;
 * nothing is written to the database here.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 输入预警名称和详情，由FrmWarningEventMgr保存
    /// </summary>
    public partial class FrmWarningEventInfo : Form
    {
        string catCode = "FrmWarningEventInfo";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public WarningNoticeRec Instance { get; private set; }

        public FrmWarningEventInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the name is required, and the description may be empty. Instance stays null until
        /// this check passes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtWarnName.Text.Trim().Length == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputName", "请输入预警名称！"));
                return;
            }
            Instance = new WarningNoticeRec { WarnName = txtWarnName.Text.Trim(), WarnDesc = txtWarnDesc.Text.Trim() };
            this.DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Registration dialog: pressing Register shows an error and reselects the typed key so it can be
 * retyped, and the form stays open until it is cancelled or closed.
 */
using System;
using System.Windows.Forms;
using IXTADOR.WMS.Common;

namespace IXTADOR.WMS.App.About
{
    /// <summary>
    /// 软件注册：本程序不签发注册码，任何注册码均被拒绝，窗体不会返回OK
    /// </summary>
    public partial class frmReg : Form
    {
        public frmReg()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _MsgBox.ShowError("注册码无效，注册失败！");
            txtKey.SelectAll();
            txtKey.Focus();
        }
    }
}

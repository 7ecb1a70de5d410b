namespace IXTADOR.WMS.App
{
    partial class FrmShowNotice
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtContent = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtContent
            // 
            this.txtContent.BackColor = System.Drawing.Color.FromArgb(40, 43, 51);
            this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // FrmShowNotice
            // 
            this.ClientSize = new System.Drawing.Size(480, 130);
            this.Controls.Add(this.txtContent);
            this.MaximizeBox = false;
            this.Name = "FrmShowNotice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "消息通知";
            this.Load += new System.EventHandler(this.FrmShowNotice_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmShowNotice_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtContent;
    }
}

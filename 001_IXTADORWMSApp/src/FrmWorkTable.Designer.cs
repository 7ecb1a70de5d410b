namespace IXTADOR.WMS.App
{
    partial class FrmWorkTable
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
            this.lbWelcome = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbWelcome
            // 
            this.lbWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lbWelcome.Name = "lbWelcome";
            this.lbWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmWorkTable
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.lbWelcome);
            this.Name = "FrmWorkTable";
            this.Text = "工作台";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbWelcome;
    }
}

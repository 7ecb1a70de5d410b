namespace IXTADOR.WMS.App.Mgr.ESOP
{
    partial class FrmKanbanInfo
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtIPAddr = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtKBName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Text = "IP地址";
            this.txtIPAddr.Location = new System.Drawing.Point(100, 20);
            this.txtIPAddr.Name = "txtIPAddr";
            this.txtIPAddr.Size = new System.Drawing.Size(220, 23);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 60);
            this.label2.Name = "label2";
            this.label2.Text = "看板名称";
            this.txtKBName.Location = new System.Drawing.Point(100, 56);
            this.txtKBName.Name = "txtKBName";
            this.txtKBName.Size = new System.Drawing.Size(220, 23);
            this.btnOK.Location = new System.Drawing.Point(240, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(345, 140);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtIPAddr);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtKBName);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmKanbanInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "看板";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtIPAddr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtKBName;
        private System.Windows.Forms.Button btnOK;
    }
}

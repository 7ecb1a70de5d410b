namespace IXTADOR.WMS.App.Mgr
{
    partial class FrmWarningEventInfo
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
            this.txtWarnName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtWarnDesc = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Text = "预警名称";
            this.txtWarnName.Location = new System.Drawing.Point(100, 20);
            this.txtWarnName.Name = "txtWarnName";
            this.txtWarnName.Size = new System.Drawing.Size(300, 23);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 60);
            this.label2.Name = "label2";
            this.label2.Text = "预警详情";
            this.txtWarnDesc.Location = new System.Drawing.Point(100, 56);
            this.txtWarnDesc.Multiline = true;
            this.txtWarnDesc.Name = "txtWarnDesc";
            this.txtWarnDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtWarnDesc.Size = new System.Drawing.Size(300, 100);
            this.btnOK.Location = new System.Drawing.Point(320, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 30);
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 220);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtWarnName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtWarnDesc);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWarningEventInfo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增预警";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtWarnName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtWarnDesc;
        private System.Windows.Forms.Button btnOK;
    }
}

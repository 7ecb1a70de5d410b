namespace IXTADOR.WMS.App.Basic
{
    partial class FrmRoleInfo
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
            this.txtCharactorNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCharactorName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Text = "角色编号";
            this.txtCharactorNo.Location = new System.Drawing.Point(100, 20);
            this.txtCharactorNo.Name = "txtCharactorNo";
            this.txtCharactorNo.Size = new System.Drawing.Size(200, 23);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 60);
            this.label2.Name = "label2";
            this.label2.Text = "角色名称";
            this.txtCharactorName.Location = new System.Drawing.Point(100, 56);
            this.txtCharactorName.Name = "txtCharactorName";
            this.txtCharactorName.Size = new System.Drawing.Size(200, 23);
            this.btnOK.Location = new System.Drawing.Point(220, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 30);
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 144);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCharactorNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCharactorName);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRoleInfo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "角色信息";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCharactorNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCharactorName;
        private System.Windows.Forms.Button btnOK;
    }
}

namespace IXTADOR.WMS.App.Mgr.MaterialMgr
{
    partial class FrmMaterialInfo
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMtrCode = new System.Windows.Forms.TextBox();
            this.txtMtrName = new System.Windows.Forms.TextBox();
            this.txtMtrSpec = new System.Windows.Forms.TextBox();
            this.cbColor = new System.Windows.Forms.ComboBox();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.cbSupplier = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1 - label6
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Text = "物料编号";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 58);
            this.label2.Text = "物料名称";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 93);
            this.label3.Text = "规格";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 128);
            this.label4.Text = "颜色";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 163);
            this.label5.Text = "物料类型";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 198);
            this.label6.Text = "供应商";
            // 
            // txtMtrCode
            // 
            this.txtMtrCode.Location = new System.Drawing.Point(100, 20);
            this.txtMtrCode.Name = "txtMtrCode";
            this.txtMtrCode.Size = new System.Drawing.Size(220, 23);
            // 
            // txtMtrName
            // 
            this.txtMtrName.Location = new System.Drawing.Point(100, 55);
            this.txtMtrName.Name = "txtMtrName";
            this.txtMtrName.Size = new System.Drawing.Size(220, 23);
            // 
            // txtMtrSpec
            // 
            this.txtMtrSpec.Location = new System.Drawing.Point(100, 90);
            this.txtMtrSpec.Name = "txtMtrSpec";
            this.txtMtrSpec.Size = new System.Drawing.Size(220, 23);
            // 
            // cbColor
            // 
            this.cbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColor.Location = new System.Drawing.Point(100, 125);
            this.cbColor.Name = "cbColor";
            this.cbColor.Size = new System.Drawing.Size(220, 25);
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Location = new System.Drawing.Point(100, 160);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(220, 25);
            // 
            // cbSupplier
            // 
            this.cbSupplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSupplier.Location = new System.Drawing.Point(100, 195);
            this.cbSupplier.Name = "cbSupplier";
            this.cbSupplier.Size = new System.Drawing.Size(220, 25);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(245, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmMaterialInfo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(350, 285);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1, this.label2, this.label3, this.label4, this.label5, this.label6,
            this.txtMtrCode, this.txtMtrName, this.txtMtrSpec, this.cbColor, this.cbType, this.cbSupplier, this.btnOK});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMaterialInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "物料信息";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtMtrCode;
        private System.Windows.Forms.TextBox txtMtrName;
        private System.Windows.Forms.TextBox txtMtrSpec;
        private System.Windows.Forms.ComboBox cbColor;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.ComboBox cbSupplier;
        private System.Windows.Forms.Button btnOK;
    }
}

namespace IXTADOR.WMS.App.Mgr.MtrPriceMgr
{
    partial class FrmMtrPriceInfo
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbMtrCode = new System.Windows.Forms.ComboBox();
            this.lbMtrName = new System.Windows.Forms.Label();
            this.lbSName = new System.Windows.Forms.Label();
            this.lbCur = new System.Windows.Forms.Label();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.bsMaterial = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bsMaterial)).BeginInit();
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
            this.label3.Text = "供应商";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 128);
            this.label4.Text = "币种";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 163);
            this.label5.Text = "价格";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 198);
            this.label6.Text = "调价原因";
            // 
            // cbMtrCode
            // 
            this.cbMtrCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMtrCode.Location = new System.Drawing.Point(100, 20);
            this.cbMtrCode.Name = "cbMtrCode";
            this.cbMtrCode.Size = new System.Drawing.Size(220, 25);
            // 
            // lbMtrName, lbSName, lbCur
            // 
            this.lbMtrName.AutoSize = true;
            this.lbMtrName.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.lbMtrName.Location = new System.Drawing.Point(100, 58);
            this.lbMtrName.Name = "lbMtrName";
            this.lbSName.AutoSize = true;
            this.lbSName.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.lbSName.Location = new System.Drawing.Point(100, 93);
            this.lbSName.Name = "lbSName";
            this.lbCur.AutoSize = true;
            this.lbCur.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.lbCur.Location = new System.Drawing.Point(100, 128);
            this.lbCur.Name = "lbCur";
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new System.Drawing.Point(100, 160);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(220, 23);
            // 
            // txtReason
            // 
            this.txtReason.Location = new System.Drawing.Point(100, 195);
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new System.Drawing.Size(220, 23);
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
            // FrmMtrPriceInfo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(350, 285);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1, this.label2, this.label3, this.label4, this.label5, this.label6,
            this.cbMtrCode, this.lbMtrName, this.lbSName, this.lbCur, this.txtPrice, this.txtReason, this.btnOK});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMtrPriceInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "物料价格";
            ((System.ComponentModel.ISupportInitialize)(this.bsMaterial)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbMtrCode;
        private System.Windows.Forms.Label lbMtrName;
        private System.Windows.Forms.Label lbSName;
        private System.Windows.Forms.Label lbCur;
        private System.Windows.Forms.TextBox txtPrice;
        private System.Windows.Forms.TextBox txtReason;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.BindingSource bsMaterial;
    }
}

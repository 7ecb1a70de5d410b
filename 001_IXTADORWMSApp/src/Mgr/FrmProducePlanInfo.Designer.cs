namespace IXTADOR.WMS.App.Mgr
{
    partial class FrmProducePlanInfo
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
            this.txtProBillNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPrdCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dtPlanWorkTime = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEqQty = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtModelTon = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtEqRemark = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Text = "生产单号";
            this.txtProBillNo.Location = new System.Drawing.Point(110, 20);
            this.txtProBillNo.Name = "txtProBillNo";
            this.txtProBillNo.Size = new System.Drawing.Size(240, 23);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 60);
            this.label2.Name = "label2";
            this.label2.Text = "品番";
            this.txtPrdCode.Location = new System.Drawing.Point(110, 56);
            this.txtPrdCode.Name = "txtPrdCode";
            this.txtPrdCode.Size = new System.Drawing.Size(240, 23);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 96);
            this.label3.Name = "label3";
            this.label3.Text = "计划生产时间";
            this.dtPlanWorkTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtPlanWorkTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtPlanWorkTime.Location = new System.Drawing.Point(110, 92);
            this.dtPlanWorkTime.Name = "dtPlanWorkTime";
            this.dtPlanWorkTime.Size = new System.Drawing.Size(240, 23);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 132);
            this.label4.Name = "label4";
            this.label4.Text = "设备数";
            this.txtEqQty.Location = new System.Drawing.Point(110, 128);
            this.txtEqQty.Name = "txtEqQty";
            this.txtEqQty.Size = new System.Drawing.Size(240, 23);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 168);
            this.label5.Name = "label5";
            this.label5.Text = "模具吨位";
            this.txtModelTon.Location = new System.Drawing.Point(110, 164);
            this.txtModelTon.Name = "txtModelTon";
            this.txtModelTon.Size = new System.Drawing.Size(240, 23);
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 204);
            this.label6.Name = "label6";
            this.label6.Text = "设备备注";
            this.txtEqRemark.Location = new System.Drawing.Point(110, 200);
            this.txtEqRemark.Name = "txtEqRemark";
            this.txtEqRemark.Size = new System.Drawing.Size(240, 23);
            this.btnOK.Location = new System.Drawing.Point(270, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.ClientSize = new System.Drawing.Size(375, 284);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtProBillNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPrdCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtPlanWorkTime);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtEqQty);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtModelTon);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtEqRemark);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProducePlanInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "生产计划";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtProBillNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPrdCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtPlanWorkTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtEqQty;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtModelTon;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtEqRemark;
        private System.Windows.Forms.Button btnOK;
    }
}

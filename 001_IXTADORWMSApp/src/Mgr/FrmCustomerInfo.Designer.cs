namespace IXTADOR.WMS.App.Mgr
{
    partial class FrmCustomerInfo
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtSCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtContractUser = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtContractPhoneNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtReceiveUser = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtReceiveAddr = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtReceivePhoneNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbCurrency = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPaymentCycle = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTaxRate = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Text = "客户代码:";
            // 
            // txtSCode
            // 
            this.txtSCode.Location = new System.Drawing.Point(120, 15);
            this.txtSCode.Name = "txtSCode";
            this.txtSCode.Size = new System.Drawing.Size(220, 21);
            this.txtSCode.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 49);
            this.label2.Name = "label2";
            this.label2.Text = "客户名称:";
            // 
            // txtSName
            // 
            this.txtSName.Location = new System.Drawing.Point(120, 45);
            this.txtSName.Name = "txtSName";
            this.txtSName.Size = new System.Drawing.Size(220, 21);
            this.txtSName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 79);
            this.label3.Name = "label3";
            this.label3.Text = "联系人名称:";
            // 
            // txtContractUser
            // 
            this.txtContractUser.Location = new System.Drawing.Point(120, 75);
            this.txtContractUser.Name = "txtContractUser";
            this.txtContractUser.Size = new System.Drawing.Size(220, 21);
            this.txtContractUser.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 109);
            this.label4.Name = "label4";
            this.label4.Text = "联系电话:";
            // 
            // txtContractPhoneNo
            // 
            this.txtContractPhoneNo.Location = new System.Drawing.Point(120, 105);
            this.txtContractPhoneNo.Name = "txtContractPhoneNo";
            this.txtContractPhoneNo.Size = new System.Drawing.Size(220, 21);
            this.txtContractPhoneNo.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 139);
            this.label5.Name = "label5";
            this.label5.Text = "收货人:";
            // 
            // txtReceiveUser
            // 
            this.txtReceiveUser.Location = new System.Drawing.Point(120, 135);
            this.txtReceiveUser.Name = "txtReceiveUser";
            this.txtReceiveUser.Size = new System.Drawing.Size(220, 21);
            this.txtReceiveUser.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 169);
            this.label6.Name = "label6";
            this.label6.Text = "收货地址:";
            // 
            // txtReceiveAddr
            // 
            this.txtReceiveAddr.Location = new System.Drawing.Point(120, 165);
            this.txtReceiveAddr.Name = "txtReceiveAddr";
            this.txtReceiveAddr.Size = new System.Drawing.Size(220, 21);
            this.txtReceiveAddr.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 199);
            this.label7.Name = "label7";
            this.label7.Text = "收货人联系电话:";
            // 
            // txtReceivePhoneNo
            // 
            this.txtReceivePhoneNo.Location = new System.Drawing.Point(120, 195);
            this.txtReceivePhoneNo.Name = "txtReceivePhoneNo";
            this.txtReceivePhoneNo.Size = new System.Drawing.Size(220, 21);
            this.txtReceivePhoneNo.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 229);
            this.label8.Name = "label8";
            this.label8.Text = "币种:";
            // 
            // cbCurrency
            // 
            this.cbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCurrency.Location = new System.Drawing.Point(120, 225);
            this.cbCurrency.Name = "cbCurrency";
            this.cbCurrency.Size = new System.Drawing.Size(220, 21);
            this.cbCurrency.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 259);
            this.label9.Name = "label9";
            this.label9.Text = "账期（天）:";
            // 
            // txtPaymentCycle
            // 
            this.txtPaymentCycle.Location = new System.Drawing.Point(120, 255);
            this.txtPaymentCycle.Name = "txtPaymentCycle";
            this.txtPaymentCycle.Size = new System.Drawing.Size(220, 21);
            this.txtPaymentCycle.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 289);
            this.label10.Name = "label10";
            this.label10.Text = "税率（%）:";
            // 
            // txtTaxRate
            // 
            this.txtTaxRate.Location = new System.Drawing.Point(120, 285);
            this.txtTaxRate.Name = "txtTaxRate";
            this.txtTaxRate.Size = new System.Drawing.Size(220, 21);
            this.txtTaxRate.TabIndex = 9;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(265, 320);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 27);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmCustomerInfo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 360);
            this.Controls.Add(this.txtSCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtContractUser);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtContractPhoneNo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtReceiveUser);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtReceiveAddr);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtReceivePhoneNo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbCurrency);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtPaymentCycle);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtTaxRate);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomerInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "客户";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtContractUser;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtContractPhoneNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtReceiveUser;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtReceiveAddr;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtReceivePhoneNo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbCurrency;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPaymentCycle;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtTaxRate;
        private System.Windows.Forms.Button btnOK;
    }
}

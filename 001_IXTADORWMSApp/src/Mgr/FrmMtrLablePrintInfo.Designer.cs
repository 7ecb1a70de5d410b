namespace IXTADOR.WMS.App.Mgr
{
    partial class FrmMtrLablePrintInfo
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMtrLablePrintInfo));
            this.btnOK = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMtrName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbBillNo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMtrSpec = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dtIncomDate = new System.Windows.Forms.DateTimePicker();
            this.txtQty = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPrintCount = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtPrintNum = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbMtrCode = new System.Windows.Forms.ComboBox();
            this.bsPurchase = new System.Windows.Forms.BindingSource(this.components);
            this.bsMaterial = new System.Windows.Forms.BindingSource(this.components);
            this.txtSName = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtColorCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbPrdCode = new System.Windows.Forms.ComboBox();
            this.bsPrd = new System.Windows.Forms.BindingSource(this.components);
            this.txtMtrColor = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bsPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMaterial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPrd)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtMtrName
            // 
            resources.ApplyResources(this.txtMtrName, "txtMtrName");
            this.txtMtrName.Name = "txtMtrName";
            this.txtMtrName.ReadOnly = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cbBillNo
            // 
            this.cbBillNo.FormattingEnabled = true;
            resources.ApplyResources(this.cbBillNo, "cbBillNo");
            this.cbBillNo.Name = "cbBillNo";
            this.cbBillNo.Tag = "S0";
            this.cbBillNo.SelectedIndexChanged += new System.EventHandler(this.cbBillNo_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtMtrSpec
            // 
            resources.ApplyResources(this.txtMtrSpec, "txtMtrSpec");
            this.txtMtrSpec.Name = "txtMtrSpec";
            this.txtMtrSpec.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // dtIncomDate
            // 
            resources.ApplyResources(this.dtIncomDate, "dtIncomDate");
            this.dtIncomDate.Name = "dtIncomDate";
            // 
            // txtQty
            // 
            resources.ApplyResources(this.txtQty, "txtQty");
            this.txtQty.Name = "txtQty";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtPrintCount
            // 
            resources.ApplyResources(this.txtPrintCount, "txtPrintCount");
            this.txtPrintCount.Name = "txtPrintCount";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtPrintNum
            // 
            resources.ApplyResources(this.txtPrintNum, "txtPrintNum");
            this.txtPrintNum.Name = "txtPrintNum";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // cbMtrCode
            // 
            this.cbMtrCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMtrCode.FormattingEnabled = true;
            resources.ApplyResources(this.cbMtrCode, "cbMtrCode");
            this.cbMtrCode.Name = "cbMtrCode";
            this.cbMtrCode.Tag = "S0";
            this.cbMtrCode.SelectedIndexChanged += new System.EventHandler(this.cbMtrName_SelectedIndexChanged);
            // 
            // txtSName
            // 
            resources.ApplyResources(this.txtSName, "txtSName");
            this.txtSName.Name = "txtSName";
            this.txtSName.ReadOnly = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txtColorCode
            // 
            resources.ApplyResources(this.txtColorCode, "txtColorCode");
            this.txtColorCode.Name = "txtColorCode";
            this.txtColorCode.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbPrdCode
            // 
            this.cbPrdCode.FormattingEnabled = true;
            resources.ApplyResources(this.cbPrdCode, "cbPrdCode");
            this.cbPrdCode.Name = "cbPrdCode";
            this.cbPrdCode.Tag = "S0";
            // 
            // bsPrd
            // 
            this.bsPrd.CurrentChanged += new System.EventHandler(this.bsPrd_CurrentChanged);
            // 
            // txtMtrColor
            // 
            resources.ApplyResources(this.txtMtrColor, "txtMtrColor");
            this.txtMtrColor.Name = "txtMtrColor";
            this.txtMtrColor.ReadOnly = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // FrmMtrLablePrintInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtMtrColor);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.cbPrdCode);
            this.Controls.Add(this.txtColorCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtSName);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cbMtrCode);
            this.Controls.Add(this.txtPrintNum);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtPrintCount);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtQty);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtIncomDate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtMtrSpec);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbBillNo);
            this.Controls.Add(this.txtMtrName);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMtrLablePrintInfo";
            this.Load += new System.EventHandler(this.FrmPrdStdInfoInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bsPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMaterial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPrd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtMtrName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbBillNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMtrSpec;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtIncomDate;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPrintCount;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtPrintNum;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbMtrCode;
        private System.Windows.Forms.BindingSource bsPurchase;
        private System.Windows.Forms.BindingSource bsMaterial;
        private System.Windows.Forms.TextBox txtSName;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtColorCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbPrdCode;
        private System.Windows.Forms.BindingSource bsPrd;
        private System.Windows.Forms.TextBox txtMtrColor;
        private System.Windows.Forms.Label label13;
    }
}

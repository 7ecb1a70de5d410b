namespace IXTADOR.WMS.App.Mgr
{
    partial class FrmPrdStdInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrdStdInfo));
            this.btnOK = new System.Windows.Forms.Button();
            this.txtLow = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHigh = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStdQty = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtExpiredDay = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPrdCode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtFormingPriceCycle = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtRunnerQuoteWeight = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtPrdPriceWeight = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtFormingMachineTons = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtModelName = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtGate = new System.Windows.Forms.TextBox();
            this.lable22 = new System.Windows.Forms.Label();
            this.txtPrdName = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtProfile = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtPallet = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtPackagingMaterialPrice = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtRecyclingRatio = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cbCustormer = new System.Windows.Forms.ComboBox();
            this.cbBoxModel = new System.Windows.Forms.ComboBox();
            this.txtAccess = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbColor = new System.Windows.Forms.ComboBox();
            this.txtSpec = new System.Windows.Forms.TextBox();
            this.txtModelingPrice = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.bsCustormer = new System.Windows.Forms.BindingSource(this.components);
            this.bsBox = new System.Windows.Forms.BindingSource(this.components);
            this.bsColor = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bsCustormer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsColor)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtLow
            // 
            resources.ApplyResources(this.txtLow, "txtLow");
            this.txtLow.Name = "txtLow";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtHigh
            // 
            resources.ApplyResources(this.txtHigh, "txtHigh");
            this.txtHigh.Name = "txtHigh";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtStdQty
            // 
            resources.ApplyResources(this.txtStdQty, "txtStdQty");
            this.txtStdQty.Name = "txtStdQty";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtExpiredDay
            // 
            resources.ApplyResources(this.txtExpiredDay, "txtExpiredDay");
            this.txtExpiredDay.Name = "txtExpiredDay";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtPrdCode
            // 
            resources.ApplyResources(this.txtPrdCode, "txtPrdCode");
            this.txtPrdCode.Name = "txtPrdCode";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtFormingPriceCycle
            // 
            resources.ApplyResources(this.txtFormingPriceCycle, "txtFormingPriceCycle");
            this.txtFormingPriceCycle.Name = "txtFormingPriceCycle";
            this.txtFormingPriceCycle.TextChanged += new System.EventHandler(this.txtFormingPriceCycle_TextChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.label11.Click += new System.EventHandler(this.label11_Click);
            // 
            // txtRunnerQuoteWeight
            // 
            resources.ApplyResources(this.txtRunnerQuoteWeight, "txtRunnerQuoteWeight");
            this.txtRunnerQuoteWeight.Name = "txtRunnerQuoteWeight";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txtPrdPriceWeight
            // 
            resources.ApplyResources(this.txtPrdPriceWeight, "txtPrdPriceWeight");
            this.txtPrdPriceWeight.Name = "txtPrdPriceWeight";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // txtFormingMachineTons
            // 
            resources.ApplyResources(this.txtFormingMachineTons, "txtFormingMachineTons");
            this.txtFormingMachineTons.Name = "txtFormingMachineTons";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // txtModelName
            // 
            resources.ApplyResources(this.txtModelName, "txtModelName");
            this.txtModelName.Name = "txtModelName";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtGate
            // 
            resources.ApplyResources(this.txtGate, "txtGate");
            this.txtGate.Name = "txtGate";
            // 
            // lable22
            // 
            resources.ApplyResources(this.lable22, "lable22");
            this.lable22.Name = "lable22";
            // 
            // txtPrdName
            // 
            resources.ApplyResources(this.txtPrdName, "txtPrdName");
            this.txtPrdName.Name = "txtPrdName";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // txtProfile
            // 
            resources.ApplyResources(this.txtProfile, "txtProfile");
            this.txtProfile.Name = "txtProfile";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // txtPallet
            // 
            resources.ApplyResources(this.txtPallet, "txtPallet");
            this.txtPallet.Name = "txtPallet";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // txtPackagingMaterialPrice
            // 
            resources.ApplyResources(this.txtPackagingMaterialPrice, "txtPackagingMaterialPrice");
            this.txtPackagingMaterialPrice.Name = "txtPackagingMaterialPrice";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // txtRecyclingRatio
            // 
            resources.ApplyResources(this.txtRecyclingRatio, "txtRecyclingRatio");
            this.txtRecyclingRatio.Name = "txtRecyclingRatio";
            this.txtRecyclingRatio.TextChanged += new System.EventHandler(this.txtRecyclingRatio_TextChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.label17.Click += new System.EventHandler(this.label17_Click);
            // 
            // cbCustormer
            // 
            resources.ApplyResources(this.cbCustormer, "cbCustormer");
            this.cbCustormer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCustormer.FormattingEnabled = true;
            this.cbCustormer.Name = "cbCustormer";
            // 
            // cbBoxModel
            // 
            resources.ApplyResources(this.cbBoxModel, "cbBoxModel");
            this.cbBoxModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBoxModel.FormattingEnabled = true;
            this.cbBoxModel.Name = "cbBoxModel";
            this.cbBoxModel.SelectedIndexChanged += new System.EventHandler(this.cbBoxModel_SelectedIndexChanged);
            // 
            // txtAccess
            // 
            resources.ApplyResources(this.txtAccess, "txtAccess");
            this.txtAccess.Name = "txtAccess";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbColor
            // 
            resources.ApplyResources(this.cbColor, "cbColor");
            this.cbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColor.FormattingEnabled = true;
            this.cbColor.Name = "cbColor";
            // 
            // txtSpec
            // 
            resources.ApplyResources(this.txtSpec, "txtSpec");
            this.txtSpec.Name = "txtSpec";
            // 
            // txtModelingPrice
            // 
            resources.ApplyResources(this.txtModelingPrice, "txtModelingPrice");
            this.txtModelingPrice.Name = "txtModelingPrice";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // FrmPrdStdInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtModelingPrice);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.txtSpec);
            this.Controls.Add(this.cbColor);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtPallet);
            this.Controls.Add(this.txtAccess);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbBoxModel);
            this.Controls.Add(this.cbCustormer);
            this.Controls.Add(this.txtRecyclingRatio);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txtPackagingMaterialPrice);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtFormingPriceCycle);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtRunnerQuoteWeight);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtPrdPriceWeight);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtFormingMachineTons);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtModelName);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtGate);
            this.Controls.Add(this.lable22);
            this.Controls.Add(this.txtPrdName);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.txtProfile);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtPrdCode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtExpiredDay);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtStdQty);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtHigh);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtLow);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPrdStdInfo";
            ((System.ComponentModel.ISupportInitialize)(this.bsCustormer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtLow;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtHigh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtStdQty;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtExpiredDay;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPrdCode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtFormingPriceCycle;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtRunnerQuoteWeight;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtPrdPriceWeight;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtFormingMachineTons;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtModelName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtGate;
        private System.Windows.Forms.Label lable22;
        private System.Windows.Forms.TextBox txtPrdName;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtProfile;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtPallet;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtPackagingMaterialPrice;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtRecyclingRatio;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cbCustormer;
        private System.Windows.Forms.ComboBox cbBoxModel;
        private System.Windows.Forms.BindingSource bsCustormer;
        private System.Windows.Forms.BindingSource bsBox;
        private System.Windows.Forms.TextBox txtAccess;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbColor;
        private System.Windows.Forms.TextBox txtSpec;
        private System.Windows.Forms.TextBox txtModelingPrice;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.BindingSource bsColor;
    }
}

namespace IXTADOR.WMS.App.Mgr.PurchaseOrderMgr
{
    partial class FrmPurchaseOrderInfo
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPurchaseOrderInfo));
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgvDetail = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnDelMtr = new System.Windows.Forms.Button();
            this.btnAddMtr = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbCurrency = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lbMtrSpec = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lbColor = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lbMtrName = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbSName = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.lbAmount = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbMtrPrice = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFocusQty = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbMtrCode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtDate = new System.Windows.Forms.DateTimePicker();
            this.bsMaterial = new System.Windows.Forms.BindingSource(this.components);
            this.bsDetail = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsMaterial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.dgvDetail);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // dgvDetail
            // 
            resources.ApplyResources(this.dgvDetail, "dgvDetail");
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeColumns = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            this.dgvDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.RowTemplate.Height = 23;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetail.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvDetail_RowStateChanged);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Name = "panel3";
            // 
            // btnDelMtr
            // 
            resources.ApplyResources(this.btnDelMtr, "btnDelMtr");
            this.btnDelMtr.Name = "btnDelMtr";
            this.btnDelMtr.UseVisualStyleBackColor = true;
            this.btnDelMtr.Click += new System.EventHandler(this.btnDelMtr_Click);
            // 
            // btnAddMtr
            // 
            resources.ApplyResources(this.btnAddMtr, "btnAddMtr");
            this.btnAddMtr.Name = "btnAddMtr";
            this.btnAddMtr.UseVisualStyleBackColor = true;
            this.btnAddMtr.Click += new System.EventHandler(this.btnAddMtr_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.lbCurrency);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.lbMtrSpec);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.lbColor);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.lbMtrName);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.lbSName);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.btnEdit);
            this.groupBox2.Controls.Add(this.lbAmount);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.lbMtrPrice);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtFocusQty);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cbMtrCode);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.btnDelMtr);
            this.groupBox2.Controls.Add(this.btnAddMtr);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lbCurrency
            // 
            resources.ApplyResources(this.lbCurrency, "lbCurrency");
            this.lbCurrency.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.lbCurrency.Name = "lbCurrency";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // lbMtrSpec
            // 
            resources.ApplyResources(this.lbMtrSpec, "lbMtrSpec");
            this.lbMtrSpec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.lbMtrSpec.Name = "lbMtrSpec";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // lbColor
            // 
            resources.ApplyResources(this.lbColor, "lbColor");
            this.lbColor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.lbColor.Name = "lbColor";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // lbMtrName
            // 
            resources.ApplyResources(this.lbMtrName, "lbMtrName");
            this.lbMtrName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.lbMtrName.Name = "lbMtrName";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lbSName
            // 
            resources.ApplyResources(this.lbSName, "lbSName");
            this.lbSName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.lbSName.Name = "lbSName";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lbAmount
            // 
            resources.ApplyResources(this.lbAmount, "lbAmount");
            this.lbAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.lbAmount.Name = "lbAmount";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lbMtrPrice
            // 
            resources.ApplyResources(this.lbMtrPrice, "lbMtrPrice");
            this.lbMtrPrice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.lbMtrPrice.Name = "lbMtrPrice";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtFocusQty
            // 
            resources.ApplyResources(this.txtFocusQty, "txtFocusQty");
            this.txtFocusQty.Name = "txtFocusQty";
            this.txtFocusQty.TextChanged += new System.EventHandler(this.txtFocusQty_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbMtrCode
            // 
            resources.ApplyResources(this.cbMtrCode, "cbMtrCode");
            this.cbMtrCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMtrCode.FormattingEnabled = true;
            this.cbMtrCode.Name = "cbMtrCode";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.dtDate);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // dtDate
            // 
            resources.ApplyResources(this.dtDate, "dtDate");
            this.dtDate.Name = "dtDate";
            // 
            // bsMaterial
            // 
            this.bsMaterial.CurrentChanged += new System.EventHandler(this.bsMaterial_CurrentChanged);
            // 
            // bsDetail
            // 
            this.bsDetail.CurrentChanged += new System.EventHandler(this.bsDetail_CurrentChanged);
            // 
            // FrmPurchaseOrderInfo
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPurchaseOrderInfo";
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.panel3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsMaterial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDetail)).EndInit();
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView dgvDetail;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnDelMtr;
        private System.Windows.Forms.Button btnAddMtr;
        private System.Windows.Forms.BindingSource bsMaterial;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtFocusQty;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbMtrCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.BindingSource bsDetail;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dtDate;
        private System.Windows.Forms.Label lbMtrPrice;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbAmount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnEdit;
        #endregion

        private System.Windows.Forms.Label lbCurrency;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lbMtrSpec;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lbColor;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lbMtrName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbSName;
        private System.Windows.Forms.Label label8;
    }
}

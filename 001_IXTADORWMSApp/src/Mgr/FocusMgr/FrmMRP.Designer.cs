namespace IXTADOR.WMS.App.Mgr.FocusMgr
{
    partial class FrmMRP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMRP));
            this.btnOK = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCal = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnQuery = new System.Windows.Forms.Button();
            this.cbFocusDate = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgvMtrStock = new System.Windows.Forms.DataGridView();
            this.月FC信息 = new System.Windows.Forms.GroupBox();
            this.dgvFocus = new System.Windows.Forms.DataGridView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dgvMtrReq = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgvPrdStock = new System.Windows.Forms.DataGridView();
            this.bsPrdStock = new System.Windows.Forms.BindingSource(this.components);
            this.bsMtrReq = new System.Windows.Forms.BindingSource(this.components);
            this.bsFocusDate = new System.Windows.Forms.BindingSource(this.components);
            this.bsFocus = new System.Windows.Forms.BindingSource(this.components);
            this.bsMtrStock = new System.Windows.Forms.BindingSource(this.components);
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMtrStock)).BeginInit();
            this.月FC信息.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFocus)).BeginInit();
            this.panel4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMtrReq)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrdStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPrdStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMtrReq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFocusDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFocus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMtrStock)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.btnCal);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Name = "panel3";
            // 
            // btnCal
            // 
            resources.ApplyResources(this.btnCal, "btnCal");
            this.btnCal.Name = "btnCal";
            this.btnCal.UseVisualStyleBackColor = true;
            this.btnCal.Click += new System.EventHandler(this.btnCal_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Controls.Add(this.cbFocusDate);
            this.groupBox1.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnQuery
            // 
            resources.ApplyResources(this.btnQuery, "btnQuery");
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // cbFocusDate
            // 
            this.cbFocusDate.FormattingEnabled = true;
            resources.ApplyResources(this.cbFocusDate, "cbFocusDate");
            this.cbFocusDate.Name = "cbFocusDate";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.月FC信息);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgvMtrStock);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // dgvMtrStock
            // 
            this.dgvMtrStock.AllowUserToAddRows = false;
            this.dgvMtrStock.AllowUserToDeleteRows = false;
            this.dgvMtrStock.BackgroundColor = System.Drawing.Color.White;
            this.dgvMtrStock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvMtrStock, "dgvMtrStock");
            this.dgvMtrStock.Name = "dgvMtrStock";
            this.dgvMtrStock.ReadOnly = true;
            this.dgvMtrStock.RowTemplate.Height = 37;
            // 
            // 月FC信息
            // 
            this.月FC信息.Controls.Add(this.dgvFocus);
            resources.ApplyResources(this.月FC信息, "月FC信息");
            this.月FC信息.Name = "月FC信息";
            this.月FC信息.TabStop = false;
            // 
            // dgvFocus
            // 
            this.dgvFocus.AllowUserToAddRows = false;
            this.dgvFocus.AllowUserToDeleteRows = false;
            this.dgvFocus.BackgroundColor = System.Drawing.Color.White;
            this.dgvFocus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvFocus, "dgvFocus");
            this.dgvFocus.Name = "dgvFocus";
            this.dgvFocus.ReadOnly = true;
            this.dgvFocus.RowTemplate.Height = 37;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.groupBox4);
            this.panel4.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dgvMtrReq);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // dgvMtrReq
            // 
            this.dgvMtrReq.AllowUserToAddRows = false;
            this.dgvMtrReq.AllowUserToDeleteRows = false;
            this.dgvMtrReq.BackgroundColor = System.Drawing.Color.White;
            this.dgvMtrReq.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvMtrReq, "dgvMtrReq");
            this.dgvMtrReq.Name = "dgvMtrReq";
            this.dgvMtrReq.ReadOnly = true;
            this.dgvMtrReq.RowTemplate.Height = 37;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvPrdStock);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // dgvPrdStock
            // 
            this.dgvPrdStock.AllowUserToAddRows = false;
            this.dgvPrdStock.AllowUserToDeleteRows = false;
            this.dgvPrdStock.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrdStock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvPrdStock, "dgvPrdStock");
            this.dgvPrdStock.Name = "dgvPrdStock";
            this.dgvPrdStock.ReadOnly = true;
            this.dgvPrdStock.RowTemplate.Height = 37;
            // 
            // FrmMRP
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmMRP";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMtrStock)).EndInit();
            this.月FC信息.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFocus)).EndInit();
            this.panel4.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMtrReq)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrdStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPrdStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMtrReq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFocusDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFocus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMtrStock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.BindingSource bsPrdStock;
        private System.Windows.Forms.BindingSource bsMtrReq;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.BindingSource bsFocusDate;
        private System.Windows.Forms.ComboBox cbFocusDate;
        private System.Windows.Forms.Button btnCal;
        private System.Windows.Forms.BindingSource bsFocus;
        private System.Windows.Forms.BindingSource bsMtrStock;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox 月FC信息;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgvMtrStock;
        private System.Windows.Forms.DataGridView dgvFocus;
        private System.Windows.Forms.DataGridView dgvMtrReq;
        private System.Windows.Forms.DataGridView dgvPrdStock;
    }
}

namespace IXTADOR.WMS.App.Mgr.ESOP
{
    partial class FrmIssueDocs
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIssueDocs));
            this.dgvKanban = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvPrdCode = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bsKanban = new System.Windows.Forms.BindingSource(this.components);
            this.bsPrdCode = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvKanban)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrdCode)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsKanban)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPrdCode)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvKanban
            // 
            this.dgvKanban.AllowUserToAddRows = false;
            this.dgvKanban.AllowUserToDeleteRows = false;
            this.dgvKanban.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvKanban.BackgroundColor = System.Drawing.Color.White;
            this.dgvKanban.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvKanban, "dgvKanban");
            this.dgvKanban.MultiSelect = false;
            this.dgvKanban.Name = "dgvKanban";
            this.dgvKanban.RowHeadersVisible = false;
            this.dgvKanban.RowTemplate.Height = 23;
            this.dgvKanban.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvKanban.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvKanban_RowStateChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvPrdCode);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // dgvPrdCode
            // 
            this.dgvPrdCode.AllowUserToAddRows = false;
            this.dgvPrdCode.AllowUserToDeleteRows = false;
            this.dgvPrdCode.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPrdCode.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrdCode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvPrdCode, "dgvPrdCode");
            this.dgvPrdCode.MultiSelect = false;
            this.dgvPrdCode.Name = "dgvPrdCode";
            this.dgvPrdCode.RowHeadersVisible = false;
            this.dgvPrdCode.RowTemplate.Height = 23;
            this.dgvPrdCode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvKanban);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // FrmIssueDocs
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmIssueDocs";
            this.Load += new System.EventHandler(this.FrmIssueDocs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvKanban)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrdCode)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsKanban)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPrdCode)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvKanban;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.BindingSource bsKanban;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvPrdCode;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.BindingSource bsPrdCode;
    }
}

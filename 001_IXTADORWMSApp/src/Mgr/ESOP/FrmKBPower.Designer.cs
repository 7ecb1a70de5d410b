namespace IXTADOR.WMS.App.Mgr.ESOP
{
    partial class FrmKBPower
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKBPower));
            this.dgvKanban = new System.Windows.Forms.DataGridView();
            this.btnShutdown = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnRestart = new System.Windows.Forms.Button();
            this.bsKanban = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvKanban)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsKanban)).BeginInit();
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
            this.dgvKanban.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvKanban_CellContentClick);
            this.dgvKanban.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvKanban_RowStateChanged);
            // 
            // btnShutdown
            // 
            resources.ApplyResources(this.btnShutdown, "btnShutdown");
            this.btnShutdown.Name = "btnShutdown";
            this.btnShutdown.UseVisualStyleBackColor = true;
            this.btnShutdown.Click += new System.EventHandler(this.btnShutdown_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnRestart
            // 
            resources.ApplyResources(this.btnRestart, "btnRestart");
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.UseVisualStyleBackColor = true;
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // FrmKBPower
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnRestart);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnShutdown);
            this.Controls.Add(this.dgvKanban);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmKBPower";
            this.Load += new System.EventHandler(this.FrmIssueDocs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvKanban)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsKanban)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvKanban;
        private System.Windows.Forms.Button btnShutdown;
        private System.Windows.Forms.BindingSource bsKanban;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnRestart;
    }
}

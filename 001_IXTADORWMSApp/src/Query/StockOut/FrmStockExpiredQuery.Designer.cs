using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Query.StockOut
{
    partial class FrmStockExpiredQuery
    {
        private IContainer components = null;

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
            this.components = new Container();
            this.toolStrip1 = new ToolStrip();
            this.btnExport = new ToolStripButton();
            this.groupBox1 = new GroupBox();
            this.btnQuery = new Button();
            this.groupBox2 = new GroupBox();
            this.dgvMain = new DataGridView();
            this.bsMain = new BindingSource(this.components);
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.dgvMain)).BeginInit();
            ((ISupportInitialize)(this.bsMain)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnExport});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnExport
            // 
            this.btnExport.Image = global::IXTADOR.WMS.App.Properties.Resources.export_new;
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "导出";
            this.btnExport.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(984, 58);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "查询条件";
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new Point(12, 20);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(75, 23);
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvMain);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "查询结果";
            // 
            // dgvMain
            // 
            this.dgvMain.AllowUserToAddRows = false;
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvMain.BackgroundColor = Color.White;
            this.dgvMain.Dock = DockStyle.Fill;
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.ReadOnly = true;
            this.dgvMain.RowTemplate.Height = 23;
            this.dgvMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // FrmStockExpiredQuery
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(984, 561);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FrmStockExpiredQuery";
            this.Text = "超期库存查询";
            this.Load += new EventHandler(this.FrmStockExpiredQuery_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvMain)).EndInit();
            ((ISupportInitialize)(this.bsMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ToolStrip toolStrip1;
        private ToolStripButton btnExport;
        private GroupBox groupBox1;
        private Button btnQuery;
        private GroupBox groupBox2;
        private DataGridView dgvMain;
        private BindingSource bsMain;
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Query.StockIn
{
    partial class FrmPrdReceivablesInfo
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
            this.btnAuditList = new ToolStripButton();
            this.btnAuditBilling = new ToolStripButton();
            this.btnInvoice = new ToolStripButton();
            this.btnReceived = new ToolStripButton();
            this.btnExport = new ToolStripButton();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.dtFrom = new DateTimePicker();
            this.label2 = new Label();
            this.dtTo = new DateTimePicker();
            this.label3 = new Label();
            this.txtCustomer = new TextBox();
            this.label4 = new Label();
            this.txtInfo = new TextBox();
            this.btnQuery = new Button();
            this.groupBox2 = new GroupBox();
            this.dgvMain = new DataGridView();
            this.groupBox3 = new GroupBox();
            this.dgvDetail = new DataGridView();
            this.bsMain = new BindingSource(this.components);
            this.bsDetail = new BindingSource(this.components);
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.dgvMain)).BeginInit();
            ((ISupportInitialize)(this.dgvDetail)).BeginInit();
            ((ISupportInitialize)(this.bsMain)).BeginInit();
            ((ISupportInitialize)(this.bsDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnAuditList,
            this.btnAuditBilling,
            this.btnInvoice,
            this.btnReceived,
            this.btnExport});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnAuditList
            // 
            this.btnAuditList.Image = global::IXTADOR.WMS.App.Properties.Resources.audit_new;
            this.btnAuditList.Name = "btnAuditList";
            this.btnAuditList.Text = "审核对账单";
            this.btnAuditList.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnAuditList.Click += new EventHandler(this.btnAuditList_Click);
            // 
            // btnAuditBilling
            // 
            this.btnAuditBilling.Image = global::IXTADOR.WMS.App.Properties.Resources.audit_new;
            this.btnAuditBilling.Name = "btnAuditBilling";
            this.btnAuditBilling.Text = "审核开票申请";
            this.btnAuditBilling.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnAuditBilling.Click += new EventHandler(this.btnAuditBilling_Click);
            // 
            // btnInvoice
            // 
            this.btnInvoice.Image = global::IXTADOR.WMS.App.Properties.Resources.edit_new;
            this.btnInvoice.Name = "btnInvoice";
            this.btnInvoice.Text = "登记开票";
            this.btnInvoice.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnInvoice.Click += new EventHandler(this.btnInvoice_Click);
            // 
            // btnReceived
            // 
            this.btnReceived.Image = global::IXTADOR.WMS.App.Properties.Resources.edit_new;
            this.btnReceived.Name = "btnReceived";
            this.btnReceived.Text = "登记收款";
            this.btnReceived.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnReceived.Click += new EventHandler(this.btnReceived_Click);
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
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dtFrom);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dtTo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtCustomer);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtInfo);
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(984, 58);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "查询条件";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 26);
            this.label1.Name = "label1";
            this.label1.Text = "开始时间";
            // 
            // dtFrom
            // 
            this.dtFrom.Location = new Point(66, 22);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new Size(150, 21);
            this.dtFrom.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtFrom.Format = DateTimePickerFormat.Custom;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(230, 26);
            this.label2.Name = "label2";
            this.label2.Text = "结束时间";
            // 
            // dtTo
            // 
            this.dtTo.Location = new Point(284, 22);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new Size(150, 21);
            this.dtTo.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtTo.Format = DateTimePickerFormat.Custom;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(448, 26);
            this.label3.Name = "label3";
            this.label3.Text = "客户";
            // 
            // txtCustomer
            // 
            this.txtCustomer.Location = new Point(478, 22);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.Size = new Size(110, 21);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(602, 26);
            this.label4.Name = "label4";
            this.label4.Text = "开票/收款信息";
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new Point(687, 22);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new Size(110, 21);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new Point(811, 20);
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
            this.dgvMain.RowTemplate.Height = 23;
            this.dgvMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgvDetail);
            this.groupBox3.Dock = DockStyle.Bottom;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(984, 220);
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "对账单明细";
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvDetail.BackgroundColor = Color.White;
            this.dgvDetail.Dock = DockStyle.Fill;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.RowTemplate.Height = 23;
            this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // bsMain
            // 
            this.bsMain.CurrentChanged += new EventHandler(this.bsMain_CurrentChanged);
            // 
            // FrmPrdReceivablesInfo
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(984, 561);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FrmPrdReceivablesInfo";
            this.Text = "应收对账单";
            this.Load += new EventHandler(this.FrmPrdReceivablesInfo_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvMain)).EndInit();
            ((ISupportInitialize)(this.dgvDetail)).EndInit();
            ((ISupportInitialize)(this.bsMain)).EndInit();
            ((ISupportInitialize)(this.bsDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ToolStrip toolStrip1;
        private ToolStripButton btnAuditList;
        private ToolStripButton btnAuditBilling;
        private ToolStripButton btnInvoice;
        private ToolStripButton btnReceived;
        private ToolStripButton btnExport;
        private GroupBox groupBox1;
        private Label label1;
        private DateTimePicker dtFrom;
        private Label label2;
        private DateTimePicker dtTo;
        private Label label3;
        private TextBox txtCustomer;
        private Label label4;
        private TextBox txtInfo;
        private Button btnQuery;
        private GroupBox groupBox2;
        private DataGridView dgvMain;
        private GroupBox groupBox3;
        private DataGridView dgvDetail;
        private BindingSource bsMain;
        private BindingSource bsDetail;
    }
}

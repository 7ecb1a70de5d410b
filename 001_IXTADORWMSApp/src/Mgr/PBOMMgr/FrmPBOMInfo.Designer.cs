namespace IXTADOR.WMS.App.Mgr.PBOMMgr
{
    partial class FrmPBOMInfo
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.cbPrdCode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtVersonNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbMtrCode = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStdReqQty = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtLossRate = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtLossWeight = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtWaterGateWeight = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAllWeight = new System.Windows.Forms.TextBox();
            this.btnAddMtr = new System.Windows.Forms.Button();
            this.btnDelMtr = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.dgvDetail = new System.Windows.Forms.DataGridView();
            this.bsDetail = new System.Windows.Forms.BindingSource(this.components);
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Text = "品番";
            this.cbPrdCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrdCode.Location = new System.Drawing.Point(60, 20);
            this.cbPrdCode.Name = "cbPrdCode";
            this.cbPrdCode.Size = new System.Drawing.Size(160, 23);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(240, 23);
            this.label2.Text = "版本号";
            this.txtVersonNo.Location = new System.Drawing.Point(294, 20);
            this.txtVersonNo.Name = "txtVersonNo";
            this.txtVersonNo.Size = new System.Drawing.Size(120, 23);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 58);
            this.label3.Text = "物料";
            this.cbMtrCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMtrCode.Location = new System.Drawing.Point(60, 55);
            this.cbMtrCode.Name = "cbMtrCode";
            this.cbMtrCode.Size = new System.Drawing.Size(160, 23);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(240, 58);
            this.label4.Text = "标准用量";
            this.txtStdReqQty.Location = new System.Drawing.Point(308, 55);
            this.txtStdReqQty.Name = "txtStdReqQty";
            this.txtStdReqQty.Size = new System.Drawing.Size(80, 23);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(408, 58);
            this.label5.Text = "损耗率(%)";
            this.txtLossRate.Location = new System.Drawing.Point(504, 55);
            this.txtLossRate.Name = "txtLossRate";
            this.txtLossRate.Size = new System.Drawing.Size(80, 23);
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 93);
            this.label6.Text = "损耗件重量";
            this.txtLossWeight.Location = new System.Drawing.Point(102, 90);
            this.txtLossWeight.Name = "txtLossWeight";
            this.txtLossWeight.Size = new System.Drawing.Size(80, 23);
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(202, 93);
            this.label7.Text = "水口料重量";
            this.txtWaterGateWeight.Location = new System.Drawing.Point(284, 90);
            this.txtWaterGateWeight.Name = "txtWaterGateWeight";
            this.txtWaterGateWeight.Size = new System.Drawing.Size(80, 23);
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(384, 93);
            this.label8.Text = "全部重量";
            this.txtAllWeight.Location = new System.Drawing.Point(452, 90);
            this.txtAllWeight.Name = "txtAllWeight";
            this.txtAllWeight.Size = new System.Drawing.Size(80, 23);
            this.btnAddMtr.Location = new System.Drawing.Point(20, 125);
            this.btnAddMtr.Name = "btnAddMtr";
            this.btnAddMtr.Size = new System.Drawing.Size(85, 28);
            this.btnAddMtr.Text = "添加物料";
            this.btnAddMtr.UseVisualStyleBackColor = true;
            this.btnAddMtr.Click += new System.EventHandler(this.btnAddMtr_Click);
            this.btnDelMtr.Location = new System.Drawing.Point(115, 125);
            this.btnDelMtr.Name = "btnDelMtr";
            this.btnDelMtr.Size = new System.Drawing.Size(85, 28);
            this.btnDelMtr.Text = "删除物料";
            this.btnDelMtr.UseVisualStyleBackColor = true;
            this.btnDelMtr.Click += new System.EventHandler(this.btnDelMtr_Click);
            this.btnOK.Location = new System.Drawing.Point(595, 125);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 28);
            this.btnOK.Text = "保存";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvDetail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetail.Location = new System.Drawing.Point(12, 165);
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetail.Size = new System.Drawing.Size(676, 273);
            // 
            // FrmPBOMInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1, this.cbPrdCode, this.label2, this.txtVersonNo, this.label3, this.cbMtrCode, this.label4, this.txtStdReqQty, this.label5, this.txtLossRate, this.label6, this.txtLossWeight, this.label7, this.txtWaterGateWeight, this.label8, this.txtAllWeight, this.btnAddMtr, this.btnDelMtr, this.btnOK, this.dgvDetail});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPBOMInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增产品BOM";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPrdCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtVersonNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbMtrCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtStdReqQty;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtLossRate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtLossWeight;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtWaterGateWeight;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAllWeight;
        private System.Windows.Forms.Button btnAddMtr;
        private System.Windows.Forms.Button btnDelMtr;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView dgvDetail;
        private System.Windows.Forms.BindingSource bsDetail;
    }
}

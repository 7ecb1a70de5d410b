/*
 * Management window for product-return records. On load it styles the grid with the configured
 * font size, builds fixed columns, and queries records in a date range filtered by customer text.
 * Toolbar buttons open FrmPrdReturnInfo to add or edit a record, delete unaudited records, audit
 * the current record, and export the list to xlsx. Every action works on bsMain's current item.
 * Add and edit update the binding source in place instead of querying again. Audit changes the
 * record in memory first and restores the old audit fields if the write throws or reports failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.Query.StockIn;
using IXTADOR.WMS.Data;
using JacksiroKe.MdiTabCtrl.DockTab;
using IXTADOR.WMS.App.Mgr;
using IXTADOR.WMS.Data.Query.StockIn;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Query.StockOut;

namespace IXTADOR.WMS.App.Mgr
{
	// 品番退库新规 / 品番退货 → 品番退库
	public class FrmPrdReturnMgr : Form
	{
		private System.ComponentModel.IContainer components;
		private ToolStripButton btnEdit;
		private ToolStripButton btnNew;
		private ToolStrip toolStrip1;
		private ToolStripButton btnAudit;
		private ToolStripButton btnExport;
		private GroupBox groupBox1;
		private Button btnQuery;
		private TextBox txtCustomer;
		private Label label1;
		private GroupBox groupBox2;
		private DataGridView dgvMain;
		private BindingSource bsMain;
		private ToolStripButton toolStripButton1;
		private DateTimePicker dtTo;
		private Label label5;
		private DateTimePicker dtFrom;
		private Label label4;

		public FrmPrdReturnMgr()
		{
			InitializeComponent();
			if (Program.AppIcon != null)
			{
				Icon = Program.AppIcon;
			}
		}

		private void FrmPrdReturnMgr_Load(object sender, EventArgs e)
		{
			// The default range starts one day back. dtTo is not set here.
			this.dtFrom.Value = DateTime.Now.AddDays(-1);

			//使用程序配置字号,加载数据
			Font dgvDefFont = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
			Font dgvDefHeaderFont = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
			this.dgvMain.DefaultCellStyle.Font = dgvDefFont;
			this.dgvMain.ColumnHeadersDefaultCellStyle.Font = dgvDefHeaderFont;

			// Only the columns built in InitCols are shown. This must be set before DataSource is
			// assigned, or the grid generates a column for every property.
			this.dgvMain.AutoGenerateColumns = false;
			this.dgvMain.DataSource = this.bsMain;
			this.InitCols();
			this.BindData();
		}

		//程序界面语言：目前只支持 中文 和 越语
		private string catCode = "FrmPrdReturnMgr";
		private string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

		private void InitCols()
		{
			// The row-number header is labelled only for these two cultures. Other cultures leave
			// it unset.
			if (this.lngCode == "zh-CN")
            {
				this.dgvMain.TopLeftHeaderCell.Value = "序号";
			}
			else if (this.lngCode == "vi")
            {
				this.dgvMain.TopLeftHeaderCell.Value = "số sê-ri";
			}

			string str = string.Empty;

            str = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "Customer", "客户名称");
			// The column key is the PrdReturnGoods property bound to it. The same keys are used as
			// lookup codes for the translated header text.
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "Customer", str, false, true);

            str = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "PrdCode", "品番");
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "PrdCode", str, false, true);

            str = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "Qty", "退货数量");
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "Qty", str, false, true);

            str = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "OpUserID", "创建人");
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "OpUserID", str, false, true);

            str = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "OpTime", "创建时间");
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "OpTime", str, false, true);

            str = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "AuditStatusStr", "审核状态");
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "AuditStatusStr", str, false, true);

            str = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "AuditUserID", "审核人");
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "AuditUserID", str, false, true);

            str = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "AuditTime", "审核时间");
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "AuditTime", str, false, true);

            str = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "ReceivablesStatusStr", "应收处理");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "ReceivablesStatusStr", str, false, true);
        }

        private void BindData()
		{
			string text = this.txtCustomer.Text.Trim();
			IList<PrdReturnGoods> list = new List<PrdReturnGoods>();
			try
			{
				// If the query fails, the method returns before rebinding, so the grid keeps
				// showing the previous result.
				list = new PrdReturnGoodsDAL().Get(this.dtFrom.Value, this.dtTo.Value, text);
			}
			catch (Exception err)
			{
				string defaultMsg = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "ReceivablesStatusStr", "获取品番退库数据失败");
				Program.ShowDBErrorDetailTips(err, defaultMsg);
				return;
			}
			// The position is reset before the source is swapped, so the grid starts at the first
			// row of the new result.
			BindingCollection<PrdReturnGoods> source = new BindingCollection<PrdReturnGoods>(list);
			this.bsMain.Position = 0;
			this.bsMain.DataSource = source;
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			using (FrmPrdReturnInfo frmPrdReturnInfo = new FrmPrdReturnInfo(ManageType.AddNew, null))
			{
				if (frmPrdReturnInfo.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// The saved record is appended without a new query, so it shows even if its time
				// falls outside the current date filter.
				this.bsMain.Add(frmPrdReturnInfo.Instance);
			}
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			PrdReturnGoods prdReturnGoods = this.bsMain.Current as PrdReturnGoods;
			if (prdReturnGoods == null)
			{
				return;
			}
			using (FrmPrdReturnInfo frmPrdReturnInfo = new FrmPrdReturnInfo(ManageType.EditInfo, prdReturnGoods))
			{
				if (frmPrdReturnInfo.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// The dialog edited this same object in place, so refreshing the current item is
				// enough to update the row.
				this.bsMain.ResetCurrentItem();
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			PrdReturnGoods prdReturnGoods = this.bsMain.Current as PrdReturnGoods;
			if (prdReturnGoods == null)
			{
				return;
			}
			// Audited records cannot be deleted.
			if (prdReturnGoods.AuditStatus)
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "SureToDelAuditRec", "已审核的记录不可删除"));
				return;
			}
			if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "SureToDel", "是否确认删除选中的记录？")) != DialogResult.Yes)
			{
				return;
			}
			// A false result from Delete leaves the row in the grid with no message.
			if (!new PrdReturnGoodsDAL().Delete(prdReturnGoods.RowID))
			{
				return;
			}
			this.bsMain.RemoveCurrent();
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			// If the bound list is not an IList<PrdReturnGoods>, export does nothing.
			IList<PrdReturnGoods> list = this.bsMain.List as IList<PrdReturnGoods>;
			if (list == null)
			{
				return;
			}
			if (list.Count == 0)
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "NoDataToExport", "无任何记录可导出!"));
				return;
			}
			string filepath = string.Empty;
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				saveFileDialog.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
				if (saveFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				filepath = saveFileDialog.FileName;
			}
			// Only these five properties are exported, each under its translated header. Audit and
			// receivables fields are left out.
			IDictionary<string, string> dictionary = new Dictionary<string, string>();

			string text = string.Empty;
            
            text = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "Customer", "客户名称");
			dictionary.Add("Customer", text);

            text = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "PrdCode", "品番");
			dictionary.Add("PrdCode", text);

            text = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "Qty", "退货数量");
			dictionary.Add("Qty", text);

            text = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "OpUserID", "创建人");
			dictionary.Add("OpUserID", text);

            text = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "OpTime", "创建时间");
			dictionary.Add("OpTime", text);

            DataTable table = _Collection.ListToDataTable<PrdReturnGoods>(list, dictionary);
            text = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "CustormerLst", "品番退库列表");
			ExcelHelper.Export(filepath, table, text, false);
		}

		private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Any double-click, even on a header cell, opens the editor for the current row.
			// btnEdit_Click does not use its event args, so passing null is harmless.
			this.btnEdit_Click(sender, null);
		}

		private void btnQuery_Click(object sender, EventArgs e)
		{
			this.BindData();
		}

		private void dgvMain_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
		}

		private void dgvMain_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
		{
			// Negative indexes belong to rows not yet placed in the grid. Numbers start at 1, so
			// the row at index 0 shows "1".
			if (e.Row.Index < 0)
			{
				return;
			}
			e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
		}

		private void btnAudit_Click(object sender, EventArgs e)
		{
			PrdReturnGoods prdReturnGoods = this.bsMain.Current as PrdReturnGoods;
			if (prdReturnGoods == null)
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "ChooseRecTip", "请先选择退库记录！"));
				return;
			}
			if (prdReturnGoods.AuditStatus)
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "RecAuditedTip", "已经审核,请勿重复操作！"));
				return;
			}
			if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "CheckSelectRecTip", "确认审核选中的退库记录？")) != DialogResult.Yes)
			{
				return;
			}
			// The old values are kept so the in-memory record can be put back if the audit write
			// fails.
			var oldAuditUserID = prdReturnGoods.AuditUserID;
			var oldAuditTime = prdReturnGoods.AuditTime;
			prdReturnGoods.AuditUserID = Program.CurrentLoginUser.UserID;
			prdReturnGoods.AuditStatus = true;
			// Audit fields are set before the write because UpdateAudit takes them from the record
			// itself.
			prdReturnGoods.AuditTime = new ServerTimeDAL().GetDBServerTime();
			List<PrdReturnGoods> list = new List<PrdReturnGoods>
			{
				prdReturnGoods
			};
			bool flag;
			try
			{
				using (SqlConnection connection = CommonDAL.GetConnection())
				{
					using (SqlTransaction transcation = CommonDAL.GetTranscation(connection))
					{
						try
						{
							flag = new PrdReturnGoodsDAL().UpdateAudit(transcation, list);
							transcation.Commit();
						}
						catch
						{
							transcation.Rollback();
							throw;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// AuditStatus can be reset to false here because the earlier check guarantees it
				// was false on entry.
				prdReturnGoods.AuditUserID = oldAuditUserID;
				prdReturnGoods.AuditStatus = false;
				prdReturnGoods.AuditTime = oldAuditTime;
				// ex.Message is only part of the fallback text. If a translation exists for
				// "AuditErr", the exception detail is not shown.
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "AuditErr", "审核发生错误：" + ex.Message));
				return;
			}
			// If UpdateAudit returns false, the record is reverted without showing any message.
			if (flag)
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "AuditFinished", "审核完成！"));
				this.bsMain.ResetCurrentItem();
			}
			else
			{
				prdReturnGoods.AuditUserID = oldAuditUserID;
				prdReturnGoods.AuditStatus = false;
				prdReturnGoods.AuditTime = oldAuditTime;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrdReturnMgr));
			this.toolStrip1 = new ToolStrip();
			this.btnNew = new ToolStripButton();
			this.btnEdit = new ToolStripButton();
			this.toolStripButton1 = new ToolStripButton();
			this.btnAudit = new ToolStripButton();
			this.btnExport = new ToolStripButton();
			this.groupBox1 = new GroupBox();
			this.dtTo = new DateTimePicker();
			this.label5 = new Label();
			this.dtFrom = new DateTimePicker();
			this.label4 = new Label();
			this.btnQuery = new Button();
			this.txtCustomer = new TextBox();
			this.label1 = new Label();
			this.groupBox2 = new GroupBox();
			this.dgvMain = new DataGridView();
			this.bsMain = new BindingSource(this.components);
			this.toolStrip1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvMain).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.bsMain).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.GripMargin = new Padding(5, 8, 9, 21);
			this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new Size(32, 32);
			this.toolStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.btnNew,
				this.btnEdit,
				this.toolStripButton1,
				this.btnAudit,
				this.btnExport
			});
			this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.toolStrip1.Name = "toolStrip1";
			// 
			// btnNew
			// 
			resources.ApplyResources(this.btnNew, "btnNew");
			this.btnNew.Image = Properties.Resources.add_new;
			this.btnNew.Name = "btnNew";
			this.btnNew.Click += new EventHandler(this.btnNew_Click);
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.AutoToolTip = false;
			this.btnEdit.Image = Properties.Resources.edit_new;
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
			// 
			// toolStripButton1
			// 
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.Image = Properties.Resources.delete_new;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new EventHandler(this.btnDelete_Click);
			// 
			// btnAudit
			// 
			resources.ApplyResources(this.btnAudit, "btnAudit");
			this.btnAudit.Image = Properties.Resources.audit_new;
			this.btnAudit.Name = "btnAudit";
			this.btnAudit.Click += new EventHandler(this.btnAudit_Click);
			// 
			// btnExport
			// 
			resources.ApplyResources(this.btnExport, "btnExport");
			this.btnExport.Image = Properties.Resources.export_new;
			this.btnExport.Name = "btnExport";
			this.btnExport.Click += new EventHandler(this.btnExport_Click);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.dtTo);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.dtFrom);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.btnQuery);
			this.groupBox1.Controls.Add(this.txtCustomer);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// dtTo
			// 
			resources.ApplyResources(this.dtTo, "dtTo");
			this.dtTo.Format = DateTimePickerFormat.Custom;
			this.dtTo.Name = "dtTo";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// dtFrom
			// 
			resources.ApplyResources(this.dtFrom, "dtFrom");
			this.dtFrom.Format = DateTimePickerFormat.Custom;
			this.dtFrom.Name = "dtFrom";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// btnQuery
			// 
			resources.ApplyResources(this.btnQuery, "btnQuery");
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.UseVisualStyleBackColor = true;
			this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
			// 
			// txtCustomer
			// 
			resources.ApplyResources(this.txtCustomer, "txtCustomer");
			this.txtCustomer.Name = "txtCustomer";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.dgvMain);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// dgvMain
			// 
			resources.ApplyResources(this.dgvMain, "dgvMain");
			this.dgvMain.AllowUserToAddRows = false;
			this.dgvMain.AllowUserToDeleteRows = false;
			this.dgvMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvMain.BackgroundColor = Color.White;
			this.dgvMain.Name = "dgvMain";
			this.dgvMain.ReadOnly = true;
			this.dgvMain.RowTemplate.Height = 23;
			this.dgvMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvMain.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvMain_CellDoubleClick);
			this.dgvMain.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.dgvMain_RowPrePaint);
			this.dgvMain.RowStateChanged += new DataGridViewRowStateChangedEventHandler(this.dgvMain_RowStateChanged);
			// 
			// FrmPrdReturnMgr
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "FrmPrdReturnMgr";
			this.Load += new EventHandler(this.FrmPrdReturnMgr_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.dgvMain).EndInit();
			((System.ComponentModel.ISupportInitialize)this.bsMain).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

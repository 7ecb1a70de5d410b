/*
 * Edits one sales order in a modal dialog. Picking a header record in cbFC loads its product list
 * into cbPrdCode, and picking a product fills read-only labels with its price, box size, pallet
 * size and planned quantity. Typing a quantity recomputes the amount, box and pallet labels. The
 * Add and Update buttons turn those label values into SalesOrderDetail rows, which are kept in
 * instance.DetailList and shown in dgvDetail through bsDetail. OK checks the PO text, builds a
 * bill number in Add mode, copies the header controls into instance and writes header and details
 * in one SQL transaction, returning DialogResult.OK only after a commit.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.SalesOrderMgr
{
	public class FrmSalesOrderInfo : Form
	{
		/// <summary>
		/// The order being edited. In Add mode the constructor replaces the passed object with a
		/// new one, so callers read the result back through Instance.
		/// </summary>
		private SalesOrder instance;

		/// <summary>
		/// Category key passed with lngCode to every localized text lookup on this form.
		/// </summary>
		private string catCode = "FrmSalesOrderInfo";

		/// <summary>
		/// UI culture read once at construction. InitCols also compares it directly to pick the
		/// grid's top-left header text.
		/// </summary>
		private string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

		public List<SalesOrderDetail> Details;

		/// <summary>
		/// Chooses the constructor branch. In btnOK_Click it also decides whether a bill number is
		/// fetched and which DAL calls run.
		/// </summary>
		public ManageType Mantype;

		/// <summary>
		/// Product rows of the selected header, with a placeholder at index 0. Both combo setup
		/// paths assign it as cbPrdCode's data source.
		/// </summary>
		private IList<SalesFocusDetail> SlaesFocusList;

		private IContainer components;

		private Button btnOK;

		private GroupBox groupBox3;

		private DataGridView dgvDetail;

		private Panel panel3;

		private Button btnDelMtr;

		private Button btnAddMtr;

		private BindingSource bsPrd;

		private GroupBox groupBox2;

		private TextBox txtReqQty;

		private Label label1;

		private ComboBox cbPrdCode;

		private Label label2;

		private BindingSource bsDetail;

		private Label lable1;

		private Label label5;

		private GroupBox groupBox1;

		private DateTimePicker dtpDevDate;

		private Label lbBoxNum;

		private Label label9;

		private ComboBox cbFC;

		private Label lbPalletNum;

		private Label label11;

		private BindingSource bsFC;

		private Label lbOutAmount;

		private Label label4;

		private Label lbPrdPrice;

		private Label label7;

		private Label lbP;

		private Label label6;

		private Label lbBoxStd;

		private Label label8;

		private Label lbFCQty;

		private Label label10;

		private TextBox txtTodayPO;

		private Label label12;

		private Button btnUpdate;

		public SalesOrder Instance => instance;

		/// <summary>
		/// In Add mode obj is ignored and a fresh order with a new SOID and an empty detail list is
		/// built from the still-empty controls. In Edit mode the controls are filled from obj. cbFC
		/// is set before cbPrdCode because selecting the header reloads the product list that
		/// cbPrdCode.Text must match.
		/// </summary>
		public FrmSalesOrderInfo(ManageType type, SalesOrder obj)
		{
			InitializeComponent();
			instance = obj;
			Mantype = type;
			// Stays disabled until cbFC_SelectedIndexChanged has loaded a header's products.
			cbPrdCode.Enabled = false;
			if (Program.AppIcon != null)
			{
				base.Icon = Program.AppIcon;
			}
			Font defaultCellStyle = new Font(Font.Name, Program.Settings.UIConfig.FontSizeForGrid);
			Font columnHeadersDefaultCellStyle = new Font(Font.Name, Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
			dgvDetail.DefaultCellStyle.Font = defaultCellStyle;
			dgvDetail.ColumnHeadersDefaultCellStyle.Font = columnHeadersDefaultCellStyle;
			// Columns come only from InitCols and are bound by property name.
			dgvDetail.AutoGenerateColumns = false;
			dgvDetail.DataSource = bsDetail;
			InitComboBox();
			DateTime value = dtpDevDate.Value;
			if (Mantype == ManageType.Add)
			{
				instance = new SalesOrder();
				instance.SOID = Guid.NewGuid();
				instance.BillNo = cbFC.Text;
				instance.PrdCode = cbPrdCode.Text;
				instance.TodayPO = txtTodayPO.Text.Trim();
				instance.DeliveryDate = dtpDevDate.Value;
				instance.UserID = Program.CurrentLoginUser.UserID;
				instance.DetailList = new List<SalesOrderDetail>();
				bsDetail.DataSource = instance.DetailList;
			}
			else
			{
				instance = obj;
				bsDetail.DataSource = instance.DetailList;
				cbFC.Text = instance.BillNo;
				txtTodayPO.Text = instance.TodayPO;
				cbPrdCode.Text = instance.PrdCode;
				dtpDevDate.Value = instance.DeliveryDate;
			}
			bsDetail.DataSource = instance.DetailList;
			InitCols();
		}

		private void FrmSalesOrderInfo_Load(object sender, EventArgs e)
		{
		}

		private void InitComboBox()
		{
			SalesOrderComboBox();
			PrdCodeComboBox();
		}

		/// <summary>
		/// Loads all header records and puts a blank one at index 0 whose SFID is Guid.Empty, so
		/// the list can start with no header chosen.
		/// </summary>
		private void SalesOrderComboBox()
		{
			IList<SalesFocus> list = new SalesFocusDAL().GetM(string.Empty);
			list.Insert(0, new SalesFocus
			{
				BillNo = "",
				SFID = Guid.Empty
			});
			cbFC.DataSource = list;
			cbFC.DisplayMember = "BillNo";
			bsFC.DataSource = list;
		}

		/// <summary>
		/// Reloads cbPrdCode with the chosen header's products plus a placeholder at index 0. Any
		/// failure, including a null SelectedItem, is reported as a localized database error. In
		/// that case the previous product list stays in place.
		/// </summary>
		private void cbFC_SelectedIndexChanged(object sender, EventArgs e)
		{
			SalesFocus salesFocus = cbFC.SelectedItem as SalesFocus;
			try
			{
				SlaesFocusList = new SalesFocusDAL().GetD(salesFocus.SFID);
				SalesFocusDetail item = new SalesFocusDetail
				{
					SFID = salesFocus.SFID
				};
				SlaesFocusList.Insert(0, item);
				cbPrdCode.DataSource = SlaesFocusList;
				bsFC.DataSource = SlaesFocusList;
				cbPrdCode.Enabled = true;
			}
			catch (Exception e2)
			{
				string displayTxtFromAppMultiLangList = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetPrdErr", "获取品番失败！");
				Program.ShowDBErrorDetailTips(e2, displayTxtFromAppMultiLangList);
			}
		}

		/// <summary>
		/// Starts cbPrdCode on a list holding only an empty-code entry. The DisplayMember set here
		/// also applies to the lists that cbFC_SelectedIndexChanged binds later.
		/// </summary>
		private void PrdCodeComboBox()
		{
			SlaesFocusList = new List<SalesFocusDetail>();
			cbPrdCode.DataSource = SlaesFocusList;
			SlaesFocusList.Insert(0, new SalesFocusDetail
			{
				PrdCode = string.Empty
			});
			cbPrdCode.DisplayMember = "PrdCode";
			cbPrdCode.SelectedIndexChanged += cbPrdCode_SelectedIndexChanged;
		}

		/// <summary>
		/// Writes the selected product's price, standard box quantity, pallet size and planned
		/// quantity into the labels that txtReqQty_TextChanged_1 and the buttons read back. Nothing
		/// is written unless the item's code equals the combo's text. Format 0.#### drops trailing
		/// zeros, so 12.5000 shows as 12.5.
		/// </summary>
		private void cbPrdCode_SelectedIndexChanged(object sender, EventArgs e)
		{
			SalesFocusDetail salesFocusDetail = cbPrdCode.SelectedItem as SalesFocusDetail;
			if (salesFocusDetail != null)
			{
				SalesFocusDetail salesFocusDetail2 = salesFocusDetail;
				if (salesFocusDetail2.PrdCode == cbPrdCode.Text)
				{
					lbPrdPrice.Text = salesFocusDetail2.Price.ToString("0.####");
					lbBoxStd.Text = salesFocusDetail2.BoxStdQty.ToString("0.####");
					lbP.Text = salesFocusDetail2.Pallet.ToString();
					lbFCQty.Text = salesFocusDetail2.FocusQty.ToString("0.####");
					// Amount stays 0 until a quantity is typed. btnAddMtr_Click rejects a row
					// whose amount is 0.
					lbOutAmount.Text = 0.ToString("0.####");
				}
			}
		}

		/// <summary>
		/// The PrdCode column must stay first, because dgvDetail_CellClick reads the product code
		/// from cell 0. OutAmount uses #,0.####, so 1234.5 shows as 1,234.5.
		/// </summary>
		private void InitCols()
		{
			if (lngCode == "zh-CN")
			{
				dgvDetail.TopLeftHeaderCell.Value = "序号";
			}
			else if (lngCode == "vi")
			{
				dgvDetail.TopLeftHeaderCell.Value = "số sê-ri";
			}
			string text = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCode", "品番");
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "PrdCode", text, false, true);
			text = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReqQty", "当日出货数量");
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "ReqQty", text, false, true);
			text = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "BoxNum", "箱数");
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "BoxNum", text, false, true);
			text = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PalletNum", "卡板数");
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "PalletNum", text, false, true);
			text = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "OutAmount", "金额");
			_DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "OutAmount", text, false, true).DefaultCellStyle.Format = "#,0.####";
		}

		/// <summary>
		/// Accepts only digits and backspace, so a quantity cannot be typed with a decimal point or
		/// a sign.
		/// </summary>
		private void txtReqQty_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != '\b' && (e.KeyChar < '0' || e.KeyChar > '9'))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Recomputes the three derived labels in this order, because the pallet count divides the
		/// box count just written. Example: quantity 250, price 1.5, box standard 40 and pallet 5
		/// give amount 375.0, boxes ceiling(6.25) = 7 and pallets ceiling(1.4) = 2. lbPrdPrice,
		/// lbBoxStd and lbP must already hold numbers, and the two divisors must be non-zero, or
		/// the conversion or division throws.
		/// </summary>
		private void txtReqQty_TextChanged_1(object sender, EventArgs e)
		{
			if (txtReqQty.Text.Trim() != "")
			{
				lbOutAmount.Text = (Convert.ToDecimal(txtReqQty.Text.Trim()) * Convert.ToDecimal(lbPrdPrice.Text.Trim())).ToString();
			}
			if (txtReqQty.Text.Trim() != "")
			{
				lbBoxNum.Text = Math.Ceiling(Convert.ToDecimal(txtReqQty.Text.Trim()) / Convert.ToDecimal(lbBoxStd.Text.Trim())).ToString();
			}
			if (txtReqQty.Text.Trim() != "")
			{
				lbPalletNum.Text = Math.Ceiling(Convert.ToDecimal(lbBoxNum.Text.Trim()) / Convert.ToDecimal(lbP.Text.Trim())).ToString();
			}
		}

		/// <summary>
		/// Stops early when the PO is empty. Detail rows are taken from bsDetail, so the rows added
		/// and removed on the grid are the ones saved.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(txtTodayPO.Text.Trim()))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputTodayPo", "请输入当日PO"));
				return;
			}
			List<SalesOrderDetail> list = bsDetail.List as List<SalesOrderDetail>;
			// Only used in Add mode, where the database's next index for today replaces it before
			// the bill number is built.
			int num = 9999;
			if (Mantype == ManageType.Add)
			try
			{
				// If this lookup fails, the form stays open and nothing is saved.
				num = BillNoDAL.GetMaxIdx(DateTime.Now.Date, "GetSalesOrderBillNoIDX", 1);
			}
			catch (Exception e1)
			{
				string displayTxtFromAppMultiLangList = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetIdxErr", "获取流水号失败");
				Program.ShowDBErrorDetailTips(e1, displayTxtFromAppMultiLangList);
				return;
			}
			instance.PrdCode = cbPrdCode.Text.Trim();
			// The number is "SO-" plus the database server's date as yyMMdd plus the index padded
			// to four digits. For example, index 37 gives SO-yyMMdd0037, and an index above 9999
			// just gets longer. In Edit mode the existing SONO is kept.
			if (Mantype == ManageType.Add)
			instance.SONO = $"SO-{new ServerTimeDAL().GetDBServerTime().ToString("yyMMdd")}{num.ToString("0000")}";
			Instance.TodayPO = txtTodayPO.Text.Trim();
			Instance.BillNo = cbFC.Text.Trim();
			instance.DeliveryDate = dtpDevDate.Value.Date;
			instance.DetailList = list;
			// Requires a selected header. The blank entry gives Guid.Empty.
			instance.SFID = (cbFC.SelectedItem as SalesFocus).SFID;
			instance.ModifyTime = DateTime.Now;
			instance.UserID = Program.CurrentLoginUser.UserID;
			// Header and detail writes share one transaction, so a failed detail write also rolls
			// back the header. The inner catch reports save errors and the outer one reports
			// failures to open the connection or begin the transaction. Either way the method
			// returns before DialogResult is set, so the dialog stays open.
			try
			{
				using (SqlConnection connection = CommonDAL.GetConnection())
				{
					using (SqlTransaction trans = CommonDAL.GetTranscation(connection))
					{
						try
						{
							switch (Mantype)
							{
							case ManageType.Add:
								new SalesOrderDAL().Add(trans, instance);
								new SalesOrderDAL().AddDetail(trans, instance.DetailList);
								break;
							case ManageType.Edit:
								new SalesOrderDAL().Update(trans, instance);
								new SalesOrderDAL().UpdateDetail(trans, instance.DetailList);
								break;
							}
							CommonDAL.CommitTransaction(trans);
						}
						catch (Exception e3)
						{
							CommonDAL.RollbackTransaction(trans);
							string displayTxtFromAppMultiLangList = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "数据保存失败");
							Program.ShowDBErrorDetailTips(e3, displayTxtFromAppMultiLangList);
							return;
						}
					}
				}
			}
			catch (Exception e2)
			{
				string displayTxtFromAppMultiLangList2 = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "DBOpenErr", "打开数据库连接及启用事务操作失败");
				Program.ShowDBErrorDetailTips(e2, displayTxtFromAppMultiLangList2);
				return;
			}
			// Closes the modal dialog. The caller then reads the saved order through Instance.
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Removes the selected row after confirmation. The change exists only in memory until OK
		/// saves it.
		/// </summary>
		private void btnDelMtr_Click(object sender, EventArgs e)
		{
			if (bsDetail.Current is SalesOrderDetail && _MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToDel", "是否确认删除选中的记录")) == DialogResult.Yes)
			{
				bsDetail.RemoveCurrent();
			}
		}

		/// <summary>
		/// Checks the typed quantity and the computed labels, rejects a product already in the
		/// order, then adds a detail row tied to this order's SOID. An amount of 0 is treated as a
		/// missing price.
		/// </summary>
		private void btnAddMtr_Click(object sender, EventArgs e)
		{
			string text = cbFC.Text.Trim();
			string prdCode = cbPrdCode.Text.Trim();
			decimal result;
			if (!decimal.TryParse(txtReqQty.Text.Trim(), out result))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputReqQty", "请输入正确的数量"));
				return;
			}
			if (result <= 0m)
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReqQtyMustGreaterThanZero", "数量必须大于0"));
				return;
			}
			decimal result2;
			if (!decimal.TryParse(lbOutAmount.Text.Trim(), out result2))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputAmount", "请输入正确的金额"));
				return;
			}
			if (result2 == 0m)
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCodePriceIs0", "请确认品番价格!"));
				return;
			}
			decimal result3;
			if (!decimal.TryParse(lbPalletNum.Text.Trim(), out result3))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ConfirmPalletNum", "请输入确认正确的卡板数"));
				return;
			}
			decimal result4;
			if (!decimal.TryParse(lbBoxNum.Text.Trim(), out result4))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ComfirmBoxNum", "请确认正确的箱数"));
				return;
			}
			// Each product code may appear once per order. Use btnUpdate_Click to change an
			// existing row.
			if (instance.DetailList.Any((SalesOrderDetail p) => p.PrdCode == prdCode))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCodeAlreadyExists", "品番已存在"));
				return;
			}
			SalesOrderDetail salesOrderDetail = new SalesOrderDetail();
			salesOrderDetail.DetailID = Guid.NewGuid();
			salesOrderDetail.SOID = instance.SOID;
			salesOrderDetail.PrdCode = prdCode;
			salesOrderDetail.OutAmount = result2;
			salesOrderDetail.ReqQty = result;
			salesOrderDetail.BoxNum = result4;
			salesOrderDetail.PalletNum = result3;
			bsDetail.Add(salesOrderDetail);
			// The quantity is reset first, while lbBoxStd and lbP still hold the previous
			// divisors. Its TextChanged then recomputes amount, boxes and pallets as 0. Zeroing
			// the divisors before this line would make that recomputation divide by zero.
			txtReqQty.Text = 0.ToString();
			lbBoxNum.Text = 0.ToString();
			lbP.Text = 0.ToString();
			lbBoxStd.Text = 0.ToString();
			lbPrdPrice.Text = 0.ToString();
			lbFCQty.Text = 0.ToString();
			cbPrdCode.Focus();
		}

		/// <summary>
		/// Copies the clicked row's product code back into cbPrdCode and refreshes the product
		/// labels, so the row can be changed with btnUpdate. The quantity box is not filled from
		/// the row.
		/// </summary>
		private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (dgvDetail.CurrentRow == null)
			{
				return;
			}
			string text = dgvDetail.CurrentRow.Cells[0].Value.ToString();
			cbPrdCode.Text = text;
			cbPrdCode_SelectedIndexChanged(cbPrdCode, EventArgs.Empty);
		}

		/// <summary>
		/// Runs the same checks as btnAddMtr_Click plus parsable price and box-standard labels. It
		/// then overwrites the detail whose code matches cbPrdCode. When no detail matches, nothing
		/// changes.
		/// </summary>
		private void btnUpdate_Click(object sender, EventArgs e)
		{
			decimal result;
			if (!decimal.TryParse(txtReqQty.Text.Trim(), out result))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputReqQty", "请输入正确的数量"));
				return;
			}
			if (result <= 0m)
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReqQtyMustGreaterThanZero", "数量必须大于0"));
				return;
			}
			decimal result2;
			if (!decimal.TryParse(lbPrdPrice.Text.Trim(), out result2))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ComfirmPrdPrice", "请确认品番价格"));
				return;
			}
			decimal result3;
			if (!decimal.TryParse(lbBoxStd.Text.Trim(), out result3))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Comfirmboxstd", "请确认标准装箱数"));
				return;
			}
			decimal result4;
			if (!decimal.TryParse(lbOutAmount.Text.Trim(), out result4))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputAmount", "请输入正确的金额"));
				return;
			}
			if (result4 == 0m)
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCodePriceIs0", "请确认品番价格!"));
				return;
			}
			decimal result5;
			if (!decimal.TryParse(lbPalletNum.Text.Trim(), out result5))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ConfirmPalletNum", "请输入确认正确的卡板数"));
				return;
			}
			decimal result6;
			if (!decimal.TryParse(lbBoxNum.Text.Trim(), out result6))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ComfirmBoxNum", "请确认正确的箱数"));
				return;
			}
			SalesOrderDetail salesOrderDetail = instance.DetailList.Where((SalesOrderDetail p) => p.PrdCode == cbPrdCode.Text.Trim()).FirstOrDefault();
			if (salesOrderDetail != null)
			{
				salesOrderDetail.ReqQty = result;
				salesOrderDetail.OutAmount = result4;
				salesOrderDetail.OutAmount = result4;
				salesOrderDetail.BoxNum = result6;
				salesOrderDetail.PalletNum = result5;
			}
			// Makes the grid reread every row so the edited values show.
			bsDetail.ResetBindings(metadataChanged: false);
		}

		private void lbFCQty_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Numbers row headers from 1 by row index, so index 0 shows 1.
		/// </summary>
		private void dgvDetail_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
		{
			if (e.Row.Index >= 0)
			{
				e.Row.HeaderCell.Value = $"{e.Row.Index + 1}";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Both combos are drop-down lists, so their Text can only be an item's
		/// text. The grid is read-only with single full-row selection, so CurrentRow is the clicked
		/// row. Handlers for the buttons, combos, quantity box and grid are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IXTADOR.WMS.App.Mgr.SalesOrderMgr.FrmSalesOrderInfo));
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.dgvDetail = new System.Windows.Forms.DataGridView();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnDelMtr = new System.Windows.Forms.Button();
			this.btnAddMtr = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.lbFCQty = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txtTodayPO = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cbFC = new System.Windows.Forms.ComboBox();
			this.lbPrdPrice = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lable1 = new System.Windows.Forms.Label();
			this.lbP = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lbBoxStd = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lbOutAmount = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.cbPrdCode = new System.Windows.Forms.ComboBox();
			this.lbPalletNum = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.lbBoxNum = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.txtReqQty = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dtpDevDate = new System.Windows.Forms.DateTimePicker();
			this.bsPrd = new System.Windows.Forms.BindingSource(this.components);
			this.bsDetail = new System.Windows.Forms.BindingSource(this.components);
			this.bsFC = new System.Windows.Forms.BindingSource(this.components);
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
			this.panel3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsPrd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsFC)).BeginInit();
			this.SuspendLayout();
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.dgvDetail);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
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
			this.dgvDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellClick);
			this.dgvDetail.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvDetail_RowStateChanged);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Controls.Add(this.btnOK);
			this.panel3.Name = "panel3";
			resources.ApplyResources(this.btnDelMtr, "btnDelMtr");
			this.btnDelMtr.Name = "btnDelMtr";
			this.btnDelMtr.UseVisualStyleBackColor = true;
			this.btnDelMtr.Click += new System.EventHandler(this.btnDelMtr_Click);
			resources.ApplyResources(this.btnAddMtr, "btnAddMtr");
			this.btnAddMtr.Name = "btnAddMtr";
			this.btnAddMtr.UseVisualStyleBackColor = true;
			this.btnAddMtr.Click += new System.EventHandler(this.btnAddMtr_Click);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.btnUpdate);
			this.groupBox2.Controls.Add(this.lbFCQty);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.txtTodayPO);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.cbFC);
			this.groupBox2.Controls.Add(this.lbPrdPrice);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.lable1);
			this.groupBox2.Controls.Add(this.lbP);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.lbBoxStd);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.lbOutAmount);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.cbPrdCode);
			this.groupBox2.Controls.Add(this.lbPalletNum);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.lbBoxNum);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.txtReqQty);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.btnDelMtr);
			this.groupBox2.Controls.Add(this.btnAddMtr);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			resources.ApplyResources(this.btnUpdate, "btnUpdate");
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			resources.ApplyResources(this.lbFCQty, "lbFCQty");
			this.lbFCQty.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.lbFCQty.Name = "lbFCQty";
			this.lbFCQty.Click += new System.EventHandler(this.lbFCQty_Click);
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			resources.ApplyResources(this.txtTodayPO, "txtTodayPO");
			this.txtTodayPO.Name = "txtTodayPO";
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			resources.ApplyResources(this.cbFC, "cbFC");
			this.cbFC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFC.FormattingEnabled = true;
			this.cbFC.Name = "cbFC";
			this.cbFC.SelectedIndexChanged += new System.EventHandler(this.cbFC_SelectedIndexChanged);
			resources.ApplyResources(this.lbPrdPrice, "lbPrdPrice");
			this.lbPrdPrice.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.lbPrdPrice.Name = "lbPrdPrice";
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			resources.ApplyResources(this.lable1, "lable1");
			this.lable1.Name = "lable1";
			resources.ApplyResources(this.lbP, "lbP");
			this.lbP.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.lbP.Name = "lbP";
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			resources.ApplyResources(this.lbBoxStd, "lbBoxStd");
			this.lbBoxStd.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.lbBoxStd.Name = "lbBoxStd";
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			resources.ApplyResources(this.lbOutAmount, "lbOutAmount");
			this.lbOutAmount.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.lbOutAmount.Name = "lbOutAmount";
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			resources.ApplyResources(this.cbPrdCode, "cbPrdCode");
			this.cbPrdCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPrdCode.FormattingEnabled = true;
			this.cbPrdCode.Name = "cbPrdCode";
			this.cbPrdCode.SelectedIndexChanged += new System.EventHandler(this.cbPrdCode_SelectedIndexChanged);
			resources.ApplyResources(this.lbPalletNum, "lbPalletNum");
			this.lbPalletNum.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.lbPalletNum.Name = "lbPalletNum";
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			resources.ApplyResources(this.lbBoxNum, "lbBoxNum");
			this.lbBoxNum.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.lbBoxNum.Name = "lbBoxNum";
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			resources.ApplyResources(this.txtReqQty, "txtReqQty");
			this.txtReqQty.Name = "txtReqQty";
			this.txtReqQty.TextChanged += new System.EventHandler(this.txtReqQty_TextChanged_1);
			this.txtReqQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtReqQty_KeyPress);
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.dtpDevDate);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			resources.ApplyResources(this.dtpDevDate, "dtpDevDate");
			this.dtpDevDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDevDate.Name = "dtpDevDate";
			base.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.panel3);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FrmSalesOrderInfo";
			base.Load += new System.EventHandler(this.FrmSalesOrderInfo_Load);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
			this.panel3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsPrd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsFC)).EndInit();
			this.ResumeLayout(false);
		}
	}
}

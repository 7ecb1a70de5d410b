/*
 * Edit dialog for a single product-return record. The constructor loads the customer list into a
 * combo box, then either creates a blank record with a fresh RowID (AddNew) or copies an existing
 * record into the controls and locks the customer choice (EditInfo). Choosing a customer fills the
 * read-only code box and reloads the product codes for that customer. On OK the inputs are checked
 * in order, the record is stamped with the database server's time and written in a transaction.
 * DialogResult becomes OK only after the write, so callers read Instance after an OK result.
 */
using JacksiroKe.MdiTabCtrl.DockTab;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Query.StockIn;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Query.StockIn;
using IXTADOR.WMS.Entity.Query.StockOut;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 品番退库新规 / 品番退货 → 品番退库
    /// </summary>
	public class FrmPrdReturnInfo : Form
	{
		private const int str_type = 10;
		private ManageType mgrType;
		/// <summary>
		/// The record being edited: a new object in AddNew mode, or the caller's own object in
		/// EditInfo mode. The caller's object is changed in place, so its fields change even before
		/// the write.
		/// </summary>
		public PrdReturnGoods Instance { get=> this.instance; }
		private PrdReturnGoods instance;

		private System.ComponentModel.IContainer components;
		private TextBox txtSCode;
		private Label label8;
		private Label label6;
		private Button btnOK;
		private TextBox txtQty;
		private Label label3;
		private ComboBox cbCustomer;
		private ComboBox cbPrdCode;
		private Label label2;

		public FrmPrdReturnInfo(ManageType mgrType, PrdReturnGoods obj)
		{
			this.InitializeComponent();
			if (Program.AppIcon != null)
			{
				base.Icon = Program.AppIcon;
			}
			// Items are treated as Entity.Mgr.Customer in cbCustomer_SelectedIndexChanged. Binding
			// a list can raise that event, which fills txtSCode and cbPrdCode.
			var customerLst = new PrdReturnGoodsDAL().Get();
			this.cbCustomer.DataSource = customerLst;
			cbCustomer.DisplayMember = "SName";

            this.mgrType = mgrType;
			if (this.mgrType == ManageType.AddNew)
			{
				this.instance = new PrdReturnGoods();
				this.instance.RowID = Guid.NewGuid();
				// AddNew stops here and leaves the controls as the customer binding set them.
				return;
			}
			this.instance = obj;
			this.txtSCode.Text = obj.SCode;
			// The customer is set before the product code. Selecting it reloads cbPrdCode's list,
			// and cbPrdCode is a DropDownList, so its Text only takes a value that is already in
			// its list.
			this.cbCustomer.Text =  obj.Customer;
			this.txtQty.Text = obj.Qty.ToString();
			this.cbPrdCode.Text = obj.PrdCode;
            // In edit mode the customer is fixed, because SCode, Customer and BillNo are only
            // assigned in AddNew mode.
            this.cbCustomer.Enabled = false;

		}

		private void FrmPrdReturnInfo_Load(object sender, EventArgs e)
		{
		}

		private string catCode = "FrmPrdReturnInfo";

		private string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

		private void btnOK_Click(object sender, EventArgs e)
		{
            string customer = this.cbCustomer.Text.Trim();
            if (string.IsNullOrEmpty(customer))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "InputSName", "请选择客户"));
                this.cbCustomer.Focus();
                return;
            }

			string prdCode = this.cbPrdCode.Text.Trim();
			if (string.IsNullOrEmpty(prdCode))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "InputPrdCode", "请选择品番"));
				this.cbPrdCode.Focus();
				return;
			}

			int num;
			// Any integer text passes this check, including 0 and negatives.
			if (!int.TryParse(this.txtQty.Text.Trim(), out num))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "InputReturnQty", "请输入退库数量"));
				this.txtQty.Focus();
				return;
			}
			// Server time is used in both modes, so an edit also restamps OpTime.
			this.instance.OpTime = new ServerTimeDAL().GetDBServerTime();
			if (this.mgrType == ManageType.AddNew)
			{
				this.instance.SCode = this.txtSCode.Text;
                this.instance.Customer = customer;
				// Example: SCode "C01" with index 7 gives "RT-C01-007". The index is padded to
				// three digits, and values above 999 simply grow longer.
				this.instance.BillNo = "RT-" + this.instance.SCode + "-" + BillNoDAL.GetMaxIdx(this.instance.OpTime.Date, "ReutrnGoodsBill", 1).ToString("000");
			}
			this.instance.OpUserID = Program.CurrentLoginUser.UserID;
			this.instance.PrdCode = prdCode;
			this.instance.Qty = num;
			List<PrdReturnGoods> list = new List<PrdReturnGoods>
			{
				this.instance
			};
			// Rollback and rethrow let the outer catch show the error and return, so the dialog
			// stays open without an OK result.
			switch (this.mgrType)
			{
			case ManageType.AddNew:
				try
				{
					using (SqlConnection connection = CommonDAL.GetConnection())
					{
						using (SqlTransaction transcation = CommonDAL.GetTranscation(connection))
						{
							try
							{
								new PrdReturnGoodsDAL().Add(transcation, list);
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
				catch (Exception err)
				{
					string defaultMsg = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "AddErr", "新建品番退库失败");
					Program.ShowDBErrorDetailTips(err, defaultMsg);
					return;
				}
				break;
			case ManageType.EditInfo:
				try
				{
					using (SqlConnection connection = CommonDAL.GetConnection())
					{
						using (SqlTransaction transcation = CommonDAL.GetTranscation(connection))
						{
							try
							{
								new PrdReturnGoodsDAL().Update(transcation, list);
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
				catch (Exception err)
				{
					string defaultMsg = Program.GetDisplayTxtFromAppMultiLangList(this.catCode, this.lngCode, "UpdateErr", "更新品番退库失败");
					Program.ShowDBErrorDetailTips(err, defaultMsg);
					return;
				}
				break;
			}
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Keeps txtSCode and the product-code list in step with the chosen customer. With no
		/// customer selected, both are cleared.
		/// </summary>
		private void cbCustomer_SelectedIndexChanged(object sender, EventArgs e)
		{
			Entity.Mgr.Customer cus = cbCustomer.SelectedItem as Entity.Mgr.Customer;
			if (cus != null)
			{
				txtSCode.Text = cus.SCode;
				List<string> strList = new PrdReturnGoodsDAL().Get(cus);
				this.cbPrdCode.DataSource = strList;
			}
			else
			{
				txtSCode.Text = "";
				this.cbPrdCode.DataSource = null;
				this.cbPrdCode.Text = "";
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrdReturnInfo));
			this.txtSCode = new TextBox();
			this.label8 = new Label();
			this.label6 = new Label();
			this.btnOK = new Button();
			this.txtQty = new TextBox();
			this.label3 = new Label();
			this.cbCustomer = new ComboBox();
			this.cbPrdCode = new ComboBox();
			this.label2 = new Label();
			this.SuspendLayout();
			// 
			// txtSCode
			// 
			resources.ApplyResources(this.txtSCode, "txtSCode");
			this.txtSCode.Name = "txtSCode";
			this.txtSCode.ReadOnly = true;
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// txtQty
			// 
			resources.ApplyResources(this.txtQty, "txtQty");
			this.txtQty.Name = "txtQty";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// cbCustomer
			// 
			this.cbCustomer.AutoCompleteMode = AutoCompleteMode.Append;
			this.cbCustomer.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.cbCustomer.FormattingEnabled = true;
			resources.ApplyResources(this.cbCustomer, "cbCustomer");
			this.cbCustomer.Name = "cbCustomer";
			this.cbCustomer.SelectedIndexChanged += new EventHandler(this.cbCustomer_SelectedIndexChanged);
			// 
			// cbPrdCode
			// 
			this.cbPrdCode.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbPrdCode.FormattingEnabled = true;
			resources.ApplyResources(this.cbPrdCode, "cbPrdCode");
			this.cbPrdCode.Name = "cbPrdCode";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// FrmPrdReturnInfo
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.cbPrdCode);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbCustomer);
			this.Controls.Add(this.txtSCode);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtQty);
			this.Controls.Add(this.label3);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmPrdReturnInfo";
			this.Load += new EventHandler(this.FrmPrdReturnInfo_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

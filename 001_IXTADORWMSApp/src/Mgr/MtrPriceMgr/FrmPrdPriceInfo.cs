/*
 * A dialog for adding or editing a product price record and saving it with a history entry. The
 * constructor loads every product into a binding source behind a drop-down list. In add mode it
 * creates a new record with a fresh ID; in modify mode it loads the passed record into the fields.
 * Changing the selected product updates the record's code and the customer and currency labels. OK
 * validates the inputs, copies them into the record, and writes the record and a history row in
 * one transaction. DialogResult is set to OK only after a commit, so the caller should read
 * Instance only then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr.MtrPriceMgr
{
	public class FrmPrdPriceInfo : Form
	{
		private const int str_type = 10;

		private string catCode = "FrmPrdPriceInfo";

		private string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

		private ManageType mgrType;

		private PrdPrice instance;

		private IContainer components;

		private Label label4;

		private Label label8;

		private TextBox txtPrice;

		private Label label6;

		private Button btnOK;

		private ComboBox cbPrdCode;

		private TextBox txtReson;

		private BindingSource bsPrdInfo;

		private Label label1;

		private Label lbCustormer;

		private Label lbCur;

		private Label label5;

		public PrdPrice Instance
		{
			get
			{
				return instance;
			}
		}

		public FrmPrdPriceInfo(ManageType mgrType, PrdPrice obj)
		{
			InitializeComponent();
			if (Program.AppIcon != null)
			{
				Icon = Program.AppIcon;
			}
			this.mgrType = mgrType;
			IList<PrdStdInfo> prdList = null;
			try
			{
				// If loading fails, the error is shown and the constructor returns at once. The
				// list is then never bound, the record is never set up and the selection handler
				// is never attached.
				prdList = new PrdStdInfoDAL().GetA(string.Empty, null);
			}
			catch (Exception ex)
			{
				string dispTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetPrdErr", "获取品番列表失败！");
				Program.ShowDBErrorDetailTips(ex, dispTxt);
				return;
			}
			// A blank entry at index 0 gives the list an empty choice. btnOK_Click rejects it
			// because the trimmed combo text is empty.
			prdList.Insert(0, new PrdStdInfo
			{
				PrdCode = ""
			});
			bsPrdInfo.DataSource = prdList;
			cbPrdCode.DisplayMember = "PrdCode";
			cbPrdCode.ValueMember = "PrdCode";
			cbPrdCode.DataSource = bsPrdInfo;
			if (this.mgrType == ManageType.ADD)
			{
				instance = new PrdPrice();
				instance.PID = Guid.NewGuid();
				instance.UserID = Program.CurrentLoginUser.UserID;
			}
			else
			{
				instance = obj;
				// This runs before the CurrentChanged handler is attached on the last line.
				// Selecting the stored code therefore does not overwrite the labels with the
				// product's values, and the labels show the record's own customer and currency.
				cbPrdCode.SelectedValue = obj.PrdCode;
				lbCustormer.Text = obj.SName;
				txtPrice.Text = obj.Price.ToString("0.####");
				txtReson.Text = obj.MtReason;
				lbCur.Text = obj.Currency;
			}
			bsPrdInfo.CurrentChanged += BsMaterial_CurrentChanged;
		}

		/// <summary>
		/// Keeps the record's product code and the customer and currency labels in step with the
		/// selected product. It does nothing when the binding source has no current item.
		/// </summary>
		private void BsMaterial_CurrentChanged(object sender, EventArgs e)
		{
			PrdStdInfo prdStdInfo = bsPrdInfo.Current as PrdStdInfo;
			if (prdStdInfo == null)
			{
				return;
			}
			instance.PrdCode = prdStdInfo.PrdCode;
			lbCustormer.Text = prdStdInfo.SName;
			lbCur.Text = prdStdInfo.Currency;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string text = cbPrdCode.Text.Trim();
			if (string.IsNullOrEmpty(text))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectPrdCode", "请选择品番"));
				return;
			}
			if (string.IsNullOrEmpty(txtPrice.Text.Trim()))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPrdPrice", "请输入品番价格！"));
				return;
			}
			PrdStdInfo prdStdInfo = bsPrdInfo.Current as PrdStdInfo;
			if (prdStdInfo == null)
			{
				return;
			}
			if (prdStdInfo.PrdCode == null)
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelecePrdCode", "请选择品番！"));
				cbPrdCode.Focus();
				return;
			}
			PrdPriceDAL prdPriceDAL = new PrdPriceDAL();
			// The duplicate check runs only in add mode. If any price row already exists for the
			// chosen code, the save is refused, so each code gets at most one new definition
			// through this dialog.
			if (mgrType == ManageType.ADD && prdPriceDAL.Get(text).Count > 0)
			{
				_MsgBox.ShowWarning(string.Format(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCodeExists", "品番代码：{0}的定义已存在！"), text));
				return;
			}
			decimal result;
			// The price is parsed with the current culture's number format. For example, "12,5" is
			// read differently under a comma-decimal culture than under a period-decimal one.
			if (!decimal.TryParse(txtPrice.Text.Trim(), out result))
			{
				_MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPrice", "请输入正确的价格"));
				return;
			}
			instance.MtReason = txtReson.Text.Trim();
			instance.PrdCode = prdStdInfo.PrdCode;
			instance.SName = prdStdInfo.SName;
			instance.Price = result;
			instance.Custormer = lbCustormer.Text.Trim();
			instance.Currency = lbCur.Text.Trim();
			instance.UserID = Program.CurrentLoginUser.UserID;
			instance.ModifyTime = DateTime.Now;
			// The history row copies the record after the updates above and gets its own new
			// VersionID. Each successful add or modify therefore adds one version row under the
			// same PID.
			PrdPriceHistory prdPriceHistory = new PrdPriceHistory();
			prdPriceHistory.VersionID = Guid.NewGuid();
			prdPriceHistory.PID = instance.PID;
			prdPriceHistory.PrdCode = instance.PrdCode;
			prdPriceHistory.Price = instance.Price;
			prdPriceHistory.Custormer = instance.Custormer;
			prdPriceHistory.Currency = instance.Currency;
			prdPriceHistory.MtReason = instance.MtReason;
			prdPriceHistory.UserID = instance.UserID;
			prdPriceHistory.ModifyTime = DateTime.Now;
			try
			{
				// The inner catch rolls back and reports a save failure. The outer catch handles
				// failures to open the connection or start the transaction. Both return without
				// setting DialogResult, so the dialog stays open.
				using (SqlConnection conn = CommonDAL.GetConnection())
				{
					using (SqlTransaction sqlTransaction = CommonDAL.GetTranscation(conn))
					{
						try
						{
							switch (mgrType)
							{
								case ManageType.ADD:
									prdPriceDAL.Add(sqlTransaction, instance);
									break;
								case ManageType.MODIFY:
									prdPriceDAL.Update(sqlTransaction, instance);
									break;
							}
							prdPriceDAL.AddHistory(sqlTransaction, prdPriceHistory);
							CommonDAL.CommitTransaction(sqlTransaction);
						}
						catch (Exception ex)
						{
							CommonDAL.RollbackTransaction(sqlTransaction);
							string dispTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "数据保存失败");
							Program.ShowDBErrorDetailTips(ex, dispTxt);
							return;
						}
					}
				}
			}
			catch (Exception ex2)
			{
				string opErrTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "OpErr", "数据库操作失败");
				Program.ShowDBErrorDetailTips(ex2, opErrTxt);
				return;
			}
			base.DialogResult = DialogResult.OK;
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
		/// Texts and layout come from the form's resources. AcceptButton makes Enter run
		/// btnOK_Click. The DropDownList style lets users pick only codes from the bound list.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrdPriceInfo));
			this.label4 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txtPrice = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.cbPrdCode = new System.Windows.Forms.ComboBox();
			this.txtReson = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lbCustormer = new System.Windows.Forms.Label();
			this.lbCur = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.bsPrdInfo = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bsPrdInfo)).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			componentResourceManager.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			componentResourceManager.ApplyResources(this.txtPrice, "txtPrice");
			this.txtPrice.Name = "txtPrice";
			componentResourceManager.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			componentResourceManager.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(btnOK_Click);
			this.cbPrdCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPrdCode.FormattingEnabled = true;
			componentResourceManager.ApplyResources(this.cbPrdCode, "cbPrdCode");
			this.cbPrdCode.Name = "cbPrdCode";
			componentResourceManager.ApplyResources(this.txtReson, "txtReson");
			this.txtReson.Name = "txtReson";
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			componentResourceManager.ApplyResources(this.lbCustormer, "lbCustormer");
			this.lbCustormer.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.lbCustormer.Name = "lbCustormer";
			componentResourceManager.ApplyResources(this.lbCur, "lbCur");
			this.lbCur.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.lbCur.Name = "lbCur";
			componentResourceManager.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			base.AcceptButton = this.btnOK;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			base.Controls.Add(this.lbCur);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.lbCustormer);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.txtReson);
			base.Controls.Add(this.cbPrdCode);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label8);
			base.Controls.Add(this.txtPrice);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.btnOK);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FrmPrdPriceInfo";
			((System.ComponentModel.ISupportInitialize)(this.bsPrdInfo)).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}

/*
 * Edits one monthly sales focus record (customer, salesman, month) and its product lines, then
 * saves the header and the lines together. Picking a customer loads that customer's products into
 * PrdCodeList and cbPrdCode. Picking a product shows its price, and typing a quantity updates the
 * amount. Add, update and delete change instance.DetailList through bsDetail, which feeds the
 * grid. OK writes everything in one database transaction and closes the dialog with
 * DialogResult.OK only when that succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Common;
using Newtonsoft.Json;
using System.Threading;

namespace IXTADOR.WMS.App.Mgr.FocusMgr
{
    public partial class FrmSalesFocusInfo : Form
    {
        /// <summary>
        /// Returns the same object as the public field below. In Add mode this is the new record
        /// built in the constructor, not the object passed in, so callers should read the result
        /// from here after the dialog returns OK.
        /// </summary>
        public SalesFocus Instance
        {
            get { return this.instance; }
        }
        public SalesFocus instance;
        public IList<SalesFocusDetail> DetailList;
        public ManageType Mantype;
        /// <summary>
        /// Products of the currently selected customer. Filled by cbCustormer_SelectedIndexChanged
        /// and searched by both selection handlers to find the currency and price for the chosen
        /// product code.
        /// </summary>
        IList<PrdStdInfo> PrdCodeList;
        /// <summary>
        /// Category key for every GetDisplayTxtFromAppMultiLangList lookup in this form. Each
        /// lookup pairs it with lngCode, a text key and a default text.
        /// </summary>
        private string catCode = "FrmSalesFocusInfo";
        /// <summary>
        /// Captured once when the form is created. InitCols compares it with "zh-CN" and "vi" to
        /// pick the row-number header text.
        /// </summary>
        private string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        /// <summary>
        /// cbPrdCode starts disabled and is enabled only after a customer's products have been
        /// loaded.
        /// </summary>
        public FrmSalesFocusInfo(ManageType type, SalesFocus obj)
        {
            InitializeComponent();
            this.instance = obj;
            this.Mantype = type;
            this.cbPrdCode.Enabled = false;
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
            // Grid cells use the configured grid font size, and column headers use the same size
            // in bold.
            System.Drawing.Font font_grid = new System.Drawing.Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            System.Drawing.Font font_grid_title = new System.Drawing.Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, System.Drawing.FontStyle.Bold);
            dgvDetail.DefaultCellStyle.Font = font_grid;
            dgvDetail.ColumnHeadersDefaultCellStyle.Font = font_grid_title;
            this.InitComboBox();
            // Columns are not generated, so the grid shows only the four bound columns that
            // InitCols builds.
            dgvDetail.AutoGenerateColumns = false;
            this.dgvDetail.DataSource = bsDetail;

            // Add mode ignores obj and creates a fresh record with a new SFID and an empty detail
            // list. Edit mode shows the stored values. FocusDate is stored as "yyyyMM" text and
            // parsed back to the first day of that month; if it does not parse, dtDate keeps its
            // default value.
            if (Mantype == ManageType.Add)
            {
                instance = new SalesFocus();
                instance.SFID = Guid.NewGuid();
                instance.UserID = Program.CurrentLoginUser.UserID;
                instance.DetailList = new List<SalesFocusDetail>();
                bsDetail.DataSource = instance.DetailList;
            }
            else
            {
                instance = obj;
                this.bsDetail.DataSource = instance.DetailList;
                txtSalesMan.Text = instance.SalesMan;
                cbCustormer.Text = instance.SName;
                DateTime focusMonth;
                if (DateTime.TryParseExact(instance.FocusDate, "yyyyMM", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out focusMonth))
                    dtDate.Value = focusMonth;
                // The customer cannot be changed while editing, so the stored lines stay tied to
                // one customer.
                cbCustormer.Enabled = false;

            }


            this.bsDetail.DataSource = instance.DetailList;
            this.InitCols();
        }

        private void InitComboBox()
        {
            this.CustormerBox();
        }
        /// <summary>
        /// GetA(string.Empty, null) returns every product standard record. Each distinct SName in
        /// that result becomes one customer choice.
        /// </summary>
        private void CustormerBox()
        {
            PrdStdInfoDAL dal = new PrdStdInfoDAL();
            IList<PrdStdInfo> prdinfolist = dal.GetA(string.Empty, null);
            List<string> CustormerList = prdinfolist.Select(o => o.SName).Distinct().ToList();
            cbCustormer.DataSource = CustormerList;
            prdinfolist.Insert(0, new PrdStdInfo() { SName = string.Empty, PrdCode = string.Empty });
            cbCustormer.DisplayMember = "SName";
            bsCustormer.DataSource = CustormerList;
        }

        private void cbCustormer_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads the product list for the customer text. On failure an error is shown,
                // the method returns early, and the previous PrdCodeList remains in place.
                PrdCodeList = new PrdStdInfoDAL().GetA(string.Empty, cbCustormer.Text);
                cbPrdCode.DisplayMember = "PrdCode";
                cbPrdCode.DataSource = PrdCodeList;
                cbPrdCode.Enabled = true;
            }
            catch (Exception ex)
            {
                string lngTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetPrdFail", "获取品番失败");
                Program.ShowDBErrorDetailTips(ex, lngTxt);
                return;

            }
            if (PrdCodeList.Count == 0)
            {
                return;
            }
            // Sets the currency label from the product whose code matches the current product
            // text. If several match, the last one wins; if none match, the label keeps its old
            // text. Only a customer change updates this label.
            foreach (PrdStdInfo p in PrdCodeList)
            {
                if (p.PrdCode == cbPrdCode.Text)
                {
                    lbCurrency.Text = p.Currency.ToString();
                }
            }
            bsPrd.DataSource = PrdCodeList;
        }

        /// <summary>
        /// Shows the matching product's price with up to four decimals and a trailing space. For
        /// example, 12.50 becomes "12.5 ". The space is harmless because every reader trims the
        /// text before parsing it.
        /// </summary>
        private void cbPrdCode_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (PrdCodeList.Count == 0)
            {
                return;
            }
            foreach (PrdStdInfo p in PrdCodeList)
            {
                if (p.PrdCode == cbPrdCode.Text)
                {
                    lbPrdPrice.Text = p.Price.ToString("0.#### ");
                }
            }
            bsPrd.DataSource = PrdCodeList;
            // Calls the quantity handler directly so the amount follows the new price without the
            // quantity text changing.
            txtFocusQty_TextChanged(txtFocusQty, EventArgs.Empty);

        }

        /// <summary>
        /// Lets through only backspace (8) and the digits '0'–'9' (48–57), so a decimal point or a
        /// minus sign cannot be typed. Pasted text is not filtered here, which is why the add and
        /// update handlers parse the value again.
        /// </summary>
        private void txtFocusQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8)
            {
                // 退格键
                e.Handled = false;
            }
            else
            {
                if (e.KeyChar < 48 || e.KeyChar > 57)
                {
                    e.Handled = true;
                }

            }
        }

        /// <summary>
        /// Amount is quantity times price, formatted "#,0.####". For example, quantity 1500 at
        /// price 2.5 gives "3,750". lbAmount changes only when both texts parse. The add and update
        /// handlers parse it back using the same current culture, so the group separator is
        /// accepted.
        /// </summary>
        private void txtFocusQty_TextChanged(object sender, EventArgs e)
        {

            if (txtFocusQty.Text.Trim() != "")
            {
                decimal qty, price;
                if (decimal.TryParse(txtFocusQty.Text.Trim(), out qty) && decimal.TryParse(lbPrdPrice.Text.Trim(), out price))
                    lbAmount.Text = (qty * price).ToString("#,0.####");

            }

        }
        #region 
        /// <summary>
        /// Columns bind to SalesFocusDetail properties by name. dgvDetail_CellClick reads Cells[0]
        /// and Cells[1], so PrdCode and FocusQty must stay the first two columns.
        /// </summary>
        private void InitCols()
        {
            if (lngCode == "zh-CN")
                this.dgvDetail.TopLeftHeaderCell.Value = "序号";
            else if (lngCode == "vi")
                this.dgvDetail.TopLeftHeaderCell.Value = "số sê-ri";

            string showTxt;
            showTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCode", "品番");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "PrdCode", showTxt, false, true);

            showTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FocusQty", "月FC数量");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "FocusQty", showTxt, false, true).DefaultCellStyle.Format = "N0";

            showTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdPrice", "价格");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "PrdPrice", showTxt, false, true);

            showTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Amount", "金额");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "Amount", showTxt, false, true).DefaultCellStyle.Format = "#,0.####";
        }
        #endregion

        /// <summary>
        /// A salesman is required before saving. The serial number is fetched only in Add mode, and
        /// the try block below belongs to that if. In Edit mode idx stays 9999 but is never used,
        /// because BillNo is set only for Add.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {

            if (string.IsNullOrEmpty(txtSalesMan.Text.Trim()))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputSaleMan", "请输入业务员!"));
                return;
            }
            // bsDetail's data source is instance.DetailList. The as cast gives null if that list
            // is not a List<SalesFocusDetail>.
            List<SalesFocusDetail> focusbilllist = bsDetail.List as List<SalesFocusDetail>;


            int idx = 9999;

            //获取idx
            if (Mantype == ManageType.Add)
            try
            {
                idx = IXTADOR.WMS.Data.BillNoDAL.GetMaxIdx(DateTime.Now.Date, "GetSalesFocusBillIdx", 1);
            }
            catch (Exception ex)
            {
                string lngTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetIdxErr", "获取流水号失败");
                Program.ShowDBErrorDetailTips(ex, lngTxt);
                return;
            }

            instance.SName = cbCustormer.Text.Trim();
            instance.SalesMan = txtSalesMan.Text.Trim();
            instance.DetailList = focusbilllist;
            if (Mantype == ManageType.Add)
                instance.BillNo = string.Format("SF-{0}{1}", DateTime.Now.ToString("yyMMdd"), idx.ToString("0000"));
            instance.ModifyTime = DateTime.Now;
            instance.FocusDate = dtDate.Value.ToString("yyyyMM");
            instance.UserID = Program.CurrentLoginUser.UserID;

            try
            {

                // Header and detail writes share one transaction, so a failure in either rolls
                // both back. The outer catch reports errors from opening the connection or
                // starting the transaction.
                using (System.Data.SqlClient.SqlConnection cn = CommonDAL.GetConnection())
                {
                    using (System.Data.SqlClient.SqlTransaction tran = CommonDAL.GetTranscation(cn))
                    {
                        try
                        {
                            switch (Mantype)
                            {
                                case ManageType.Add:
                                    {
                                        new SalesFocusDAL().Add(tran, instance);
                                        new SalesFocusDAL().AddDetail(tran, instance.DetailList);
                                        break;
                                    }
                                case ManageType.Edit:
                                    {
                                        new SalesFocusDAL().Update(tran, instance);
                                        new SalesFocusDAL().UpdateDetail(tran, instance.DetailList);
                                        break;
                                    }
                            }
                            CommonDAL.CommitTransaction(tran);
                        }
                        catch (Exception ex)
                        {
                            CommonDAL.RollbackTransaction(tran);
                            string lngTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "数据保存失败");
                            Program.ShowDBErrorDetailTips(ex, lngTxt);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string lngTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "OpErr", "操作失败");
                Program.ShowDBErrorDetailTips(ex, lngTxt);
                return;
            }
            // Reached only after a successful commit. Every failure path returns before this,
            // leaving the dialog open.
            this.DialogResult = DialogResult.OK;
        }

        private void btnDelMtr_Click(object sender, EventArgs e)
        {
            // Nothing happens unless a detail row is current. RemoveCurrent removes the row from
            // the list bound to bsDetail, and the removal reaches the database only when OK is
            // pressed.
            if (!(bsDetail.Current is SalesFocusDetail))
            {
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToDel", "确认删除")) != DialogResult.Yes)
            {
                return;
            }
            this.bsDetail.RemoveCurrent();
        }

        /// <summary>
        /// Checks run in this order: quantity parses and is above zero, price parses and is
        /// non-zero, amount parses and is non-zero, and the product is not already listed. The
        /// amount is taken from the label as last computed, not recalculated here.
        /// </summary>
        private void btnAddMtr_Click(object sender, EventArgs e)
        {
            string prdCode = cbPrdCode.Text.Trim();
            decimal focusQty;
            if (!decimal.TryParse(txtFocusQty.Text.Trim(), out focusQty))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputFocusQty", "请输入正确的数量"));
                return;
            }
            if (focusQty <= 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "StdQtyMustGreaterThanZero", "数量必须大于0"));
                return;
            }

            decimal prdPrice;
            if (!decimal.TryParse(lbPrdPrice.Text.Trim(),out prdPrice))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPrdPrice", "请输入正确的价格"));
                return;
            }
            if (prdPrice == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCodePriceIs0", "此品番价格为0!"));
                return;
            }
            decimal amount;
            if (!decimal.TryParse(lbAmount.Text.Trim(), out amount))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputAmount", "请输入正确的金额"));
                return;
            }
            if (amount == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCodePriceIs", "请确认品番价格!"));
                return;
            }
            // Each product may appear only once in a record. A match here rejects the new line; to
            // change quantities, use btnUpdate.
            if (instance.DetailList.Any(p => p.PrdCode == prdCode))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCodeAlreadyExists", "品番已存在"));
                return;
            }

            SalesFocusDetail row = new SalesFocusDetail();

            row.DetailID = Guid.NewGuid();
            row.SFID = instance.SFID;
            row.PrdCode = cbPrdCode.Text;
            row.Amount = amount;
            row.PrdPrice = prdPrice;
            row.FocusQty = focusQty;

            this.bsDetail.Add(row);
            // Clears the quantity and returns focus to the product box so the next line can be
            // entered.
            txtFocusQty.Text = string.Empty;
            cbPrdCode.Focus();
        }

        /// <summary>
        /// Copies the clicked row's product code and quantity into the editor fields. btnUpdate
        /// then finds the row again by that product code.
        /// </summary>
        private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvDetail.CurrentRow == null)
            {
                return;
            }

            string prdCode = dgvDetail.CurrentRow.Cells[0].Value.ToString();
            string focusQty = dgvDetail.CurrentRow.Cells[1].Value.ToString();

            txtFocusQty.Text = focusQty;
            cbPrdCode.Text = prdCode;
        }

        /// <summary>
        /// Runs the same quantity and amount checks as adding. The row is found by trimmed product
        /// code; if none matches, nothing changes. The price stored on the row is left as it was.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            decimal focusQty;
            if (!decimal.TryParse(txtFocusQty.Text.Trim(), out focusQty))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputFocusQty", "请输入正确的数量"));
                return;
            }
            if (focusQty <= 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "StdQtyMustGreaterThanZero", "数量必须大于0"));
                return;
            }
            decimal amount;
            if (!decimal.TryParse(lbAmount.Text.Trim(), out amount))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputAmount", "请确认正确的金额"));
                return;
            }
            if (amount == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCodePriceIs0", "请确认品番价格!"));
                return;
            }

            SalesFocusDetail row = instance.DetailList.Where(p => p.PrdCode == cbPrdCode.Text.Trim()).FirstOrDefault();
            if (row != null)
            {
                row.FocusQty = focusQty;
                row.Amount = amount;

            }
            // Makes the grid show the new quantity and amount, because the row object was changed
            // directly rather than through the binding source.
            this.bsDetail.ResetBindings(false);
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        #region 设置序号
        /// <summary>
        /// Numbers each row in its header starting at 1. A negative index means the row has no
        /// position in the grid, so it gets no number.
        /// </summary>
        private void dgvDetail_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.Row.Index < 0)
            {
                return;
            }
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
        #endregion 设置序号
    }
}

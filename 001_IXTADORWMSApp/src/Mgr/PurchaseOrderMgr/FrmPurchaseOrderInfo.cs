/*
 * Shows a dialog for creating or editing one purchase order and its detail lines, and exposes that
 * order through Instance when the dialog closes with OK. The constructor loads every material into
 * bsMaterial, adds a placeholder entry at the front, binds the materials to cbMtrCode, and binds
 * bsDetail, and with it the grid, to the order's DetailList. Selecting a material or a grid row
 * fills the labels and the quantity box, and typing a quantity recomputes the amount label. Add
 * and Edit read that amount label back when they build or change a line. Nothing reaches the
 * database until btnOK_Click, which numbers new orders and then, in one transaction, deletes and
 * reinserts all of the order's details.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;

using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;

namespace IXTADOR.WMS.App.Mgr.PurchaseOrderMgr
{
    public partial class FrmPurchaseOrderInfo : Form
    {
        /// <summary>
        /// The order being built or edited. In ADD mode the constructor creates it; otherwise it is
        /// the object passed in, changed in place. It is assigned only after the material list
        /// loads successfully.
        /// </summary>
        public PurchaseOrder Instance
        {
            get { return this.instance; }
        }

        PurchaseOrder instance;
        /// <summary>
        /// Chosen at construction. ADD makes btnOK_Click generate a bill number and insert the
        /// header row; any other value only rewrites the detail rows.
        /// </summary>
        ManageType mgrType;
        Guid sID;
        /// <summary>
        /// Materials from MaterialDAL with the placeholder at index 0. bsDetail_CurrentChanged also
        /// searches this list by MtrID to select a line's material in the combo.
        /// </summary>
        IList<Material> pList;

        /// <summary>
        /// catCode is the category key for every multi-language text lookup in this form. lngCode
        /// is the UI culture name captured once at construction; InitCols compares it with "zh-CN"
        /// and "vi".
        /// </summary>
        string catCode = "FrmPurchaseOrderInfo";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmPurchaseOrderInfo(ManageType mgrType, PurchaseOrder obj)
        {
            InitializeComponent();

            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }

            // Grid cells and headers share the configured grid font size, and only the headers are
            // bold.
            Font fontGrid = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            Font fontGridHead = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);

            this.dgvDetail.DefaultCellStyle.Font = fontGrid;
            this.dgvDetail.ColumnHeadersDefaultCellStyle.Font = fontGridHead;

            // Columns are built explicitly, and AutoGenerateColumns is turned off before the
            // DataSource is set, so the grid shows only these columns.
            this.InitCols();

            this.mgrType = mgrType;
            this.dgvDetail.AutoGenerateColumns = false;
            this.dgvDetail.DataSource = this.bsDetail;

            // If loading fails, the constructor returns at this point: the combo and the grid stay
            // unbound and instance is never assigned.
            string errMsg = null;
            try
            {
                this.pList = new MaterialDAL().GetList(string.Empty, Guid.Empty);
            }
            catch (Exception ex)
            {
                errMsg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "EXMsg1", "获取物料列表失败！");
                Program.ShowDBErrorDetailTips(ex, errMsg);

                return;
            }

			string cbInfo0 = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CbMtrCodeFstMtr", "请选择物料"); 
            // The placeholder sets only MtrName. btnAddMtr_Click treats a selected entry whose
            // MtrCode is null as this placeholder and rejects it.
            this.pList.Insert(0, new Material() { MtrName = "--" + cbInfo0 + "--" });
            this.bsMaterial.DataSource = this.pList;

            this.cbMtrCode.DisplayMember = "MtrCode";
            this.cbMtrCode.ValueMember = "MtrID";
            // The combo is bound through bsMaterial, so changing the selection moves
            // bsMaterial.Current and raises bsMaterial_CurrentChanged.
            this.cbMtrCode.DataSource = this.bsMaterial;
            
            if (this.mgrType == ManageType.ADD)
            {
                // This POID is temporary: btnOK_Click assigns a new one before saving, and copies
                // it onto every detail line.
                this.instance = new PurchaseOrder();
                this.instance.POID = Guid.NewGuid();
                this.instance.UserID = Program.CurrentLoginUser.UserID;
                this.instance.DetailList = new List<PurchaseOrderDetail>();
                this.bsDetail.DataSource = this.instance.DetailList;
            }
            else
            {
                // In edit mode the header labels start from the stored order fields rather than
                // from a selected material.
                this.instance = obj;

                dtDate.Value = instance.PurchaseDate;
                this.bsDetail.DataSource = this.instance.DetailList;
                this.lbSName.Text = this.instance.SName;
                this.lbColor.Text = this.instance.Color;
                this.lbMtrSpec.Text = this.instance.MtrSpec;
                this.lbMtrPrice.Text = this.instance.MtrPrice;
                this.lbCurrency.Text = this.instance.Currency;
            }
        }

        /// <summary>
        /// Sets the row-number header text for Chinese and Vietnamese only; for other cultures that
        /// text is left unchanged. Each column is bound to the named detail property and gets a
        /// localized caption. The numeric columns use "#,0.####", so 1234.5 shows as "1,234.5".
        /// </summary>
        private void InitCols()
        {
            if(lngCode == "zh-CN")
            {
                this.dgvDetail.TopLeftHeaderCell.Value = "序号";
            }
            else if(lngCode == "vi")
            {
                this.dgvDetail.TopLeftHeaderCell.Value = "số sê-ri";
            }

            string colCap = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SName", "供应商");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "SName", colCap, false, true);

            colCap = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "MtrCode", "物料编号");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "MtrCode", colCap, false, true);

            colCap = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "MtrName", "物料名称");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "MtrName", colCap, false, true);

            colCap = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Spec", "规格");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "MtrSpec", colCap, false, true);

            colCap = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Color", "颜色");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "Color", colCap, false, true);

            colCap = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "MtrPrice", "价格");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "MtrPrice", colCap, false, true).DefaultCellStyle.Format = "#,0.####";

            colCap = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Currency", "币种");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "Currency", colCap, false, true);

            colCap = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PurchaseQty", "采购重量(Kg)");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "PurchaseQty", colCap, false, true).DefaultCellStyle.Format = "#,0.####";

            colCap = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Amount", "金额");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "Amount", colCap, false, true).DefaultCellStyle.Format = "#,0.####";
        }

        /// <summary>
        /// Saving requires at least one detail line. The check runs before any database call.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.instance.DetailList == null || this.instance.DetailList.Count < 1)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AddMtrListInfo", "请添加需要采购的物料数据"));
                return;
            }

            // Server time is read once and used for both the bill-number date and ModifyTime, so
            // both follow the database clock.
            DateTime serverTime = new ServerTimeDAL().GetDBServerTime();
            string errMsg = null;
            if (this.mgrType == ManageType.ADD)
            {
                // The starting value 9999 is always overwritten on success, because a failure
                // returns before it is used.
                int maxIdx = 9999;
                try
                {
                    maxIdx = BillNoDAL.GetMaxIdx(serverTime.Date, "GetPurchaseOrderBillIdx", 1);
                }
                catch (Exception ex)
                {
                    errMsg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetIdxErr", "获取流水号失败");
                    Program.ShowDBErrorDetailTips(ex, errMsg);
                    return;
                }

                // A fresh POID for the new order. The loop below copies it onto every detail line,
                // so the lines always match the header.
                this.instance.POID = Guid.NewGuid();
                this.instance.MtrReqID = Guid.Empty;
                // The bill number is "PO-", then the server date as six digits (yyMMdd), then the
                // index padded to four digits; for example, index 7 gives "PO-" followed by the
                // date and "0007".
                this.instance.BillNo = string.Format("PO-{0}{1}", serverTime.ToString("yyMMdd"), maxIdx.ToString("0000"));
            }

            this.instance.ModifyTime = serverTime;
            this.instance.PurchaseDate = dtDate.Value.Date;
            this.instance.UserID = Program.CurrentLoginUser.UserID;

            // Every line gets a new DetailID, because the save deletes and reinserts all of the
            // order's detail rows rather than updating them.
            foreach (PurchaseOrderDetail dt in this.instance.DetailList)
            {
                dt.POID = instance.POID;
                dt.DetailID = Guid.NewGuid();
            }

            try
            {
                using (SqlConnection conn = CommonDAL.GetConnection())
                {
                    using (SqlTransaction tran = CommonDAL.GetTranscation(conn))
                    {
                        try
                        {
                            // Deleting first and then adding makes the saved detail rows exactly
                            // match DetailList, and this works for both new and existing orders.
                            // The header is inserted only in ADD mode.
                            PurchaseOrderDAL.DeleteDetail(tran, instance.POID);
                            if (this.mgrType == ManageType.ADD)
                            {
                                PurchaseOrderDAL.Add(tran, instance);
                            }
                            PurchaseOrderDAL.AddDetail(tran, instance.DetailList);

                            CommonDAL.CommitTransaction(tran);
                        }
                        catch (Exception ex)
                        {
                            // Any failure inside the transaction rolls everything back, and the
                            // dialog stays open with its data unchanged so the user can retry.
                            CommonDAL.RollbackTransaction(tran);

                            errMsg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "数据保存失败");
                            Program.ShowDBErrorDetailTips(ex, errMsg);
                            
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "OpenDBErr", "打开数据库连接及启用事务操作失败");
                Program.ShowDBErrorDetailTips(ex, errMsg);
                return;
            }

            // Setting DialogResult closes the modal dialog and reports success to the caller,
            // which then reads Instance.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Removes the grid's current line from DetailList through bsDetail, after the user
        /// confirms. The database is changed only later, by btnOK_Click.
        /// </summary>
        private void btnDelMtr_Click(object sender, EventArgs e)
        {
            PurchaseOrderDetail dt = this.bsDetail.Current as PurchaseOrderDetail;
            if (dt == null)
            {
                return;
            }

            string dlgInfo0 = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToDel", "是否确认删除选中的记录");
            if (_MsgBox.ShowQuestion(dlgInfo0) != DialogResult.Yes)
            {
                return;
            }

            this.bsDetail.RemoveCurrent();
        }

        /// <summary>
        /// Checks run in this order: a real material, no duplicate MtrCode, the same supplier as
        /// the first existing line, a quantity above zero, and a nonzero amount. Only then is a
        /// line appended.
        /// </summary>
        private void btnAddMtr_Click(object sender, EventArgs e)
        {
            Material mtrObj = this.bsMaterial.Current as Material;
            if (mtrObj == null)
            {
                return;
            }

            if (mtrObj.MtrCode == null)
            {
                string cbInfo0 = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CbMtrCodeFstMtr", "请选择物料");
                _MsgBox.ShowWarning(cbInfo0 + "！");
                this.cbMtrCode.Focus();
                return;
            }

            if (instance.DetailList.Where(p => p.MtrCode == mtrObj.MtrCode).FirstOrDefault() != null)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputAnotherMtr", "当前物料已存在，请勿重复添加"));
                return;
            }

            PurchaseOrderDetail firstDt = instance.DetailList.FirstOrDefault();
            if (firstDt != null && mtrObj.SName != firstDt.SName)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CbSameSNameMtrCodeFstMtr", "请选择与数据列表中已有物料属于同一供应商的物料") + "！");
                this.cbMtrCode.Focus();
                return;
            }

            decimal mtrQty = 0;
            if (!decimal.TryParse(this.txtFocusQty.Text.Trim(), out mtrQty))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPurchaseQty", "请输入正确的计划数量"));
                return;
            }

            if (mtrQty <= 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PurchaseQtyMustGreaterThanZero", "数量必须大于0"));
                return;
            }

            decimal amt = 0;
            // The amount comes from lbAmount, which txtFocusQty_TextChanged formats with group
            // separators. decimal.TryParse accepts those separators, so "1,250" parses back to
            // 1250.
            if (!decimal.TryParse(this.lbAmount.Text.Trim(), out amt))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputAmount", "请输入正确的金额"));
                return;
            }

            if (amt == Decimal.Zero)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "MtrPriceIs0", "请确认物料价格"));
                return;
            }

            // The header's supplier, payment cycle and currency are copied from each material that
            // is added. The supplier check above keeps these the same for every line.
            this.instance.SName = mtrObj.SName;
            this.instance.PaymentCycle = mtrObj.PaymentCycle;
            this.instance.Currency = mtrObj.Currency;

            PurchaseOrderDetail dt = new PurchaseOrderDetail();
            dt.DetailID = Guid.NewGuid();
            dt.POID = this.instance.POID;
            dt.PurchaseQty = mtrQty;
            dt.MtrName = mtrObj.MtrName;
            dt.MtrCode = mtrObj.MtrCode;
            dt.MtrSpec = mtrObj.MtrSpec;
            dt.SName = mtrObj.SName;
            dt.Color = mtrObj.Color;
            dt.Currency = mtrObj.Currency;
            dt.MtrID = mtrObj.MtrID;
            dt.Amount = amt;
            dt.MtrPrice = mtrObj.Price;

            // Adding through bsDetail appends the line to DetailList and refreshes the grid at the
            // same time.
            this.bsDetail.Add(dt);

            this.cbMtrCode.Text = string.Empty;
            this.txtFocusQty.Text = string.Empty;

            this.cbMtrCode.Focus();
        }

        /// <summary>
        /// Refreshes the labels for the newly selected material and clears the quantity and amount.
        /// Clearing the quantity can run txtFocusQty_TextChanged, which sets the amount to "0", so
        /// the amount is cleared again on the next line.
        /// </summary>
        private void bsMaterial_CurrentChanged(object sender, EventArgs e)
        {
            Material m = bsMaterial.Current as Material;
            if (m == null)
            {
                return;
            }

            this.lbMtrPrice.Text = m.Price.ToString("0.####");
            this.txtFocusQty.Text = string.Empty;
            this.lbAmount.Text = string.Empty;

            this.lbSName.Text = m.SName;
            this.lbMtrName.Text = m.MtrName;
            this.lbColor.Text = m.Color;
            this.lbMtrSpec.Text = m.MtrSpec;
            this.lbCurrency.Text = m.Currency;
        }

        /// <summary>
        /// Loads the selected grid line into the edit fields so Edit can change it.
        /// </summary>
        private void bsDetail_CurrentChanged(object sender, EventArgs e)
        {
            PurchaseOrderDetail pDt = this.bsDetail.Current as PurchaseOrderDetail;
            if (pDt == null)
            {
                return;
            }

            // Setting the quantity runs txtFocusQty_TextChanged with the previous price label. The
            // line's stored price and amount are written right after it, so those stored values
            // are what remain.
            this.txtFocusQty.Text = pDt.PurchaseQty.ToString("0.####");
            this.lbMtrPrice.Text = pDt.MtrPrice.ToString("0.####");
            this.lbAmount.Text = pDt.Amount.ToString("0.####");

            Material m = this.pList.Where(p => p.MtrID == pDt.MtrID).FirstOrDefault();
            if (m != null)
            {
                // Setting SelectedItem goes through the combo's binding to bsMaterial, so
                // bsMaterial_CurrentChanged also runs whenever the position changes.
                this.cbMtrCode.SelectedItem = m;
            }
        }

        /// <summary>
        /// Recomputes the amount as quantity × price, where the price is read from lbMtrPrice; for
        /// example, quantity "1000" at price "1.25" shows "1,250". Empty text counts as zero and
        /// shows "0". Text that does not parse shows a warning and leaves the amount unchanged.
        /// </summary>
        private void txtFocusQty_TextChanged(object sender, EventArgs e)
        {
            string qtyTxt = this.txtFocusQty.Text.Trim();
            decimal qty = 0;
            if (!string.IsNullOrEmpty(qtyTxt) && !decimal.TryParse(qtyTxt, out qty))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPurchaseQty", "请输入正确的计划数量"));
                return;
            }

            decimal price;
            // If the price label does not parse, the price stays 0, so the amount shows 0.
            decimal.TryParse(this.lbMtrPrice.Text.Trim(), out price);
            this.lbAmount.Text = (qty * price).ToString("#,0.####");
        }

        /// <summary>
        /// Finds the line by the combo text, which is MtrCode because MtrCode is the DisplayMember,
        /// and overwrites only its quantity and amount; its price is left unchanged.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            PurchaseOrderDetail dt = this.instance.DetailList.Where(p => p.MtrCode == this.cbMtrCode.Text.Trim()).FirstOrDefault();
            if (dt == null)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "EditDetail", "数据列表中不存在当前物料，无法修改"));
                return;
            }

            decimal mtrQty = 0;
            if (!decimal.TryParse(this.txtFocusQty.Text.Trim(), out mtrQty))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPurchaseQty", "请输入正确的计划数量"));
                return;
            }

            if (mtrQty <= 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "StdQtyMustGreaterThanZero", "数量必须大于0"));
                return;
            }

            decimal amt = 0;
            if (!decimal.TryParse(this.lbAmount.Text.Trim(), out amt))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputAmount", "请输入正确的金额"));
                return;
            }

            if (amt == Decimal.Zero)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCodePriceIs0", "请确认物料价格!"));
                return;
            }

            dt.PurchaseQty = mtrQty;
            dt.Amount = amt;
        }

        /// <summary>
        /// Numbers the row headers from 1 using the row's index. Rows with a negative index are
        /// skipped.
        /// </summary>
        private void dgvDetail_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.Row.Index < 0)
            {
                return;
            }
            
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
    }
}

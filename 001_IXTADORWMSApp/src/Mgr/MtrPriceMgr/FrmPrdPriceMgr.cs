/*
 * Screen for viewing and maintaining product prices. The constructor fills the product-code combo
 * and loads the price list into bsMain. Load then attaches both grids to their binding sources and
 * builds their columns. Whenever bsMain's current row changes, that row's price history is fetched
 * once, cached on the row object and shown through bsHistory. Each toolbar action acts on
 * bsMain.Current and then reloads the list or updates bsMain directly. Every user-facing text is
 * looked up by catCode and lngCode, with a Chinese fallback.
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

namespace IXTADOR.WMS.App.Mgr.MtrPriceMgr
{
    public partial class FrmPrdPriceMgr : Form
    {
        /// <summary>
        /// catCode is the category key passed to every text lookup, and lngCode is the UI culture
        /// name. lngCode is read once when the form is constructed, so it also decides which branch
        /// InitCols takes.
        /// </summary>
        string catCode = "FrmPrdPriceMgr";
        string lngCode = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;

        public FrmPrdPriceMgr()
        {
            InitializeComponent();

            //加载系统图标
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }

            // The combo must be bound before BindData runs, because BindData reads cbPrdCode.Text.
            // With the blank first entry selected, that text is empty.
            InitComboBox();

            // This runs before Load, so bsMain already holds data when Load attaches dgvMain to
            // it.
            BindData();
        }

        #region 窗体级事件

        private void FrmPrdPriceMgr_Load(object sender, EventArgs e)
        {
            // Both fonts use the form's font family at the size from the grid settings. The header
            // font is bold, and it replaces the header font set in the designer.
            Font fontCell = new Font(this.Font.Name, Program.Settings.UIConfig.FontSizeForGrid);
            Font fontHeader = new Font(this.Font.Name, Program.Settings.UIConfig.FontSizeForGrid,FontStyle.Bold);

            this.dgvMain.DefaultCellStyle.Font = fontCell;
            this.dgvMain.ColumnHeadersDefaultCellStyle.Font = fontHeader;

            this.dgvHistory.DefaultCellStyle.Font = fontCell;
            this.dgvHistory.ColumnHeadersDefaultCellStyle.Font = fontHeader;

            // AutoGenerateColumns is turned off before DataSource is assigned. Otherwise binding
            // would create a column for every public property of PrdPrice, and only the columns
            // from InitCols should appear.
            this.dgvMain.AutoGenerateColumns = false;
            this.dgvMain.DataSource = bsMain;

            this.dgvHistory.AutoGenerateColumns = false;
            this.dgvHistory.DataSource = bsHistory;

            // Columns are added after binding, and they appear in the order InitCols creates them.
            InitCols();
        }
        #endregion

        #region 自定义方法
        private void InitComboBox()
        {
            IList<PrdStdInfo> plist = null;
            try
            {
                // The product list is fetched with an empty filter argument. If the fetch fails,
                // the combo is left unbound and the constructor goes on to BindData.
                plist = new IXTADOR.WMS.Data.Mgr.PrdStdInfoDAL().Get(string.Empty);
            }
            catch (Exception ex)
            {
                string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode,lngCode,"GetPrdErr","获取品番列表失败");
                Program.ShowDBErrorDetailTips(ex,msg);
                return;
            }

            // A blank entry goes first so the user can clear the product filter. Choosing it makes
            // BindData pass an empty product code to PrdPriceDAL.Get.
            plist.Insert(0, new PrdStdInfo() { PrdCode = "" });

            this.bsPrd.DataSource = plist;
            this.cbPrdCode.DisplayMember = "PrdCode";
            this.cbPrdCode.ValueMember = "PrdCode";
            this.cbPrdCode.DataSource = bsPrd;
        }

        /// <summary>
        /// 初始化DataGriView
        /// </summary>
        public void InitCols()
        {
            // The top-left header caption is set only for zh-CN and vi. Any other culture leaves
            // it empty.
            if (lngCode == "zh-CN")
            {
                this.dgvMain.TopLeftHeaderCell.Value = "序号";             
            }
            else if (lngCode == "vi")
            {
                this.dgvMain.TopLeftHeaderCell.Value = "số sê-ri";
            }

            if (lngCode == "zh-CN")
            {
                this.dgvHistory.TopLeftHeaderCell.Value = "序号";
            }
            else if (lngCode == "vi")
            {
                this.dgvHistory.TopLeftHeaderCell.Value = "số sê-ri";
            }


            // Each column follows the same pattern: look up the localized header by key, falling
            // back to the Chinese text, then create a text column on the grid under the given
            // name.
            var headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModelName", "机种名");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModelName", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SName", "客户");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "SName", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCode", "品番");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "PrdCode", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdName", "品名");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "PrdName", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Spec", "规格");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Spec", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Color", "颜色");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Color", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Price", "产品价格");
            // The "0.####" format shows up to four decimals and drops trailing zeros. For example,
            // 12.50 shows as "12.5" and 3.14159 as "3.1416".
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Price", headerTxt).DefaultCellStyle.Format = "0.####";

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Currency", "币种");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Currency", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "MtReason", "调价原因");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "MtReason", headerTxt);



            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Profile", "型材质");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Profile", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Gate", "浇口");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Gate", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Access", "取数");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Access", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FormingMachineTons", "成型机报价吨数");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "FormingMachineTons", headerTxt).DefaultCellStyle.Format = "0.####";

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdPriceWeight", "产品报价重量");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "PrdPriceWeight", headerTxt).DefaultCellStyle.Format = "0.####";

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RunnerQuoteWeight", "流道报价重量");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "RunnerQuoteWeight", headerTxt).DefaultCellStyle.Format = "0.####";

            // The lookup key carries a "(D)" suffix that the column name does not. The key is used
            // only to find the header text.
            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FormingPriceCycle(D)", "成型报价周期(天)");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "FormingPriceCycle", headerTxt);

            // Here too, the lookup key "RecyclingRatio(%)" differs from the column name
            // "RecyclingRatio".
            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RecyclingRatio(%)", "回收比例(%)");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "RecyclingRatio", headerTxt).DefaultCellStyle.Format = "0.####";

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "MtrPrice", "原材料单价)");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "MtrPrice", headerTxt).DefaultCellStyle.Format = "0.####";

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PackagingMaterialPrice", "包材单价");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "PackagingMaterialPrice", headerTxt).DefaultCellStyle.Format = "0.####";

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModelingPrice", "成型单价");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModelingPrice", headerTxt).DefaultCellStyle.Format = "0.####";

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserID", "创建人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModifyTime", "修改时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModifyTime", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditStatus", "审核状态");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditStatus", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditTime", "审核时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditTime", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditUserID", "审核人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditUserID", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UnAuditTime", "反审时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UnAuditTime", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UnAuditUserID", "反审人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UnAuditUserID", headerTxt);


            // This reuses the "Price" lookup key from dgvMain, and only the fallback text differs.
            // The history grid shows a smaller set of columns than the main grid.
            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Price", "历史价格");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvHistory, "Price", headerTxt).DefaultCellStyle.Format = "0.####";

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Currency", "币种");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvHistory, "Currency", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "MtReason", "调价原因");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvHistory, "MtReason", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserID", "创建人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvHistory, "UserID", headerTxt);

            headerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModifyTime", "修改时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvHistory, "ModifyTime", headerTxt);
        }

        /// <summary>
        /// 绑定数据到DataGridView
        /// </summary>
        private void BindData()
        {
            // The product code is sent to the database query. The customer name is applied
            // afterwards as an in-memory filter.
            string prdCode = this.cbPrdCode.Text.Trim();
            string sName = txtSName.Text.Trim();

            IList<PrdPrice> list = null;

            try
            {
                list = new IXTADOR.WMS.Data.Mgr.PrdPriceDAL().Get(prdCode);
                // The name filter uses string.Contains, which matches an ordinal, case-sensitive
                // substring. For example, "abc" keeps "xabcx" but drops "ABC". Rows with a null
                // SName are dropped whenever a name is entered.
                if (!string.IsNullOrEmpty(sName))
                {
                    list = list.Where(p => p.SName != null && p.SName.Contains(sName)).ToList();
                }
            }
            catch (Exception ex)
            {
                string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDtaErr", "获取数据失败！");
                Program.ShowDBErrorDetailTips(ex, msg);
                // On failure, bsMain keeps its previous list, so the grid still shows the last
                // successful query.
                return;
            }

            // Even an empty result is bound, so old rows disappear from the grid before the
            // warning below is shown.
            BindingCollection<PrdPrice> ds = new BindingCollection<PrdPrice>(list);
            bsMain.Position = 0;
            bsMain.DataSource = ds;

            if (list == null || list.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoDta", "没有查询到数据！"));
                return;
            }
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            // Current is null when the list is empty. In that case the history grid is left as it
            // was.
            PrdPrice curPrdPrice = bsMain.Current as PrdPrice;
            if (curPrdPrice == null)
            {
                return;
            }

            // History is cached on the PrdPrice object itself, so returning to the same object
            // does not query again. It is fetched by both product code and PID.
            if (curPrdPrice.HistoryList == null)
            {
                try
                {
                    curPrdPrice.HistoryList = new IXTADOR.WMS.Data.Mgr.PrdPriceDAL().GetHistoryList(curPrdPrice.PrdCode,curPrdPrice.PID);
                }
                catch (Exception ex)
                {
                    string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetErr", "获取历史价格失败");
                    Program.ShowDBErrorDetailTips(ex,msg);
                    // If the history fetch fails, bsHistory keeps showing whatever it held before.
                    return;
                }
            }

            bsHistory.Position = 0;
            bsHistory.DataSource = curPrdPrice.HistoryList;
            // Columns are resized to the displayed cells each time the history source changes.
            dgvHistory.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
        #endregion

        #region 工具栏事件
        private void btnNew_Click(object sender, EventArgs e)
        {
            // The dialog opens in adding mode with no entity. The using block disposes it whether
            // or not the user confirms.
            using (FrmPrdPriceInfo frm = new FrmPrdPriceInfo(ManageType.Adding, null))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The new record from the dialog is added to bsMain. BindData then reloads the
                // list from the database using the current combo and name filters.
                this.bsMain.Add(frm.Instance);

                BindData();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            PrdPrice curPrdPrice = bsMain.Current as PrdPrice;
            if (curPrdPrice == null)
            {
                return;
            }

            // Audited prices are locked against editing. An unaudit is needed before the row can
            // be edited again.
            if (curPrdPrice.IsAudit == true)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode,lngCode,"PrdAudit","品番价格已审核，不能编辑！"));
                return;
            }

            // The current object is handed to the dialog. When the user confirms, ResetCurrentItem
            // makes the grid redraw that row from the object.
            using (FrmPrdPriceInfo frm = new FrmPrdPriceInfo(ManageType.Update, curPrdPrice))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                this.bsMain.ResetCurrentItem();
            }

            // This is reached only after OK, because cancelling returns inside the using block.
            BindData();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            PrdPrice curPrdPrice = bsMain.Current as PrdPrice;
            if (curPrdPrice == null)
            {
                return;
            }

            if(_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode,lngCode,"SureToDel","是否确认删除选中的记录？")) != DialogResult.Yes)
            {
                return;
            }

            PrdPriceDAL prdPriceDal = new IXTADOR.WMS.Data.Mgr.PrdPriceDAL();
            // If Delete returns false, the row stays in the grid. On success, only the bound list
            // is changed and no reload happens.
            if (!prdPriceDal.Delete(curPrdPrice))
            {
                return;
            }

            this.bsMain.RemoveCurrent();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void dgvMain_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Shared and template rows report index -1 and are skipped. Only real rows get a
            // number.
            if (e.Row.Index < 0)
            {
                return;
            }

            // Row headers are numbered from 1, so the row at index 0 shows "1".
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
        #endregion

        #region 审核与反审
        private void btnAudit_Click(object sender, EventArgs e)
        {
            // The action runs only if the user holds the right named "PrdAduit". Otherwise this
            // handler does nothing further.
            if (UserRightCheck.CheckRight("PrdAduit"))
            {
                PrdPrice curPrdPrice = bsMain.Current as PrdPrice;
                if (curPrdPrice == null)
                {
                    _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SlectPrd", "请先选择品番"));
                    return;
                }
                if (curPrdPrice.IsAudit)
                {
                    _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdIsAudit", "品番价格已经审核,请勿重复操作！"));
                    return;
                }

                if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureAudit", "确认审核选中的品番价格！")) != DialogResult.Yes)
                {
                    return;
                }

                // The auditor and audit flag are set on the bound object before the write, because
                // UpdateIsAudit takes the object as its argument.
                curPrdPrice.AuditUserID = Program.CurrentLoginUser.UserID;
                curPrdPrice.IsAudit = true;
                PrdPriceDAL prdPriceMainDal = new PrdPriceDAL();
                bool isSuccess = prdPriceMainDal.UpdateIsAudit(curPrdPrice);
                if (isSuccess)
                {
                    _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditOK", "审核完成！"));
                    // The list is reloaded only after a successful update, so the grid then shows
                    // the stored audit fields.
                    BindData();
                }
            }
        }

        /// <summary>
        /// Unauditing runs inside a database transaction that is obtained from CommonDAL and passed
        /// to PrdPriceDAL.UnAudit.
        /// </summary>
        private void btnUnAudit_Click(object sender, EventArgs e)
        {
            if (UserRightCheck.CheckRight("PrdAduit"))
            {
                PrdPrice curPrdPrice = bsMain.Current as PrdPrice;
                if (curPrdPrice == null)
                {
                    return;
                }

                if (curPrdPrice.IsAudit == false)
                {
                    _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdIsNoAudit", "选中的品番价格未进行审核！"));
                    return;
                }
                if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureUnAudit", "确认反审")) != DialogResult.Yes)
                {
                    return;
                }

                // The flag and the unauditing user are set on the object before the transaction
                // starts. The object therefore holds the new values even if the write later fails.
                curPrdPrice.IsAudit = false;
                curPrdPrice.UnAuditUserID = Program.CurrentLoginUser.UserID;

                try
                {
                    using (System.Data.SqlClient.SqlTransaction tran = CommonDAL.GetTranscation(CommonDAL.GetConnection()))
                    {
                        try
                        {

                            if (new IXTADOR.WMS.Data.Mgr.PrdPriceDAL().UnAudit(tran, curPrdPrice))
                            {
                                _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UnAuditIsOk", "反审成功！"));
                            }

                            // Commit runs whether UnAudit returned true or false. Only the success
                            // message depends on that result.
                            CommonDAL.CommitTransaction(tran);
                            // BindData catches its own query errors, so a failed reload here does
                            // not reach the rollback below.
                            BindData();
                        }
                        catch (Exception ex)
                        {
                            // Any exception from UnAudit or the commit rolls the transaction back
                            // before the details are shown.
                            CommonDAL.RollbackTransaction(tran);
                            Program.ShowDBErrorDetailTips(ex, ex.ToString());
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This outer handler catches failures from opening the connection or starting
                    // the transaction, which happen before there is a transaction to roll back.
                    Program.ShowDBErrorDetailTips(ex, ex.ToString());
                    return;
                }
            }
        }
        #endregion
    }
}

/*
 * Runs a material requirements calculation for one forecast month. It loads four data sets:
 * monthly forecast rows, finished product stock, material stock merged with crushed-material
 * stock, and product BOMs with their details. The first three are shown in read-only grids. The
 * calculate button walks the forecast rows in order and nets each one against product stock. Any
 * product shortfall is exploded through that product's BOM and netted against material stock, and
 * material shortfalls are collected as requirement headers and detail rows. Calculation changes
 * the loaded stock lists in place, BindData must load them first, and the OK button writes the
 * requirements in one database transaction.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using IXTADOR.WMS.Entity.Query.StockIn;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace IXTADOR.WMS.App.Mgr.FocusMgr
{
    /// <summary>
    /// 物料需求计划(MRP)
    /// </summary>
    public partial class FrmMRP : Form
    {
        /// <summary>
        /// Set from the constructor argument and exposed again through the read-only Instance
        /// property.
        /// </summary>
        public SalesFocus instance;
        public ManageType Mantype;
        public SalesFocus Instance { get { return instance; } }

        #region 页面变量定义

        /// <summary>
        /// Product stock loaded by BindData. btnCal_Click lowers Qty in place as forecasts consume
        /// it, so after a run these rows hold remaining stock until the next query reloads them.
        /// </summary>
        private IList<StockInventory> prdStkList;
        /// <summary>
        /// Material stock merged from the normal and crushed-material queries. The calculation
        /// draws down StkQty and FSMtrStkQty in place.
        /// </summary>
        private IList<MtrStockInventory> mtrStkList;
        /// <summary>
        /// Product BOMs whose DetailList is filled from a separate detail query. They are looked up
        /// by PrdCode, and the first match is used.
        /// </summary>
        private IList<PBOM> prdBomList;
        /// <summary>
        /// Requirement headers built by the calculation. The list is created once and only ever
        /// cleared, never replaced.
        /// </summary>
        private IList<MtrRequirement> mtrReqList = new List<MtrRequirement>();
        /// <summary>
        /// Flat list of every detail row across all headers. It is the same object bsMtrReq binds
        /// to, so clearing it in BindData and resetting the bindings empties the grid.
        /// </summary>
        private IList<MtrRequirementDetail> mtrReqDtList = new List<MtrRequirementDetail>();

        /// <summary>
        /// Category key for every display-text lookup on this form, paired with the current UI
        /// culture name below.
        /// </summary>
        string catCode = "FrmMRP";
        string lngCode = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;

        #endregion

        /// <summary>
        /// Order matters here. The combo is filled before BindData reads its text as the month
        /// filter. Columns are built before data binds because AutoGenerateColumns is off, so only
        /// the columns from InitCols appear.
        /// </summary>
        public FrmMRP(ManageType type, SalesFocus obj)
        {
            InitializeComponent();

            this.instance = obj;
            Mantype = type;

            //窗体属性
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }

            //字体
            Font font1 = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            // Headers use the grid font size in bold; both fonts are shared by all four grids.
            Font font2 = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            //主表
            dgvFocus.DefaultCellStyle.Font = font1;
            dgvFocus.ColumnHeadersDefaultCellStyle.Font = font2;

            dgvPrdStock.DefaultCellStyle.Font = font1;
            dgvPrdStock.ColumnHeadersDefaultCellStyle.Font = font2;

            dgvMtrStock.DefaultCellStyle.Font = font1;
            dgvMtrStock.ColumnHeadersDefaultCellStyle.Font = font2;

            dgvMtrReq.DefaultCellStyle.Font = font1;
            dgvMtrReq.ColumnHeadersDefaultCellStyle.Font = font2;

            InitComboBox();

            //初始化表格
            dgvFocus.AutoGenerateColumns = false;
            dgvFocus.DataSource = bsFocus;

            dgvPrdStock.AutoGenerateColumns = false;
            dgvPrdStock.DataSource = bsPrdStock;

            dgvMtrStock.AutoGenerateColumns = false;
            dgvMtrStock.DataSource = bsMtrStock;

            dgvMtrReq.AutoGenerateColumns = false;
            dgvMtrReq.DataSource = bsMtrReq;

            InitCols();

            BindData();
        }

        private void InitComboBox()
        {
            FocusDateBox();
        }

        /// <summary>
        /// 获取FC月数据选择列表
        /// </summary>
        private void FocusDateBox()
        {
            // GetF called with an empty string supplies the month choices. Distinct keeps each
            // FocusDate once, in the order it first appears.
            MRPDAL DAL = new MRPDAL();
            IList<SalesFocus> FClist = DAL.GetF(string.Empty);
            var list = FClist.Select(o => o.FocusDate).Distinct().ToList();

            cbFocusDate.DataSource = list;
            FClist.Insert(0, new SalesFocus() { FocusDate = string.Empty });
            cbFocusDate.DisplayMember = "FocusDate";
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData()
        {
            // The trimmed combo text is the month filter passed to GetF.
            string selectedFocusDate = cbFocusDate.Text.Trim();
            // Previous results are dropped first, so a requery never shows or saves requirements
            // computed against old stock. Resetting bsMtrReq refreshes its grid against the
            // now-empty list.
            mtrReqList.Clear();
            mtrReqDtList.Clear();
            bsMtrReq.ResetBindings(false);
            IList<SalesFocus> focusData = null;
            MRPDAL DAL = new MRPDAL();

            //获取FC月的数据
            try
            {
                focusData = DAL.GetF(selectedFocusDate);
            }
            catch (Exception ex)
            {
                string strDataFailed = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取数据失败");
                Program.ShowDBErrorDetailTips(ex, strDataFailed);
                // Returning here leaves the stock lists, BOMs and calculate button as they were
                // after the previous load.
                return;
            }
            var bsFocusData = new BindingCollection<SalesFocus>(focusData);
            bsFocus.Position = 0;
            bsFocus.DataSource = bsFocusData;
            // The forecast grid is bound before this check, so an empty result shows an empty
            // grid; stock and BOMs are then not reloaded.
            if (focusData == null || focusData.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoFCData", "没有查询到月FC数据"));
                return;
            }

            //获取品番库存的数据
            try
            {
                prdStkList = DAL.GetPrdStkList();
            }
            catch (Exception ex)
            {
                string strDataFailed = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetPrdStkListErr", "获取品番库存失败");
                Program.ShowDBErrorDetailTips(ex, strDataFailed);
                return;
            }
            var bsPrdStkList = new BindingCollection<StockInventory>(prdStkList);
            bsPrdStock.Position = 0;
            bsPrdStock.DataSource = bsPrdStkList;

            //获取物料库存的数据
            try
            {
                mtrStkList = DAL.GetMtrStkList();

                // Crushed-material stock is merged by MtrID. A matching row has its FSMtrStkQty
                // replaced by the crushed quantity, not added to it. A material with only crushed
                // stock is appended as its own row. Example: normal stock has M1 and crushed stock
                // has M1 and M2, so M1 takes the crushed quantity and M2 is added.
                IList<MtrStockInventory> fsMtrStkList = DAL.GetFSMtrStkList();
                if (fsMtrStkList != null)
                {
                    foreach (var fsMtr in fsMtrStkList)
                    {
                        var existingMtr = mtrStkList.Where(p => p.MtrID == fsMtr.MtrID).FirstOrDefault();
                        if (existingMtr != null)
                        {
                            existingMtr.FSMtrStkQty = fsMtr.FSMtrStkQty;
                        }
                        else
                        {
                            mtrStkList.Add(fsMtr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string strDataFailed = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetMtrStkListErr", "获取物料库存失败");
                Program.ShowDBErrorDetailTips(ex, strDataFailed);
                return;
            }
            var bsMtrStkList = new BindingCollection<MtrStockInventory>(mtrStkList);
            bsMtrStock.Position = 0;
            bsMtrStock.DataSource = bsMtrStkList;
            // Calculation is enabled once product and material stock have loaded, before the BOM
            // load below.
            btnCal.Enabled = true;

            //获取品番BOM的数据
            try
            {
                prdBomList = DAL.GetPrdBomList();

                //获取PBOM的明细数据
                IList<PBOMDetail> bomDetList = DAL.GetPrdBomDtList();
                // Details are attached by BID. Where(...).ToList() never returns null, so a BOM
                // with no matching details gets an empty DetailList, which the calculation reports
                // as a missing BOM. If the detail query returns null, DetailList stays as loaded.
                if (prdBomList != null && bomDetList != null)
                {
                    foreach (var pbom in prdBomList)
                    {
                        var detList = bomDetList.Where(p => p.BID == pbom.BID).ToList();
                        if (detList != null)
                        {
                            pbom.DetailList = detList;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string strDataFailed = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetPrdBomListErr", "获取品番BOM失败");
                Program.ShowDBErrorDetailTips(ex, strDataFailed);
            }
        }

        /// <summary>
        /// Reloads everything for the selected month. This also undoes stock consumed by an earlier
        /// calculation and, when the loads succeed, re-enables btnCal.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        /// <summary>
        /// 表格列头定义
        /// </summary>
        private void InitCols()
        {
            string strName;
            // Each column is keyed by the entity property it binds to; the lookup key and Chinese
            // default text produce the header.
            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "BillNo", "月FC");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvFocus, "BillNo", strName, false, true);
            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FocusDate", "月份");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvFocus, "FocusDate", strName, false, true);
            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCode", "品番");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvFocus, "PrdCode", strName, false, true);
            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FocusQty", "月FC数量");
            // The format "#,0.####" groups thousands and shows up to four decimals, so 12345.5
            // displays as 12,345.5.
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvFocus, "FocusQty", strName, false, true).DefaultCellStyle.Format = "#,0.####";

            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCode", "品番");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvPrdStock, "PrdCode", strName, false, true);
            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Qty", "库存数量");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvPrdStock, "Qty", strName, false, true).DefaultCellStyle.Format = "#,0.####";

            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "MtrCode", "物料编号");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMtrStock, "MtrCode", strName, false, true);
            // The lookup key StkQty(Kg) differs from the bound property StkQty; only the property
            // name controls binding.
            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "StkQty(Kg)", "库存重量(Kg)");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMtrStock, "StkQty", strName, false, true).DefaultCellStyle.Format = "#,0.####";
            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FSMtrStkQty(Kg)", "粉碎料重量(Kg)");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMtrStock, "FSMtrStkQty", strName, false, true).DefaultCellStyle.Format = "#,0.####";
            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "TotalStkQty(Kg)", "总重量(Kg)");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMtrStock, "TotalStkQty", strName, false, true).DefaultCellStyle.Format = "#,0.####";

            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FCBillNo", "月FC");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMtrReq, "FCBillNo", strName, false, true);
            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCode", "品番");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMtrReq, "PrdCode", strName, false, true);
            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "MtrCode", "物料编号");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMtrReq, "MtrCode", strName, false, true).DefaultCellStyle.Format = "#,0.####";
            strName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReqQty(Kg)", "欠料重量(Kg)");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMtrReq, "ReqQty", strName, false, true).DefaultCellStyle.Format = "#,0.####";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            //获取物料需求清单的明细表
            IList<MtrRequirementDetail> localDetList = bsMtrReq.List as IList<MtrRequirementDetail>;
            // Nothing is saved until a calculation has bound mtrReqDtList to bsMtrReq with at
            // least one row.
            if (localDetList == null || localDetList.Count <= 0)
            {
                _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoSave", "没有要保存的物料需求清单"));
                return;
            }

            //保存物料需求清单数据
            try
            {
                using (var conn = CommonDAL.GetConnection())
                {
                    using (var transaction = CommonDAL.GetTranscation(conn))
                    {
                        try
                        {
                            MRPDAL DAL = new MRPDAL();
                            // Headers are written before details, and each detail carries its
                            // header's ReqID. Both inserts share one transaction, so a failure in
                            // either rolls back both.
                            DAL.AddMtrReq(transaction, mtrReqList);
                            DAL.AddMtrReqDetail(transaction, mtrReqDtList);

                            //提交并执行commit操作
                            CommonDAL.CommitTransaction(transaction);

                            _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveMtrReqByMRP", "数据保存成功，生成了对应的物料需求清单"));
                        }
                        catch (Exception ex)
                        {
                            //回滚事务
                            CommonDAL.RollbackTransaction(transaction);

                            string strSaveFailed = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "数据保存失败");
                            Program.ShowDBErrorDetailTips(ex, strSaveFailed);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the inner try, such as opening the connection or starting the
                // transaction, are reported here.
                string strOpenDBFailed = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "OpenDBErr", "打开数据库连接及启用事务操作失败");
                Program.ShowDBErrorDetailTips(ex, strOpenDBFailed);
            }
        }

        /// <summary>
        /// Forecast rows are processed in grid order against shared stock. An earlier row for the
        /// same product or material consumes stock before later rows see it.
        /// </summary>
        private void btnCal_Click(object sender, EventArgs e)
        {
            //遍历FC月的数量，分别扣除相应料号的库存
            IList<SalesFocus> focuses = bsFocus.List as IList<SalesFocus>;
            foreach (var f in focuses)
            {
                decimal leftPrdQty = 0;

                //根据品番相匹配的库存进行计算
                StockInventory prdStk = prdStkList.Where(p => p.PrdCode == f.PrdCode).FirstOrDefault();
                // Product netting example: FocusQty 500 with stock 200 leaves a shortfall of 300
                // and stock 0. FocusQty 150 with stock 200 leaves no shortfall and stock 50. With
                // no stock row, or zero stock, the whole forecast becomes the shortfall.
                if (prdStk == null || prdStk.Qty == 0)
                {
                    leftPrdQty = f.FocusQty;
                }
                else if (f.FocusQty >= prdStk.Qty)
                {
                    leftPrdQty = f.FocusQty - prdStk.Qty;
                    prdStk.Qty = 0;
                }
                else
                {
                    // The result is stored as an int, so 200 minus 150.5 stores 49.
                    prdStk.Qty = (int)(prdStk.Qty - f.FocusQty);
                }

                //计算品番剩余的数量
                if (leftPrdQty > 0)
                {
                    //找出品番相匹配的BOM
                    PBOM pbom = prdBomList.Where(p => p.PrdCode == f.PrdCode).FirstOrDefault();
                    // The first BOM matching PrdCode is used. A missing BOM, or one with no detail
                    // rows, shows a warning and skips this forecast row, once per affected row.
                    if (pbom != null)
                    {
                        if (pbom.DetailList == null || pbom.DetailList.Count == 0)
                        {
                            _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdNoBOM", "存在品番没有已审核的BOM，无法进行MRP运算"));
                            continue;
                        }

                        // One header is built per short forecast row, linked back by SFID and
                        // BillNo. It is kept only if some material ends up short.
                        MtrRequirement mtrReq = new MtrRequirement();
                        mtrReq.ReqID = System.Guid.NewGuid();
                        mtrReq.SFID = f.SFID;
                        mtrReq.ReqBillNo = f.BillNo;
                        mtrReq.UserID = Program.CurrentLoginUser.UserID;

                        mtrReq.DetailList = new List<MtrRequirementDetail>();
                        foreach (var bom in pbom.DetailList)
                        {
                            decimal leftMtrQty = 0;

                            //根据物料相匹配的库存进行计算
                            MtrStockInventory mtrStk = mtrStkList.Where(p => p.MtrID == bom.MtrID).FirstOrDefault();
                            // Without usable material stock, the need is leftPrdQty times
                            // AllWeight divided by 1000; for example, 300 units with AllWeight 50
                            // gives 15.
                            if (mtrStk == null || mtrStk.TotalStkQty == 0)
                            {
                                decimal WeightRatio = bom.AllWeight / 1000;
                                leftMtrQty = leftPrdQty * WeightRatio;
                            }
                            else
                            {
                                // With stock, the need is leftPrdQty times LossWeight, netted
                                // against TotalStkQty. A need at or above the total yields the
                                // excess as shortfall and zeroes both stock parts.
                                decimal leftPrdWeight = leftPrdQty * bom.LossWeight;
                                if (leftPrdWeight >= mtrStk.TotalStkQty)
                                {
                                    leftMtrQty = leftPrdWeight - mtrStk.TotalStkQty;

                                    mtrStk.StkQty = 0;
                                    mtrStk.FSMtrStkQty = 0;
                                }
                                else
                                {
                                    // Below the total, crushed stock is drawn first and normal
                                    // stock covers the rest. For example, a need of 50 with
                                    // FSMtrStkQty 20 and StkQty 100 leaves 0 and 70.
                                    if (leftPrdWeight <= mtrStk.FSMtrStkQty)
                                    {
                                        mtrStk.FSMtrStkQty = mtrStk.FSMtrStkQty - leftPrdWeight;
                                    }
                                    else
                                    {
                                        mtrStk.StkQty = mtrStk.StkQty - (leftPrdWeight - mtrStk.FSMtrStkQty);
                                        mtrStk.FSMtrStkQty = 0;
                                    }
                                }
                            }

                            //计算物料的剩余量
                            if (leftMtrQty > 0)
                            {
                                // Each short material becomes a detail carrying the header's
                                // ReqID. It is added both to the header and to the flat list that
                                // the grid and the save use.
                                MtrRequirementDetail DetItem = new MtrRequirementDetail()
                                {
                                    DetailID = System.Guid.NewGuid(),
                                    ReqID = mtrReq.ReqID,
                                    FCBillNo = f.BillNo,
                                    PrdCode = f.PrdCode,
                                    ReqQty = leftMtrQty,

                                    MtrID = bom.MtrID,
                                    MtrCode = bom.MtrCode,
                                    MtrName = bom.MtrName,
                                };

                                mtrReq.DetailList.Add(DetItem);
                                mtrReqDtList.Add(DetItem);
                            }
                        }

                        // Headers with no short material are dropped, so a product fully covered
                        // by material stock adds nothing.
                        if (mtrReq.DetailList != null && mtrReq.DetailList.Count > 0)
                        {
                            mtrReqList.Add(mtrReq);
                        }
                    }
                    else
                    {
                        _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdNoBOM", "存在品番没有已审核的BOM，无法进行MRP运算"));
                        continue;
                    }
                }
            }

            // Stock lists were consumed and the requirement lists only grow, so a second run would
            // net against reduced stock and add duplicate rows. The button is disabled once
            // results exist, until a query reloads the stock and clears the lists.
            if (mtrReqDtList.Count > 0)
            {
                // Binding this same list object lets BindData later empty the grid just by
                // clearing it.
                bsMtrReq.DataSource = mtrReqDtList;
                btnCal.Enabled = false;
            }
        }
    }
}

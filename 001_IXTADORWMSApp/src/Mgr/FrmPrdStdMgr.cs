/*
 * Lists product-standard records (PrdStdInfo) in a read-only grid and lets the user add, edit,
 * delete, enable or disable, audit, unaudit and export them. The grid is bound to bsMain, and
 * every toolbar handler works on bsMain.Current or bsMain.List rather than on grid rows. On load
 * the grid fonts come from the program settings, InitCols builds localized columns, and BindData
 * runs the first query. BindData queries PrdStdInfoDAL by product code, filters the rows by
 * customer name in memory and replaces bsMain's data source; the query button, add and both audit
 * actions call it again. Audit and unaudit first check the "PrdAduit" right, and unaudit runs
 * inside an explicit SQL transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using System.Data.SqlClient;

using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;


namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 品番标准管理
    /// </summary>
    public partial class FrmPrdStdMgr : Form
    {
        //当前窗体的唯一识别代码，用于多语言设定
        private string catCode = "FrmPrdStdMgr";
        //当前语言
        private string lngCode = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmPrdStdMgr()
        {
            // InitializeComponent hooks up every handler used below, including Load, which builds
            // the columns and runs the first query.
            InitializeComponent();
            // The designer's resource icon is kept unless the program supplies an application-wide
            // icon.
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void FrmMaterialMgr_Load(object sender, EventArgs e)
        {
            //表格字体大小
            Font fontForGridRows = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            // Rows and headers use the form's font family at the configured grid size, and only
            // the header font is bold.
            Font fontForGridHeader = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            this.dgvMain.DefaultCellStyle.Font = fontForGridRows;
            this.dgvMain.ColumnHeadersDefaultCellStyle.Font = fontForGridHeader;
            
            // With auto-generation off, the grid shows only the columns InitCols adds, not one
            // column per PrdStdInfo property.
            dgvMain.AutoGenerateColumns = false;
            // After this, the grid shows whatever bsMain holds, so BindData only has to swap
            // bsMain's data source to refresh the view.
            this.dgvMain.DataSource = this.bsMain;

            // Columns are built once per load, before the first query; BindData is the routine the
            // other handlers run again later.
            InitCols();
            BindData();
        }

        /// <summary>
        /// 初始化列
        /// </summary>
        private void InitCols()
        {
            #region 设定列标题

            //设定左上角标题
            if (lngCode == "zh-CN")
            {
                // Only the exact culture names "zh-CN" and "vi" get a top-left caption; a culture
                // such as "en-US" or "zh-TW" leaves it unset.
                this.dgvMain.TopLeftHeaderCell.Value = "序号";
            }
            else if (lngCode == "vi")
            {
                this.dgvMain.TopLeftHeaderCell.Value = "số sê-ri";
            }

            // displayTxt is reused for every column: each header is looked up by this form's
            // catCode, the current language and the column key, and the last argument is the
            // Chinese default passed to that lookup.
            string displayTxt = string.Empty;
            //客户机种
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModelName", "机种名");
            // The same key names both the column and its header text, and the two boolean
            // arguments are the same for every column built in this method.
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "ModelName", displayTxt, false, true);
            //客户
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SName", "客户");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "SName", displayTxt, false, true);
            //品番
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCode", "品番");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "PrdCode", displayTxt, false, true);
            //品名
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdName", "品名");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "PrdName", displayTxt, false, true);
            //规格
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Spec", "规格");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "Spec", displayTxt, false, true);
            //原料名称
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "MtrName", "原料名称");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "MtrName", displayTxt, false, true);
            //颜色
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Color", "颜色");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "Color", displayTxt, false, true);
            //周转箱型号
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "BoxModel", "周转箱型号");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "BoxModel", displayTxt, false, true);
            //标准装箱数量
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "BoxStdQty", "标准装箱数量");
            // "0.####" prints up to four decimals and drops trailing zeros, so 12.50000 shows as
            // 12.5, 3 shows as 3 and 0.123456 shows as 0.1235.
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "BoxStdQty", displayTxt, false, true).DefaultCellStyle.Format = "0.####";
            //箱数/卡板
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Pallet", "箱数/卡板");
            // This column and the other unformatted ones show the value's default text.
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "Pallet", displayTxt, false, true);
            //型材质
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Profile", "型材质");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "Profile", displayTxt, false, true);
            //浇口
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Gate", "浇口");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "Gate", displayTxt, false, true);
            //取数
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Access", "取数");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "Access", displayTxt, false, true);
            //成型机报价吨数
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FormingMachineTons", "成型机报价吨数");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "FormingMachineTons", displayTxt, false, true).DefaultCellStyle.Format = "0.####";
            //产品报价重量
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdPriceWeight", "产品报价重量");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "PrdPriceWeight", displayTxt, false, true).DefaultCellStyle.Format = "0.####";
            //流道报价重量
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RunnerQuoteWeight", "流道报价重量");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "RunnerQuoteWeight", displayTxt, false, true).DefaultCellStyle.Format = "0.####";
            //成型报价周期
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FormingPriceCycle", "成型报价周期");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "FormingPriceCycle", displayTxt, false, true).DefaultCellStyle.Format = "0.####";
            //回收比例(%)
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RecyclingRatio", "回收比例(%)");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "RecyclingRatio", displayTxt, false, true).DefaultCellStyle.Format = "0.####";
            //原料单价
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "MtrPrice", "原料单价");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "MtrPrice", displayTxt, false, true).DefaultCellStyle.Format = "0.####";
            //包材单价
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PackagingMaterialPrice", "包材单价");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "PackagingMaterialPrice", displayTxt, false, true).DefaultCellStyle.Format = "0.####";
            //成型单价
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModelingPrice", "成型单价");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "ModelingPrice", displayTxt, false, true).DefaultCellStyle.Format = "0.####";
            //库存下限
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "LowStkQty", "库存下限");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "LowStkQty", displayTxt, false, true).DefaultCellStyle.Format = "0.####";
            //库存上限
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "HighStkQty", "库存上限");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "HighStkQty", displayTxt, false, true).DefaultCellStyle.Format = "0.####";
            //超期天数
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "StkExpiredDay", "超期天数");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "StkExpiredDay", displayTxt, false, true).DefaultCellStyle.Format = "0.####";
            //状态
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RecStatusStr", "状态");
            // The grid shows the text form RecStatusStr; the lock and unlock handlers change the
            // boolean RecStatus.
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "RecStatusStr", displayTxt, false, true);
            //维护人
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserID", "维护人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "UserID", displayTxt, false, true);
            //维护时间
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModifyTime", "维护时间");
            // ModifyTime has no format string, so it shows the value's default date and time text.
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "ModifyTime", displayTxt, false, true);
            //是否审核
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditStatus", "审核");
            // The grid shows AuditStatus here, while the export further down writes the IsAudit
            // property instead.
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "AuditStatus", displayTxt, false, true);
            //审核人
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditUserID", "审核人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "AuditUserID", displayTxt, false, true);
            //审核日期
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditTime", "审核时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "AuditTime", displayTxt, false, true);

            #endregion
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData()
        {
            // Both filters are trimmed, so a box holding only spaces works the same as an empty
            // one, and the product code goes to the query as an empty string.
            string prdCode = this.txtPrdCode.Text.Trim();
            string sName = this.txtSName.Text.Trim();
            PrdStdInfo selectedRow = this.bsMain.Current as PrdStdInfo;
            // If the query throws, the method returns before rebinding, so the grid keeps the rows
            // from the previous query.
            IList<PrdStdInfo> listRcvItem = new List<PrdStdInfo>();

            
            try
            {
                // Only the trimmed product code is passed to the query. The customer name is then
                // matched against the returned rows.
                listRcvItem = new PrdStdInfoDAL().Get(prdCode);
                // The customer filter is skipped when the query returns null or the name box is
                // empty.
                if (listRcvItem != null && sName.Length > 0)
                {
                    // string.Contains is an ordinal, case-sensitive substring test: "AB" matches
                    // "XABY" but not "xaby", and rows with a null SName are dropped once a name
                    // filter is given.
                    listRcvItem = listRcvItem.Where(p => p.SName != null && p.SName.Contains(sName)).ToList();
                }
            }
            catch (Exception ex)
            {
                //获取数据失败
                string innerTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetErr", "获取数据失败");
                // The error detail is shown together with the localized message; the return then
                // leaves bsMain bound to its old source.
                Program.ShowDBErrorDetailTips(ex, innerTxt);
                return;
            }

            // The result is wrapped in a new BindingCollection each time, so the grid always shows
            // a fresh list and never merges it with the earlier one.
            BindingCollection<PrdStdInfo> source = new BindingCollection<PrdStdInfo>(listRcvItem);
            // The position is reset and the source replaced, so the selection made before the
            // query is not carried over.
            this.bsMain.Position = 0;
            this.bsMain.DataSource = source;


            // The empty check comes after binding so the grid is cleared before the warning
            // appears, instead of still showing the old rows.
            if (listRcvItem == null || listRcvItem.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoData", "没有查询到数据"));
                return;
            }

           
        }

        /// <summary>
        /// 增加
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Add mode passes no record; the new record is read back from the dialog's Instance
            // after OK.
            using (FrmPrdStdInfo frmEdit = new FrmPrdStdInfo(ManageType.Add, null))
            {
                // Cancelling the dialog leaves the list as it was.
                if (frmEdit.ShowDialog() != DialogResult.OK) { return; }
                //列表中添加当前行
                this.bsMain.Add(frmEdit.Instance);
                // BindData then replaces the whole source with a new query using the current
                // filter boxes, so the list ends up showing what the database returns for those
                // filters.
                BindData();
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Edit is driven by bsMain.Current, which is why the double-click handler can call it
            // with null event arguments.
            PrdStdInfo selectedRow = this.bsMain.Current as PrdStdInfo;
            if (selectedRow == null) { return; }

            // Audited records are locked against editing; the user has to unaudit the record
            // before changing it.
            if (selectedRow.IsAudit ==true)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoEdit", "品番已审核，不可编辑!"));
                return;
            }

            // The selected object itself is passed to the dialog in Edit mode.
            using (FrmPrdStdInfo frmEdit = new FrmPrdStdInfo(ManageType.Edit, selectedRow))
            {
                if (frmEdit.ShowDialog() != DialogResult.OK) { return; }

                // No new query is made here; only the current row is redrawn from the object held
                // in bsMain.
                this.bsMain.ResetCurrentItem();
            }

         
                
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            PrdStdInfo selectedRow = this.bsMain.Current as PrdStdInfo;
            // With nothing selected the click does nothing and shows no message.
            if (selectedRow == null) { return; }

            //请确认是否删除记录?
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToDel", "是否确认删除选中的记录？")) != DialogResult.Yes)
            {
                return;
            }

            // The record is removed from the database first, and the row leaves the list only when
            // Delete returns true; a false result leaves the grid unchanged.
            if (new PrdStdInfoDAL().Delete(selectedRow))
            {
                this.bsMain.RemoveCurrent();
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The cast works only when the bound list implements IList<PrdStdInfo>; if it does
            // not, for example because nothing has been bound yet, the export quietly does
            // nothing.
            IList<PrdStdInfo> listSrc = this.bsMain.List as IList<PrdStdInfo>;
            if (listSrc == null) { return; }
            // An empty result from the last query gives a warning instead of an empty workbook.
            if (listSrc.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoDataToExport", "无任何记录可导出!"));
                return;
            }

            string saveFileName = string.Empty;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                // The dialog offers only the .xlsx type.
                dlg.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (dlg.ShowDialog() != DialogResult.OK) { return; }
                // The chosen path is kept after the dialog is disposed and is used by the export
                // call below.
                saveFileName = dlg.FileName;
            }

            // The dictionary maps property names to localized headers and sets which columns go to
            // the sheet; Add throws on a repeated key, so each property can appear only once.
            IDictionary<string, string> listCol = new Dictionary<string, string>();

            string displayTxt = string.Empty;

            //机种名
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModelName", "机种名");
            // Export headers use the same keys and defaults as the grid, so both show the same
            // localized text.
            listCol.Add("ModelName", displayTxt);
            //客户
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SName", "客户");
            listCol.Add("SName", displayTxt);
            //品番
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCode", "品番");
            listCol.Add("PrdCode", displayTxt);
            //品名
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdName", "品名");
            listCol.Add("PrdName", displayTxt);
            //箱数/卡板
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Pallet", "箱数/卡板");
            // The export order and set differ from the grid: Spec, BoxModel and BoxStdQty come
            // later, and MtrName, Color, MtrPrice and ModelingPrice are not exported.
            listCol.Add("Pallet", displayTxt);
            //型材质
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Profile", "型材质");
            listCol.Add("Profile", displayTxt);
            //浇口
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Gate", "浇口");
            listCol.Add("Gate", displayTxt);
            //取数
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Access", "取数");
            listCol.Add("Access", displayTxt);
            //成型机报价吨数
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FormingMachineTons", "成型机报价吨数");
            listCol.Add("FormingMachineTons", displayTxt);
            //产品报价重量
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdPriceWeight", "产品报价重量");
            listCol.Add("PrdPriceWeight", displayTxt);
            //流道报价重量
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RunnerQuoteWeight", "流道报价重量");
            listCol.Add("RunnerQuoteWeight", displayTxt);
            //成型报价周期
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FormingPriceCycle", "成型报价周期");
            listCol.Add("FormingPriceCycle", displayTxt);
            //回收比例
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RecyclingRatio", "回收比例");
            // The default header here has no "(%)" suffix, unlike the grid column built from the
            // same key.
            listCol.Add("RecyclingRatio", displayTxt);
            //包材单价
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PackagingMaterialPrice", "包材单价");
            listCol.Add("PackagingMaterialPrice", displayTxt);
            //标准装箱数量
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "BoxStdQty", "标准装箱数量");
            listCol.Add("BoxStdQty", displayTxt);
            //规格
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Spec", "规格");
            listCol.Add("Spec", displayTxt);
            //周转箱型号
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "BoxModel", "周转箱型号");
            listCol.Add("BoxModel", displayTxt);
            //库存下限
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "LowStkQty", "库存下限");
            listCol.Add("LowStkQty", displayTxt);
            //库存上限
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "HighStkQty", "库存上限");
            listCol.Add("HighStkQty", displayTxt);
            //超期天数
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "StkExpiredDay", "超期天数");
            listCol.Add("StkExpiredDay", displayTxt);
            //状态
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RecStatusStr", "状态");
            listCol.Add("RecStatusStr", displayTxt);
            //维护人
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserID", "维护人");
            listCol.Add("UserID", displayTxt);
            //维护时间
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModifyTime", "维护时间");
            listCol.Add("ModifyTime", displayTxt);

            //审核状态
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IsAudit", "审核状态");
            // The exported audit column is the IsAudit property under the "IsAudit" key, not the
            // AuditStatus text column shown in the grid.
            listCol.Add("IsAudit", displayTxt);
            //审核人
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditUserID", "审核人");
            listCol.Add("AuditUserID", displayTxt);
            //审核日期
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditTime", "审核时间");
            listCol.Add("AuditTime", displayTxt);

            //列表转为可导出的datatable
            DataTable dtSrc = _Collection.ListToDataTable<PrdStdInfo>(listSrc, listCol);
            // The localized list title is passed to the export together with the table.
            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdStdMgrLst", "品番标准定义列表");
            // The rows come from bsMain.List, meaning what the last query and customer filter
            // produced; columns the user reordered in the grid do not change the file.
            ExcelHelper.Export(saveFileName, dtSrc, displayTxt, false);

        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-click reuses the edit logic, which reads bsMain.Current and ignores the event
            // arguments, so passing null is enough.
            this.btnEdit_Click(sender, null);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Querying reruns BindData with whatever is currently in the two filter boxes.
            this.BindData();
        }

        /// <summary>
        /// 锁定
        /// </summary>
        private void btnLock_Click(object sender, EventArgs e)
        {
            PrdStdInfo selectedRow = this.bsMain.Current as PrdStdInfo;
            if (selectedRow == null) { return; }

            // RecStatus false is the disabled state, as the warning text says; disabling an
            // already disabled record is refused.
            if (selectedRow.RecStatus == false)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AlreadyLocked", "当前已经是停用状态"));
                return;
            }

            //确认将此品番标准停用？
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToLock", "确认将此品番标准停用？")) != DialogResult.Yes)
            {
                return;
            }

            // The flag is set before the database call so UpdateStatus receives the new value, and
            // it is put back when UpdateStatus returns false.
            selectedRow.RecStatus = false;
            try
            {
                if (new PrdStdInfoDAL().UpdateStatus(selectedRow))
                {
                    // On success only the current row is redrawn, without a new query.
                    bsMain.ResetCurrentItem();
                }
                else
                {
                    selectedRow.RecStatus = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the status update are shown as a plain error message with the
                // exception text.
                _MsgBox.ShowError(ex.Message);
            }

        }

        /// <summary>
        /// 解锁
        /// </summary>
        private void btnUnLock_Click(object sender, EventArgs e)
        {
            PrdStdInfo selectedRow = this.bsMain.Current as PrdStdInfo;
            if (selectedRow == null) { return; }

            // This mirrors the lock handler, with RecStatus true being the enabled state.
            if (selectedRow.RecStatus == true)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AlreadyUnLocked", "当前已经是启用状态"));
                return;
            }

            //"确认将此品番标准启用".
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToUnLock", "确认将此品番标准启用")) != DialogResult.Yes)
            {
                return;
            }

            // Set before the call and put back to false when UpdateStatus reports failure, the
            // same pattern as locking.
            selectedRow.RecStatus = true;
            try
            {
                if (new PrdStdInfoDAL().UpdateStatus(selectedRow))
                {
                    bsMain.ResetCurrentItem();
                }
                else
                {
                    selectedRow.RecStatus = false;
                }
            }
            catch (Exception ex)
            {
                _MsgBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// 审核
        /// </summary>
        private void btnAudit_Click(object sender, EventArgs e)
        {
            // The right code checked here is the same string stored in the Tag of both audit
            // buttons.
            if (!UserRightCheck.CheckRight("PrdAduit")) { return; }

            PrdStdInfo selectedRowMst = this.bsMain.Current as PrdStdInfo;

            if (selectedRowMst == null)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectPrdCode", "请先选择品番"));
                return;
            }
            // Auditing an already audited record is refused with a warning rather than written
            // again.
            if (selectedRowMst.IsAudit == true)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AlreadyAudit", "品番已经审核,请勿重复操作！"));
                return;
            }

            //"确认审核选中的品番"
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureAudit", "确认审核选中的品番")) != DialogResult.Yes)
            {
                return;
            }

            // The current login user is recorded as auditor, and the flag is set on the in-memory
            // object before UpdateIsAudit is called.
            selectedRowMst.AuditUserID = Program.CurrentLoginUser.UserID;
            selectedRowMst.IsAudit = true;
            // After a successful update the list is queried again so every row shows what the
            // database now holds.
            if (new PrdStdInfoDAL().UpdateIsAudit(selectedRowMst))
            {
                //#搜索
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditOk", "审核完成"));
                this.BindData();
            }
        }

        /// <summary>
        /// 反审核
        /// </summary>
        private void btnUnAudit_Click(object sender, EventArgs e)
        {
            // Unaudit needs the same right as audit.
            if (!UserRightCheck.CheckRight("PrdAduit")) { return; }

            PrdStdInfo selectedRowMst = this.bsMain.Current as PrdStdInfo;
            if (selectedRowMst == null) { return; }

            // Only audited records can be unaudited.
            if (selectedRowMst.IsAudit == false)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCodeIsNoAudit", "选中的品番未进行审核！"));
                return;
            }

            //"确认反审核选中的品番审核"
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureUnAudit", "确认反审选中的品番？")) != DialogResult.Yes)
            {
                return;
            }
            selectedRowMst.IsAudit = false;
            // UnAuditUserID is written to the record but is not shown as a grid or export column.
            selectedRowMst.UnAuditUserID = Program.CurrentLoginUser.UserID;
            
            try
            {
                // The transaction is opened on a connection obtained here, and UnAudit runs inside
                // it.
                using (SqlTransaction trans = CommonDAL.GetTranscation(CommonDAL.GetConnection()))
                {
                    try
                    {

                        // The success message appears only when UnAudit returns true, but the
                        // commit below runs either way.
                        if (new PrdStdInfoDAL().UnAudit(trans, selectedRowMst))
                        {
                            _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UnAuditIsOk", "反审成功！"));
                        }

                        // The commit comes before BindData so the new query already sees the
                        // change.
                        CommonDAL.CommitTransaction(trans);

                        this.BindData();
                    }
                    catch (Exception ex)
                    {
                        // Any exception inside the transaction block rolls back and shows the full
                        // exception text.
                        CommonDAL.RollbackTransaction(trans);
                        Program.ShowDBErrorDetailTips(ex, ex.ToString());
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer handler catches failures that happen before the inner try, such as
                // getting the connection or starting the transaction.
                Program.ShowDBErrorDetailTips(ex, ex.ToString());
            }
        }

        private void dgvMain_RowStateChanged_1(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Shared rows report index -1, so they get no number.
            if (e.Row.Index < 0) { return; }
            // Each row header shows its one-based position: the row at index 0 shows "1", and the
            // row at index 4 shows "5".
            e.Row.HeaderCell.Value = string.Format("{0}", (e.Row.Index + 1).ToString());
        }
       
    }
}

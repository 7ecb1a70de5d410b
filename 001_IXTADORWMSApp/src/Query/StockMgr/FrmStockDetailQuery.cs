/*
 * Lists box stock details in a read-only grid, filtered by product code and, when the checkbox is
 * ticked, by a time range. Load sets the start one day back, prepares the grid for
 * StockQueryDetailWrapper rows, builds eleven columns and queries. The query button rebinds with
 * the current filters, and export sends the bound rows and grid to _QueryForm. catCode and lngCode
 * key every localized text.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Query.StockIn;
using IXTADOR.WMS.Entity.Query.StockOut;

namespace IXTADOR.WMS.App.Query.StockMgr
{
    /// <summary>
    /// 库存明细查询（在库箱）；勾选时按入库确认时间过滤
    /// </summary>
    public partial class FrmStockDetailQuery : Form
    {
        string catCode = "FrmStockDetailQuery";
        /// <summary>
        /// Fixed when the form is created, taken from the current UI culture name.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmStockDetailQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        /// <summary>
        /// The start date is set even though the time filter is off by default; it then waits ready
        /// for when the box is ticked.
        /// </summary>
        private void FrmStockDetailQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<StockQueryDetailWrapper>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            // Eleven property and heading pairs; ConfirmTime is the column the checkbox filter
            // refers to, and ModifyTime carries the stock-in time heading.
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "BillNo", "入库单号",
                "PrdCode", "品番",
                "Stock", "仓库",
                "BoxNo", "箱号",
                "Qty", "数量",
                "CurrentStockPos", "库位",
                "PosChangedTime", "库位变更时间",
                "ConfirmUserID", "确认人",
                "ConfirmTime", "确认时间",
                "UserID", "入库人",
                "ModifyTime", "入库时间");
        }

        private void BindData()
        {
            // The checkbox state and both dates are always passed, even when unticked; the lambda
            // reads them and the product code each time it runs.
            _QueryForm.Bind(bsMain, () => new StockQueryDAL().GetStkDetail(chkUseTime.Checked, dtFrom.Value, dtTo.Value, txtPrdCode.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取库存明细失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Exports with the same wrapper type the grid was set up for, under a localized title.
            _QueryForm.Export<StockQueryDetailWrapper>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "库存明细查询"));
        }
    }
}

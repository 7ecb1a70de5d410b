/*
 * Totals the stock-in quantity per product code over a time window, optionally filtered by product
 * code and user, and exports the totals. It follows the same load order as the other stock-in
 * queries: set the window one day back, prepare the grid, build the columns, fetch. The query
 * button repeats only the fetch.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Query.StockIn;
using IXTADOR.WMS.Entity.Query.StockIn;

namespace IXTADOR.WMS.App.Query.StockIn
{
    /// <summary>
    /// 入库汇总查询（按品番）
    /// </summary>
    public partial class FrmStockInSummaryQuery : Form
    {
        string catCode = "FrmStockInSummaryQuery";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmStockInSummaryQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmStockInSummaryQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            // Summary rows reuse the per-box wrapper type, of which only PrdCode and TotalQty are
            // given columns below; export uses the same type.
            _QueryForm.InitGrid<StockInRecDetailQueryWrapper>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "PrdCode", "品番",
                "TotalQty", "入库数量");
        }

        private void BindData()
        {
            // There is no bill-number filter here, because GetSummary takes only the window, the
            // product code and the user.
            _QueryForm.Bind(bsMain, () => new StockInRecDetailQueryDAL().GetSummary(dtFrom.Value, dtTo.Value, txtPrdCode.Text.Trim(), txtUserID.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取入库汇总失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<StockInRecDetailQueryWrapper>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "入库汇总查询"));
        }
    }
}

/*
 * Lists outbound quantities summed per product code for a time window, optionally filtered by
 * product code and customer, and exports them to .xlsx. Load sets the start time to one day before
 * now, prepares the grid, adds the two columns and runs the first query. Later queries come from
 * the query button and use the current filter values.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity.Query.StockOut;

namespace IXTADOR.WMS.App.Query.StockOut
{
    /// <summary>
    /// 出库汇总查询（按品番）
    /// </summary>
    public partial class FrmStockOutSummaryQuery : Form
    {
        /// <summary>
        /// Catalog key for this form's texts, separate from the detail form so that each form has
        /// its own translations.
        /// </summary>
        string catCode = "FrmStockOutSummaryQuery";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmStockOutSummaryQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmStockOutSummaryQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<StockOutDetailQueryWrapper>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "PrdCode", "品番",
                "Qty", "出库数量");
        }

        private void BindData()
        {
            // Only the product code and customer filters are passed, trimmed; the lambda runs
            // inside Bind, so a failed query keeps the previous rows on screen.
            _QueryForm.Bind(bsMain, () => new StockOutDetailQueryDAL().GetStkOutSummaryList(dtFrom.Value, dtTo.Value, txtPrdCode.Text.Trim(), txtCustomer.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取出库汇总失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Export takes its columns from the grid, so only product code and quantity go into
            // the file.
            _QueryForm.Export<StockOutDetailQueryWrapper>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "出库汇总查询"));
        }
    }
}

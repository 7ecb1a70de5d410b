/*
 * Lists product codes whose stock is outside the safety range, in a read-only grid with no user
 * filter. Loading sets up the grid for StockOutOfSafeRangeQueryWrapper rows, builds four columns
 * and fetches once. The query button refetches, and export uses the same grid and binding source.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Query.StockIn;
using IXTADOR.WMS.Entity.Query.StockOut;

namespace IXTADOR.WMS.App.Query.StockOut
{
    /// <summary>
    /// 库存低于下限或高于上限的品番
    /// </summary>
    public partial class FrmStockOutOfSafeRangeQuery : Form
    {
        string catCode = "FrmStockOutOfSafeRangeQuery";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        /// <summary>
        /// InitializeComponent must run first so the controls and the Load handler exist. The icon
        /// is replaced only when Program.AppIcon is not null.
        /// </summary>
        public FrmStockOutOfSafeRangeQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmStockOutOfSafeRangeQuery_Load(object sender, EventArgs e)
        {
            _QueryForm.InitGrid<StockOutOfSafeRangeQueryWrapper>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            // Key and header pairs: stock total next to the lower and upper safety limits.
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "PrdCode", "品番",
                "TotalQty", "库存数量",
                "LowStkQty", "安全库存下限",
                "HighStkQty", "安全库存上限");
        }

        private void BindData()
        {
            // The error text comes from the GetDataErr key for this form and language, with a
            // Chinese text also passed.
            _QueryForm.Bind(bsMain, () => new StockOutOfSafeRangeQueryDAL().Get(),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取安全库存数据失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<StockOutOfSafeRangeQueryWrapper>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "超出安全库存查询"));
        }
    }
}

/*
 * Shows boxes in stock per model, filtered only by model text, with no time range. Load prepares
 * the grid for BoxStockQueryWrapper rows, adds a model column and a stock-count column, then
 * queries. The query button rebinds, and export passes the bound rows and grid to _QueryForm under
 * a localized title.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Query.BoxMgr;
using IXTADOR.WMS.Entity.Query.BoxMgr;

namespace IXTADOR.WMS.App.Query.StockMgr
{
    /// <summary>
    /// 周转箱库存：入库箱数减出库箱数（按型号）
    /// </summary>
    public partial class FrmBoxStockQuery : Form
    {
        string catCode = "FrmBoxStockQuery";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmBoxStockQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        /// <summary>
        /// Unlike the record forms, no date is set here because the stock query takes no time
        /// filter.
        /// </summary>
        private void FrmBoxStockQuery_Load(object sender, EventArgs e)
        {
            _QueryForm.InitGrid<BoxStockQueryWrapper>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            // Two column pairs: the model, and StkQty headed as stock box count.
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "Model", "型号",
                "StkQty", "库存箱数");
        }

        private void BindData()
        {
            // A blank model box sends an empty string after Trim, and the filter is read each time
            // the lambda runs.
            _QueryForm.Bind(bsMain, () => new BoxStockQueryDAL().Get(txtModel.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取周转箱库存失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Recomputes the list with the model text as it is now.
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Uses the same wrapper type as the grid setup.
            _QueryForm.Export<BoxStockQueryWrapper>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "周转箱库存"));
        }
    }
}

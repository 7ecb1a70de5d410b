/*
 * Lists stock per product code in a read-only grid, filtered by the product code box. Loading
 * prepares the grid for StockQueryWrapper rows, builds the headers and fetches data once. The
 * query button fetches again, and export passes the bound rows and grid to _QueryForm.Export.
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
    /// 库存查询（按品番、仓库汇总）
    /// </summary>
    public partial class FrmStockQuery : Form
    {
        string catCode = "FrmStockQuery";
        /// <summary>
        /// Read once when the form is constructed, so a later change to the thread's UI culture
        /// does not change this form's texts.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmStockQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmStockQuery_Load(object sender, EventArgs e)
        {
            _QueryForm.InitGrid<StockQueryWrapper>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "PrdCode", "品番",
                "Stock", "仓库",
                "TotalQty", "库存数量",
                "LowStkQty", "安全库存下限",
                "HighStkQty", "安全库存上限");
        }

        private void BindData()
        {
            // The lambda defers the DAL call to _QueryForm.Bind, and the box is read and trimmed
            // at that moment, so " ABC " is queried as "ABC".
            _QueryForm.Bind(bsMain, () => new StockQueryDAL().Get(txtPrdCode.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取库存失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<StockQueryWrapper>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "库存查询"));
        }
    }
}

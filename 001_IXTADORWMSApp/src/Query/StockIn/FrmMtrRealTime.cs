/*
 * Real-time material stock screen with a single grid. Load prepares the grid, builds the columns
 * and runs a first query. The query and export buttons reuse the same bind and export helpers.
 * Which data call fills bsMain depends on the two text boxes.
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
    /// 物料实时库存；填品番时查该品番 BOM 物料的库存
    /// </summary>
    public partial class FrmMtrRealTime : Form
    {
        string catCode = "FrmMtrRealTime";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMtrRealTime()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmMtrRealTime_Load(object sender, EventArgs e)
        {
            _QueryForm.InitGrid<MtrRealTimeStock>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "MtrCode", "物料编码",
                "MtrName", "物料名称",
                "MtrSpec", "规格",
                "StkQty", "库存数量",
                "UserID", "操作人",
                "UpdateTime", "更新时间");
        }

        private void BindData()
        {
            // The product code takes priority. If its trimmed text is non-empty, GetQtyByPrdCode
            // runs and the material code box is ignored; otherwise Get receives the trimmed
            // material code, which may be empty. For example, a product box holding only spaces
            // trims to length 0, so the material-code query runs.
            _QueryForm.Bind(bsMain, () => txtPrdCode.Text.Trim().Length > 0 ? new MtrStockInRecDAL().GetQtyByPrdCode(txtPrdCode.Text.Trim()) : new MtrStockInRecDAL().Get(txtMtrCode.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取物料库存失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Exports what bsMain holds, which comes from the last query, not from any text typed
            // into the boxes since then.
            _QueryForm.Export<MtrRealTimeStock>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "物料实时库存"));
        }
    }
}

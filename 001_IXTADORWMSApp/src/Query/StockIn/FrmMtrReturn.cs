/*
 * Shows material return records for a date range and an optional return number in a master grid,
 * with the selected record's detail lines in a second grid, and exports the master list. Load
 * prepares both grids, builds localised columns, then queries. Each query ends by refreshing the
 * detail from the current master row, and every change of current row in the master binding source
 * rebinds the detail the same way.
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
    /// 物料退库查询（含明细）
    /// </summary>
    public partial class FrmMtrReturn : Form
    {
        /// <summary>
        /// Category key for multi-language lookups of column headers and messages; the string
        /// paired with each key is the default text.
        /// </summary>
        string catCode = "FrmMtrReturn";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMtrReturn()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmMtrReturn_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<MtrReturn>(dgvMain, bsMain, lngCode);
            _QueryForm.InitGrid<MtrReturnDetail>(dgvDetail, bsDetail, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "ReturnNo", "退库单号",
                "ReturnReson", "退库原因",
                "UserID", "退库人",
                "ModifyTime", "退库时间");
            _QueryForm.BuildCols(dgvDetail, catCode, lngCode,
                "SN", "物料标签",
                "MtrCode", "物料编码",
                "MtrName", "物料名称",
                "MtrSpec", "规格",
                "Qty", "数量");
        }

        private void BindData()
        {
            // A return number made only of spaces trims to empty; what an empty filter matches is
            // decided by GetReturn.
            _QueryForm.Bind(bsMain, () => new MtrStockInRecDAL().GetReturn(dtFrom.Value, dtTo.Value, txtReturnNo.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取退库单失败"));
            // Called directly so the detail grid is rebound after every query, not only when the
            // binding source raises CurrentChanged.
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            MtrReturn cur = bsMain.Current as MtrReturn;
            // When there is no current master row, such as after an empty result, an empty list is
            // bound so details from the previous query are cleared; otherwise details are fetched
            // by the row's RecID with an empty first argument.
            _QueryForm.Bind(bsDetail, () => cur == null ? new List<MtrReturnDetail>() : new MtrStockInRecDAL().GetReturnDetail(string.Empty, cur.RecID),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDetailErr", "获取退库明细失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<MtrReturn>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "物料退库查询"));
        }
    }
}

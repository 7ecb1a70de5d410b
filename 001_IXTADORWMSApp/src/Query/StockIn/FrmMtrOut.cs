/*
 * Outbound-material query screen with a master-detail layout. On load it sets the start picker to
 * one day back, prepares both grids and their binding sources, and runs a first query. Each query
 * fills bsMain from GetOut over the picked time range. Whenever the current master row changes,
 * bsDetail is refilled with that row's detail lines, or with an empty list when there is no
 * current row. Export writes the master list shown in dgvMain.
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
    /// 物料出库查询（含明细）
    /// </summary>
    public partial class FrmMtrOut : Form
    {
        /// <summary>
        /// Category key shared by the column header, error text and export title lookups.
        /// </summary>
        string catCode = "FrmMtrOut";
        /// <summary>
        /// UI culture name, such as zh-CN, read once when the form is built.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMtrOut()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmMtrOut_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            // Grids are set up before columns are built and before any data is bound. dtTo keeps
            // the picker's default of the current time, so the first query covers the last day.
            _QueryForm.InitGrid<MtrOut>(dgvMain, bsMain, lngCode);
            _QueryForm.InitGrid<MtrOutDetail>(dgvDetail, bsDetail, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "MSNo", "出库单号",
                "NewLineStock", "线边仓",
                "UserID", "出库人",
                "ModifyTime", "出库时间",
                "ConfirmStatus", "确认状态",
                "ConfirmUserID", "确认人",
                "ConfirmTime", "确认时间");
            _QueryForm.BuildCols(dgvDetail, catCode, lngCode,
                "SN", "物料标签",
                "MtrCode", "物料编码",
                "MtrName", "物料名称",
                "MtrSpec", "规格",
                "Qty", "数量");
        }

        private void BindData()
        {
            // The lambda reads both pickers only when Bind runs it, so the range is the one shown
            // at click time.
            _QueryForm.Bind(bsMain, () => new MtrStockInRecDAL().GetOut(dtFrom.Value, dtTo.Value),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取出库单失败"));
            // Called directly so the detail grid follows the freshly bound master list. When the
            // result is empty, Current is null and the detail grid gets an empty list.
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            MtrOut cur = bsMain.Current as MtrOut;
            // The first GetOutDetail argument is always an empty string, so only the row's MSOID
            // picks the lines.
            _QueryForm.Bind(bsDetail, () => cur == null ? new List<MtrOutDetail>() : new MtrStockInRecDAL().GetOutDetail(string.Empty, cur.MSOID),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDetailErr", "获取出库明细失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<MtrOut>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "物料出库查询"));
        }
    }
}

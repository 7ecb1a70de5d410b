/*
 * Lists stock-in records in a master grid and the boxes of the selected record in a detail grid,
 * with time, bill, product and user filters and export of the master grid. Load sets the window
 * one day back, prepares both grids, builds their columns and fetches the records. The detail grid
 * follows bsMain through the CurrentChanged handler wired in the designer part, and it is emptied
 * when no record is current.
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
    /// 入库记录查询（含箱明细）
    /// </summary>
    public partial class FrmStockInRecQuery : Form
    {
        /// <summary>
        /// Category key passed with lngCode to every caption, column and message text lookup on
        /// this form.
        /// </summary>
        string catCode = "FrmStockInRecQuery";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmStockInRecQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmStockInRecQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<StockInRec>(dgvMain, bsMain, lngCode);
            _QueryForm.InitGrid<StockInRecBoxDetail>(dgvDetail, bsDetail, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "BillNo", "入库单号",
                "PrdCode", "品番",
                "Stock", "仓库",
                "BoxCount", "箱数",
                "TotalQty", "总数量",
                "UserID", "入库人",
                "ModifyTime", "入库时间",
                "ConfirmStatusStr", "确认状态",
                "ConfirmUserID", "确认人",
                "ConfirmTime", "确认时间",
                "FQCStatusStr", "FQC状态",
                "FQCUserID", "FQC检验人",
                "RecStatusStr", "单据状态");
            _QueryForm.BuildCols(dgvDetail, catCode, lngCode,
                "BoxNo", "箱号",
                "ScanIdx", "扫描序号",
                "Qty", "数量",
                "CurrentStockPos", "库位",
                "PosChangedTime", "库位变更时间");
        }

        private void BindData()
        {
            _QueryForm.Bind(bsMain, () => new StockInRecDAL().Get(dtFrom.Value, dtTo.Value, txtBillNo.Text.Trim(), txtPrdCode.Text.Trim(), txtUserID.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取入库记录失败"));
            // Reloads the box grid right after the record list is rebound, so the boxes match the
            // new current record even when no CurrentChanged is raised.
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            // Current is null when the list is empty, and the as-cast gives null for any item that
            // is not a StockInRec. In both cases an empty list is bound instead of calling
            // GetDetail, which clears boxes left over from an earlier record.
            StockInRec cur = bsMain.Current as StockInRec;
            // Boxes are fetched by the record's RecID, captured before the lambda runs.
            _QueryForm.Bind(bsDetail, () => cur == null ? new List<StockInRecBoxDetail>() : new StockInRecDAL().GetDetail(cur.RecID),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDetailErr", "获取箱明细失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Only the record grid is exported; box details are not part of the file.
            _QueryForm.Export<StockInRec>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "入库记录查询"));
        }
    }
}

/*
 * Lists material stock-in records between the two picker times, optionally filtered by bill
 * number, with the selected record's detail lines (location, shelving user and time) below. Load
 * sets the start one day back, prepares both grids and their localised columns, then queries. Each
 * query ends by rebinding the detail grid, and each change of current row in the master binding
 * source does the same with that row's RecID. Export writes only the master list, not the details.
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
    /// 物料入库记录查询（含明细）
    /// </summary>
    public partial class FrmMtrStockInRecQuery : Form
    {
        string catCode = "FrmMtrStockInRecQuery";
        /// <summary>
        /// Culture name read once when the form is created; later culture changes on the thread do
        /// not affect this form's texts.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMtrStockInRecQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmMtrStockInRecQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<MtrStockInRec>(dgvMain, bsMain, lngCode);
            _QueryForm.InitGrid<MtrStockInRecDetail>(dgvDetail, bsDetail, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "BillNo", "入库单号",
                "StockCode", "仓库",
                "UserID", "入库人",
                "ModifyTime", "入库时间",
                "ConfirmStatus", "确认状态",
                "ConfirmUserID", "确认人",
                "ConfirmTime", "确认时间");
            _QueryForm.BuildCols(dgvDetail, catCode, lngCode,
                "SN", "物料标签",
                "MtrCode", "物料编码",
                "MtrName", "物料名称",
                "MtrSpec", "规格",
                "StkPos", "库位",
                "StkPosUserID", "上架人",
                "StkPosTime", "上架时间");
        }

        private void BindData()
        {
            // A bill number of only spaces trims to empty; what an empty filter matches is decided
            // by GetRec.
            _QueryForm.Bind(bsMain, () => new MtrStockInRecDAL().GetRec(dtFrom.Value, dtTo.Value, txtBillNo.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取物料入库记录失败"));
            // Invoked directly so the detail grid always follows the newly loaded master list,
            // even when no CurrentChanged event is raised.
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            MtrStockInRec cur = bsMain.Current as MtrStockInRec;
            // cur is read before the delegate is built, so the details match the row that was
            // current when this ran; a null cur binds an empty list instead of querying.
            _QueryForm.Bind(bsDetail, () => cur == null ? new List<MtrStockInRecDetail>() : new MtrStockInRecDAL().GetRecDetail(cur.RecID),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDetailErr", "获取入库明细失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<MtrStockInRec>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "物料入库记录"));
        }
    }
}

/*
 * Read-only query of stock operation logs filtered by time range, product code, user and bill
 * number, with export of the result. Load sets the start time to one day ago, sets up the grid and
 * columns, and runs the first query. The query button re-runs that same query.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Query.StockIn;
using IXTADOR.WMS.Entity.Query;

namespace IXTADOR.WMS.App.Query.StockIn
{
    /// <summary>
    /// 库存操作日志查询
    /// </summary>
    public partial class FrmStkProcessLogQuery : Form
    {
        string catCode = "FrmStkProcessLogQuery";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmStkProcessLogQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        /// <summary>
        /// The grid must be initialised before columns are built and data is bound; dtTo keeps the
        /// picker's default value.
        /// </summary>
        private void FrmStkProcessLogQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<StkOpLog>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "BillNo", "单号",
                "PrdCode", "品番",
                "BoxNo", "箱号",
                "Qty", "数量",
                "OpTypeStr", "操作类型",
                "UserID", "操作人",
                "BizTime", "操作时间");
        }

        private void BindData()
        {
            // Text filters are trimmed, so input made only of spaces becomes an empty string
            // before it reaches the DAL.
            _QueryForm.Bind(bsMain, () => new StkOpLogQueryDAL().Get(dtFrom.Value, dtTo.Value, txtPrdCode.Text.Trim(), txtUserID.Text.Trim(), txtBillNo.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取操作日志失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Exports what bsMain currently holds, using dgvMain's columns, so it reflects the
            // last query rather than any unsaved filter changes.
            _QueryForm.Export<StkOpLog>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "库存操作日志"));
        }
    }
}

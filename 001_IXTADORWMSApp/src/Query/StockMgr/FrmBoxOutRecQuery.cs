/*
 * Lists turnover-box stock-out records for a time range, model and operator in a read-only grid,
 * and exports them. Load sets the start time one day back, sets up the grid for BoxOutRec rows,
 * adds five columns and queries once. Query and export buttons reuse the same binding source.
 * catCode and lngCode key every localized text.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Query.BoxMgr;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Query.StockMgr
{
    /// <summary>
    /// 周转箱出库记录查询
    /// </summary>
    public partial class FrmBoxOutRecQuery : Form
    {
        string catCode = "FrmBoxOutRecQuery";
        /// <summary>
        /// Captured from the constructing thread's UI culture when the form is created, and never
        /// refreshed afterwards.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmBoxOutRecQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        /// <summary>
        /// Grid setup comes first, then the columns, then the first query, so the columns already
        /// exist when rows are bound.
        /// </summary>
        private void FrmBoxOutRecQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<BoxOutRec>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "Model", "型号",
                "BoxNo", "箱号",
                "BoxCount", "箱数",
                "UserID", "操作人",
                "BizTime", "出库时间");
        }

        private void BindData()
        {
            // Control values are read inside the lambda, not when it is built, so each call uses
            // the filters shown at that moment.
            _QueryForm.Bind(bsMain, () => new BoxOutRecDAL().Get(dtFrom.Value, dtTo.Value, txtModel.Text.Trim(), txtUserID.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取周转箱出库记录失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // This handler runs no query of its own; it passes the current rows and grid with the
            // export title.
            _QueryForm.Export<BoxOutRec>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "周转箱出库记录"));
        }
    }
}

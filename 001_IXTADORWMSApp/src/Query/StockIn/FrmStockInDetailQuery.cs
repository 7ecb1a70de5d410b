/*
 * Shows one row per box of stock-in records within a time window, optionally filtered by bill
 * number, product code and user, and can export the grid. On load, the window start is set one day
 * back and dtTo keeps the picker's initial value. The load then prepares the grid for
 * StockInRecDetailQueryWrapper rows, builds the columns and fetches the data; the query button
 * repeats only the fetch.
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
    /// 入库明细查询（每箱一行）
    /// </summary>
    public partial class FrmStockInDetailQuery : Form
    {
        /// <summary>
        /// Category key passed with lngCode to every caption, column and message text lookup on
        /// this form.
        /// </summary>
        string catCode = "FrmStockInDetailQuery";
        /// <summary>
        /// UI culture name read once when the form is created, e.g. zh-CN, so a later culture
        /// change on the thread is not picked up.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmStockInDetailQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmStockInDetailQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<StockInRecDetailQueryWrapper>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            // Arguments after lngCode come in pairs of property name and Chinese caption.
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "BillNo", "入库单号",
                "PrdCode", "品番",
                "TotalQty", "总数量",
                "BoxNo", "箱号",
                "Qty", "箱数量",
                "CurrentStockPos", "库位",
                "PosChangedTime", "库位变更时间",
                "UserName", "入库人",
                "ModifyTime", "入库时间",
                "ConfirmStatusStr", "确认状态",
                "ConfirmUserID", "确认人",
                "ConfirmTime", "确认时间");
        }

        private void BindData()
        {
            // The lambda reads the pickers and trims the text boxes when it is invoked, so "  A01
            // " is sent as "A01" and edits take effect on the next query.
            _QueryForm.Bind(bsMain, () => new StockInRecDetailQueryDAL().Get(dtFrom.Value, dtTo.Value, txtBillNo.Text.Trim(), txtPrdCode.Text.Trim(), txtUserID.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取入库明细失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<StockInRecDetailQueryWrapper>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "入库明细查询"));
        }
    }
}

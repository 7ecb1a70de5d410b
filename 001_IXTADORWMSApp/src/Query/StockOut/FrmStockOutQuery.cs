/*
 * Lists outbound stock details, one row per box, for a time window and optional text filters, and
 * exports the listed rows to an .xlsx file. On load the form sets the start time, prepares the
 * grid, builds its columns and runs the first query, in that order. InitGrid has to run before
 * InitCols because BuildCol only hooks its rebind handler when the grid already uses the
 * BindingSource. The query button reruns the same lookup, and export writes whatever the
 * BindingSource holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity.Query.StockOut;

namespace IXTADOR.WMS.App.Query.StockOut
{
    /// <summary>
    /// 出库明细查询（每箱一行）
    /// </summary>
    public partial class FrmStockOutQuery : Form
    {
        /// <summary>
        /// Catalog key under which this form's header and message texts are looked up in the
        /// language list.
        /// </summary>
        string catCode = "FrmStockOutQuery";
        /// <summary>
        /// Culture name read once when the form is created, such as "zh-CN" or "vi"; it chooses the
        /// language of headers and messages.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmStockOutQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmStockOutQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<StockOutDetailQueryWrapper>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            // Arguments come in pairs of property name and default header; a header shows the
            // default text unless the language list has an entry for lngCode.
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "StkOutBillNo", "出库单号",
                "Customer", "客户",
                "PrdCode", "品番",
                "Qty", "数量",
                "BoxNo", "箱号",
                "StkOutConfirmUserID", "出库确认人",
                "StkOutTime", "出库时间");
        }

        private void BindData()
        {
            // The lambda reads the controls only when Bind calls it, so each click uses the
            // current filter values, trimmed; a blank box passes an empty string.
            _QueryForm.Bind(bsMain, () => new StockOutDetailQueryDAL().GetStkOutDetailList(dtFrom.Value, dtTo.Value, txtStkOutBillNo.Text.Trim(), txtPrdCode.Text.Trim(), txtUserID.Text.Trim(), txtCustomer.Text.Trim(), txtBillNo.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取出库明细失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<StockOutDetailQueryWrapper>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "出库明细查询"));
        }
    }
}

/*
 * Lists turnover-box stock-in records filtered by a time range, model and operator, and exports
 * them. On load it moves the start time back one day, prepares the grid for BoxInRec rows through
 * _QueryForm, builds five columns and runs the first query. The query button reruns that query,
 * and the export button hands the binding source and grid to _QueryForm with a localized title.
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
    /// 周转箱入库记录查询
    /// </summary>
    public partial class FrmBoxInRecQuery : Form
    {
        /// <summary>
        /// Category key passed to every column, error-text and export-title lookup in this form.
        /// </summary>
        string catCode = "FrmBoxInRecQuery";
        /// <summary>
        /// Read once when the form is constructed (for example "zh-CN"), so a culture change made
        /// later does not reach this form.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmBoxInRecQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        /// <summary>
        /// dtTo keeps the value its picker got when created, so the first query spans about a day:
        /// opened at 09:00, it covers yesterday 09:00 to today 09:00.
        /// </summary>
        private void FrmBoxInRecQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<BoxInRec>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            // After lngCode the arguments pair a BoxInRec property name with its Chinese heading,
            // which gives five columns.
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "Model", "型号",
                "BoxNo", "箱号",
                "BoxCount", "箱数",
                "UserID", "操作人",
                "BizTime", "入库时间");
        }

        private void BindData()
        {
            // The lambda reads the pickers and boxes each time it runs, so edited filters take
            // effect; Trim drops stray spaces, and a blank box passes an empty string.
            _QueryForm.Bind(bsMain, () => new BoxInRecDAL().Get(dtFrom.Value, dtTo.Value, txtModel.Text.Trim(), txtUserID.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取周转箱入库记录失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<BoxInRec>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "周转箱入库记录"));
        }
    }
}

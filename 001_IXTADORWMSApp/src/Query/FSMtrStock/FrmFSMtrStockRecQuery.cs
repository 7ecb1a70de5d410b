/*
 * Read-only query screen for FS material stock movement records. On load it sets the start picker
 * one day back, sets up the grid for FSMtrStockRecQuery rows with localized captions, and fills
 * it. The Query button re-reads using the date range and the trimmed label, material code and
 * operation type boxes. Export writes out what bsMain holds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Query.FSMtrStock;
using IXTADOR.WMS.Entity.Query.FSMtrStock;

namespace IXTADOR.WMS.App.Query.FSMtrStock
{
    /// <summary>
    /// FS物料出入库记录查询
    /// </summary>
    public partial class FrmFSMtrStockRecQuery : Form
    {
        string catCode = "FrmFSMtrStockRecQuery";
        /// <summary>
        /// This is read once when the form is constructed, so a later change of the thread's UI
        /// culture does not affect the captions or messages of a form that is already open.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmFSMtrStockRecQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmFSMtrStockRecQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<FSMtrStockRecQuery>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "SN", "标签号",
                "NewMtrCode", "物料编码",
                "PrdCode", "品番",
                "ColorCode", "颜色",
                "Qty", "数量",
                "OpType", "操作类型",
                "ModifyUserID", "操作人",
                "ModifyTime", "操作时间");
        }

        private void BindData()
        {
            // The query is handed over as a delegate, so the filters are read from the controls
            // each time BindData runs; the second argument is the localized text for a failed
            // load.
            _QueryForm.Bind(bsMain, () => new FSMtrStockRecQueryDAL().Get(dtFrom.Value, dtTo.Value, txtSN.Text.Trim(), txtMtrCode.Text.Trim(), txtOpType.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取FS物料库存记录失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<FSMtrStockRecQuery>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "FS物料库存记录"));
        }
    }
}

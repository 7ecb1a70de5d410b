using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Query.StockIn;
using IXTADOR.WMS.Entity.Query.StockOut;

namespace IXTADOR.WMS.App.Query.StockOut
{
    /// <summary>
    /// 超期库存查询：入库确认时间加库存期限天数早于当前时间的在库箱
    /// </summary>
    public partial class FrmStockExpiredQuery : Form
    {
        string catCode = "FrmStockExpiredQuery";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmStockExpiredQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmStockExpiredQuery_Load(object sender, EventArgs e)
        {
            _QueryForm.InitGrid<StockExpiredQueryWrapper>(dgvMain, bsMain, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "PrdCode", "品番",
                "BillNo", "入库单号",
                "BoxNo", "箱号",
                "Qty", "箱数量",
                "CurrentStockPos", "库位",
                "ConfirmUserID", "入库确认人",
                "ConfirmTime", "入库确认时间",
                "StkExpiredDay", "库存期限(天)",
                "BoxCount", "单据箱数",
                "TotalQty", "单据总数",
                "TotalExpiredDays", "超期天数");
        }

        private void BindData()
        {
            _QueryForm.Bind(bsMain, () => new StockExpiredQueryDAL().Get(),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取超期库存失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<StockExpiredQueryWrapper>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "超期库存查询"));
        }
    }
}

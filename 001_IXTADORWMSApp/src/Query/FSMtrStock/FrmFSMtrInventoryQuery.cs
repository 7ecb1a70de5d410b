/*
 * A read-only master-detail query for FS material stock. It lists stock per material, filtered by
 * material code and user text, and shows the entries of the selected material in a second grid.
 * Grid setup, column building, loading with error display and export all go through _QueryForm,
 * with header texts looked up under this form's catCode and culture. Details are fetched from the
 * database again each time the current master row changes, with no caching.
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
    /// FS物料库存查询（含入库明细）
    /// </summary>
    public partial class FrmFSMtrInventoryQuery : Form
    {
        string catCode = "FrmFSMtrInventoryQuery";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmFSMtrInventoryQuery()
        {
            InitializeComponent();
            // The designer's icon is replaced only when an application icon is available.
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmFSMtrInventoryQuery_Load(object sender, EventArgs e)
        {
            // Grids are initialised before columns are built and data is bound.
            _QueryForm.InitGrid<FSMtrInventoryQuery>(dgvMain, bsMain, lngCode);
            _QueryForm.InitGrid<FSMtrInventoryDetail>(dgvDetail, bsDetail, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            // Arguments after the culture come in pairs: property name, then default header text.
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "NewMtrCode", "物料编码",
                "StkQty", "库存数量");
            _QueryForm.BuildCols(dgvDetail, catCode, lngCode,
                "SN", "标签号",
                "PrdCode", "品番",
                "ColorCode", "颜色",
                "Qty", "数量",
                "StkPos", "库位",
                "StkPosUserID", "上架人",
                "StkPosTime", "上架时间",
                "UserID", "入库人",
                "ModifyTime", "入库时间");
        }

        private void BindData()
        {
            _QueryForm.Bind(bsMain, () => new FSMtrInventoryQueryDAL().GetA(txtMtrCode.Text.Trim(), txtUserID.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取FS物料库存失败"));
            // Called directly so the details follow the new first master row.
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            FSMtrInventoryQuery cur = bsMain.Current as FSMtrInventoryQuery;
            // With no current row an empty list is bound, which clears the detail grid. Otherwise
            // the lookup uses the row's MtrID.
            _QueryForm.Bind(bsDetail, () => cur == null ? new List<FSMtrInventoryDetail>() : new FSMtrInventoryQueryDAL().GetDetail(cur.MtrID),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDetailErr", "获取FS物料明细失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Only the master list and grid are exported; the detail grid is not.
            _QueryForm.Export<FSMtrInventoryQuery>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "FS物料库存"));
        }
    }
}

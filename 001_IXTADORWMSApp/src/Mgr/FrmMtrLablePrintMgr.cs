using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 物料标签打印记录；新增打印在 FrmMtrLablePrintInfo 中保存记录并送 BarTender 打印
    /// </summary>
    public partial class FrmMtrLablePrintMgr : Form
    {
        string catCode = "FrmMtrLablePrintMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMtrLablePrintMgr()
        {
            InitializeComponent();
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void FrmMtrLablePrintMgr_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today.AddDays(-1);
            dgvMain.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            dgvMain.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            string[,] cols = {
                { "SN", "流水号" }, { "BillNo", "采购单号" }, { "MtrCode", "物料编码" }, { "MtrName", "物料名称" },
                { "MtrSpec", "规格" }, { "SName", "供应商" }, { "PrdCode", "品番" }, { "ColorCode", "色番" },
                { "Qty", "重量" }, { "IncomDate", "来料日期" }, { "UserID", "打印人" }, { "ModifyTime", "打印时间" } };
            for (int i = 0; i < cols.GetLength(0); i++)
            {
                _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, cols[i, 0], Txt(cols[i, 0], cols[i, 1]), true, true);
            }
            dgvMain.Columns["IncomDate"].DefaultCellStyle.Format = "yyyy-MM-dd";
        }

        /// <summary>
        /// 打印日期按整天查询，采购单号为空时不过滤
        /// </summary>
        private void BindData()
        {
            IList<MtrLablePrint> list;
            try
            {
                list = new MtrLablePrintMgrDAL().Get(dtFrom.Value.Date, dtTo.Value.Date.AddDays(1), txtBillNo.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("GetRecErr", "获取标签打印记录失败"));
                return;
            }
            // 换数据源前回到第一行：Mono 的表格会沿用旧的行位置，新列表行数更少时出错
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<MtrLablePrint>(list);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        /// <summary>
        /// 打印失败时记录已保存、对话框不返回OK，所以关闭后总是重新查询
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmMtrLablePrintInfo frm = new FrmMtrLablePrintInfo())
            {
                frm.ShowDialog();
            }
            BindData();
        }

        private void dgv_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.Row.Index < 0)
            {
                return;
            }
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
    }
}

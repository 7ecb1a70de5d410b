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
    /// FS物料标签打印记录；下方列出当前行品番的全部标签；新增打印在 FrmFSMtrLablePrintInfo 中进行
    /// </summary>
    public partial class FrmFSMtrLablePrintMgr : Form
    {
        string catCode = "FrmFSMtrLablePrintMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmFSMtrLablePrintMgr()
        {
            InitializeComponent();
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void FrmFSMtrLablePrintMgr_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today.AddDays(-1);
            foreach (DataGridView dgv in new DataGridView[] { dgvMain, dgvDetail })
            {
                dgv.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
                dgv.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
                dgv.AutoGenerateColumns = false;
                InitCols(dgv);
            }
            dgvMain.DataSource = bsMain;
            dgvDetail.DataSource = bsDetail;
            bsMain.CurrentChanged += new EventHandler(bsMain_CurrentChanged);
            BindData();
        }

        private void InitCols(DataGridView dgv)
        {
            string[,] cols = {
                { "SN", "流水号" }, { "NewMtrCode", "FS物料编码" }, { "MtrName", "物料" }, { "MtrSpec", "规格" },
                { "PrdCode", "品番" }, { "ColorCode", "色番" }, { "QtyStr", "数量" }, { "IncomDate", "来料日期" },
                { "PrintUserID", "打印人" }, { "PrintTime", "打印时间" } };
            for (int i = 0; i < cols.GetLength(0); i++)
            {
                _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, cols[i, 0], Txt(cols[i, 0], cols[i, 1]), true, true);
            }
            dgv.Columns["IncomDate"].DefaultCellStyle.Format = "yyyy-MM-dd";
        }

        /// <summary>
        /// 打印日期按整天查询，品番为空时不过滤
        /// </summary>
        private void BindData()
        {
            IList<FSMaterialPrint> list;
            try
            {
                list = new FSMaterialPrintMgrDAL().Get(dtFrom.Value.Date, dtTo.Value.Date.AddDays(1), txtPrdCode.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("GetRecErr", "获取标签打印记录失败"));
                return;
            }
            // 换数据源前回到第一行：Mono 的表格会沿用旧的行位置，新列表行数更少时出错
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<FSMaterialPrint>(list);
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            FSMaterialPrint fs = bsMain.Current as FSMaterialPrint;
            IList<FSMaterialPrint> list = new List<FSMaterialPrint>();
            if (fs != null && !string.IsNullOrEmpty(fs.PrdCode))
            {
                try
                {
                    list = new FSMaterialPrintMgrDAL().GetDetail(fs.PrdCode);
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, Txt("GetDetailErr", "获取标签明细失败"));
                }
            }
            bsDetail.Position = 0;
            bsDetail.DataSource = new BindingCollection<FSMaterialPrint>(list);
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
            using (FrmFSMtrLablePrintInfo frm = new FrmFSMtrLablePrintInfo())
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

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 盘点计划：新增时明细取自当前在库的箱（FrmStkCheckPlanInfo），下方为盘点明细及结果
    /// </summary>
    public partial class FrmStkCheckPlanMgr : Form
    {
        string catCode = "FrmStkCheckPlanMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmStkCheckPlanMgr()
        {
            InitializeComponent();
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void FrmStkCheckPlanMgr_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today.AddDays(-1);
            foreach (DataGridView dgv in new DataGridView[] { dgvMain, dgvDetail })
            {
                dgv.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
                dgv.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
                dgv.AutoGenerateColumns = false;
            }
            string[,] cols = {
                { "BillNo", "盘点单号" }, { "StockCode", "仓库" }, { "UserID", "创建人" }, { "ModifyTime", "创建时间" },
                { "BoxNo", "箱号" }, { "CurrentStockPos", "库位" }, { "IsCheckedStr", "已盘点" }, { "CheckResultStr", "盘点结果" },
                { "CheckUserID", "盘点人" }, { "CheckTime", "盘点时间" } };
            for (int i = 0; i < cols.GetLength(0); i++)
            {
                _DataGridView.BuildCol<DataGridViewTextBoxColumn>(i < 4 ? dgvMain : dgvDetail, cols[i, 0], Txt(cols[i, 0], cols[i, 1]), true, true);
            }
            dgvMain.DataSource = bsMain;
            dgvDetail.DataSource = bsDetail;
            bsMain.CurrentChanged += new EventHandler(bsMain_CurrentChanged);
            BindData();
        }

        /// <summary>
        /// 创建日期按整天查询，盘点单号为空时不过滤
        /// </summary>
        private void BindData()
        {
            IList<StkCheckPlan> list;
            try
            {
                list = new StkCheckPlanDAL().Get(dtFrom.Value.Date, dtTo.Value.Date.AddDays(1), txtBillNo.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("GetErr", "获取盘点计划失败"));
                return;
            }
            // 换数据源前回到第一行：Mono 的表格会沿用旧的行位置，新列表行数更少时出错
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<StkCheckPlan>(list);
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            StkCheckPlan plan = bsMain.Current as StkCheckPlan;
            IList<StkCheckPlanDetail> list = new List<StkCheckPlanDetail>();
            if (plan != null)
            {
                try
                {
                    list = new StkCheckPlanDetailDAL().Get(plan.RecID);
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, Txt("GetDetailErr", "获取盘点明细失败"));
                }
            }
            bsDetail.Position = 0;
            bsDetail.DataSource = new BindingCollection<StkCheckPlanDetail>(list);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmStkCheckPlanInfo frm = new FrmStkCheckPlanInfo())
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                bsMain.Add(frm.Instance);
                bsMain.Position = bsMain.Count - 1;
            }
            bsMain_CurrentChanged(null, null);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            StkCheckPlan plan = bsMain.Current as StkCheckPlan;
            if (plan == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(string.Format(Txt("SureToDel", "是否确认删除盘点计划 {0} 及其明细？"), plan.BillNo)) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (!new StkCheckPlanDAL().Delete(plan))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("DelErr", "删除失败"));
                return;
            }
            Program.WriteLog("删除盘点计划:" + plan.BillNo, plan.BillNo);
            bsMain.RemoveCurrent();
        }

        /// <summary>
        /// 盘点确认：当前明细记为已盘点，盘点人为当前用户
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            StkCheckPlanDetail detail = bsDetail.Current as StkCheckPlanDetail;
            if (detail == null)
            {
                _MsgBox.ShowWarning(Txt("SelectDetail", "请选择盘点明细"));
                return;
            }
            if (detail.IsChecked)
            {
                _MsgBox.ShowWarning(Txt("IsChecked", "该箱已盘点"));
                return;
            }
            detail.CheckUserID = Program.CurrentLoginUser.UserID;
            try
            {
                new StkCheckPlanDetailDAL().UpdateCheckInfo(detail);
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("SaveErr", "数据保存失败"));
                return;
            }
            int pos = bsDetail.Position;
            bsMain_CurrentChanged(null, null);
            bsDetail.Position = pos;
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

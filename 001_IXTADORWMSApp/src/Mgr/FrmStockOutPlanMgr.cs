using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 出库计划：计划（主表）→ 分类 → 分类明细（品番、数量）
    /// </summary>
    public partial class FrmStockOutPlanMgr : Form
    {
        string catCode = "FrmStockOutPlanMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmStockOutPlanMgr()
        {
            InitializeComponent();
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void FrmStockOutPlanMgr_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today.AddDays(-1);
            DataGridView[] grids = new DataGridView[] { dgvMain, dgvCat, dgvDetail };
            foreach (DataGridView dgv in grids)
            {
                dgv.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
                dgv.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
                dgv.AutoGenerateColumns = false;
            }
            // 第三列为所属表格：0 计划，1 分类，2 明细
            string[,] cols = {
                { "BillNo", "计划单号", "0" }, { "SaleOrderNo", "对方单号", "0" }, { "Customer", "客户", "0" }, { "Contact", "联系人", "0" },
                { "PhoneNo", "电话", "0" }, { "Addr", "地址", "0" }, { "DeliveryDate", "交货日期", "0" }, { "PlanRemark", "备注", "0" },
                { "RecStatusStr", "开启", "0" }, { "UserID", "创建人", "0" }, { "ModifyTime", "修改时间", "0" },
                { "CatName", "分类", "1" }, { "StkOutBillNo", "出库单号", "1" }, { "StkOutConfirmUserID", "出库确认人", "1" }, { "StkOutTime", "出库时间", "1" },
                { "PrdCode", "品番", "2" }, { "Qty", "数量", "2" }, { "DtRemark", "备注", "2" }, { "IsFinishedStr", "已备货", "2" },
                { "PrepareUserID", "备货人", "2" }, { "PrepareTime", "备货时间", "2" } };
            for (int i = 0; i < cols.GetLength(0); i++)
            {
                _DataGridView.BuildCol<DataGridViewTextBoxColumn>(grids[int.Parse(cols[i, 2])], cols[i, 0], Txt(cols[i, 0], cols[i, 1]), true, true);
            }
            dgvMain.DataSource = bsMain;
            dgvCat.DataSource = bsCat;
            dgvDetail.DataSource = bsDetail;
            bsMain.CurrentChanged += new EventHandler(bsMain_CurrentChanged);
            bsCat.CurrentChanged += new EventHandler(bsCat_CurrentChanged);
            BindData();
        }

        /// <summary>
        /// 创建日期按整天查询，计划单号为空时不过滤
        /// </summary>
        private void BindData()
        {
            IList<StockOutPlan> list;
            try
            {
                list = new StockOutPlanDAL().Get(dtFrom.Value.Date, dtTo.Value.Date.AddDays(1), txtBillNo.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("GetErr", "获取出库计划失败"));
                return;
            }
            // 换数据源前回到第一行：Mono 的表格会沿用旧的行位置，新列表行数更少时出错
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<StockOutPlan>(list);
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            StockOutPlan plan = bsMain.Current as StockOutPlan;
            IList<StockOutPlanCat> list = new List<StockOutPlanCat>();
            if (plan != null)
            {
                try
                {
                    list = new StockOutPlanCatDAL().Get(plan.RecID);
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, Txt("GetCatErr", "获取分类失败"));
                }
            }
            bsCat.Position = 0;
            bsCat.DataSource = new BindingCollection<StockOutPlanCat>(list);
            bsCat_CurrentChanged(null, null);
        }

        private void bsCat_CurrentChanged(object sender, EventArgs e)
        {
            StockOutPlanCat cat = bsCat.Current as StockOutPlanCat;
            IList<StockOutPlanCatDetail> list = new List<StockOutPlanCatDetail>();
            if (cat != null)
            {
                try
                {
                    list = new StockOutPlanCatDetailDAL().Get(cat.CatID);
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, Txt("GetDetailErr", "获取分类明细失败"));
                }
            }
            bsDetail.Position = 0;
            bsDetail.DataSource = new BindingCollection<StockOutPlanCatDetail>(list);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmStockOutPlanInfo frm = new FrmStockOutPlanInfo(ManageType.Add, null))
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

        private void btnEdit_Click(object sender, EventArgs e)
        {
            StockOutPlan plan = bsMain.Current as StockOutPlan;
            if (plan == null)
            {
                return;
            }
            using (FrmStockOutPlanInfo frm = new FrmStockOutPlanInfo(ManageType.Edit, plan))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    bsMain.ResetCurrentItem();
                }
            }
        }

        /// <summary>
        /// 删除计划，分类与明细由数据库级联删除
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            StockOutPlan plan = bsMain.Current as StockOutPlan;
            if (plan == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(string.Format(Txt("SureToDel", "是否确认删除出库计划 {0} 及其分类明细？"), plan.BillNo)) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (!new StockOutPlanDAL().Delete(plan))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("DelErr", "删除失败"));
                return;
            }
            Program.WriteLog("删除出库计划:" + plan.BillNo, plan.BillNo);
            bsMain.RemoveCurrent();
        }

        /// <summary>
        /// 关闭/开启计划
        /// </summary>
        private void btnStatus_Click(object sender, EventArgs e)
        {
            StockOutPlan plan = bsMain.Current as StockOutPlan;
            if (plan == null)
            {
                return;
            }
            plan.RecStatus = !plan.RecStatus;
            try
            {
                new StockOutPlanDAL().UpdateStatus(plan);
            }
            catch (Exception ex)
            {
                plan.RecStatus = !plan.RecStatus;
                Program.ShowDBErrorDetailTips(ex, Txt("SaveErr", "数据保存失败"));
                return;
            }
            bsMain.ResetCurrentItem();
        }

        private void btnNewCat_Click(object sender, EventArgs e)
        {
            StockOutPlan plan = bsMain.Current as StockOutPlan;
            if (plan == null)
            {
                _MsgBox.ShowWarning(Txt("SelectPlan", "请先选择出库计划"));
                return;
            }
            StockOutPlanCat cat = new StockOutPlanCat() { CatID = Guid.NewGuid(), RecID = plan.RecID, DetailList = new List<StockOutPlanCatDetail>() };
            ShowCatInfo(cat, true);
        }

        private void btnEditCat_Click(object sender, EventArgs e)
        {
            StockOutPlanCat cat = bsCat.Current as StockOutPlanCat;
            if (cat == null)
            {
                return;
            }
            cat.DetailList = new List<StockOutPlanCatDetail>(bsDetail.List as IList<StockOutPlanCatDetail>);
            ShowCatInfo(cat, false);
        }

        private void ShowCatInfo(StockOutPlanCat cat, bool isNew)
        {
            using (FrmStockOutPlanCatInfo frm = new FrmStockOutPlanCatInfo(cat, isNew))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            bsMain_CurrentChanged(null, null);
            bsCat.Position = bsCat.IndexOf(((IList<StockOutPlanCat>)bsCat.List).FirstOrDefault(p => p.CatID == cat.CatID));
        }

        private void btnDelCat_Click(object sender, EventArgs e)
        {
            StockOutPlanCat cat = bsCat.Current as StockOutPlanCat;
            if (cat == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(string.Format(Txt("SureToDelCat", "是否确认删除分类 {0} 及其明细？"), cat.CatName)) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                using (SqlConnection conn = CommonDAL.GetConnection())
                {
                    using (SqlTransaction trans = CommonDAL.GetTranscation(conn))
                    {
                        try
                        {
                            StockOutPlanCatDAL.Delete(trans, cat.CatID);
                            CommonDAL.CommitTransaction(trans);
                        }
                        catch
                        {
                            CommonDAL.RollbackTransaction(trans);
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("DelErr", "删除失败"));
                return;
            }
            bsMain_CurrentChanged(null, null);
        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnEdit_Click(sender, null);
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

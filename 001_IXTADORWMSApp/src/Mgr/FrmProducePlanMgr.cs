using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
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
    /// 生产计划：新增、修改、审核、反审、删除；已审核的计划不能修改和删除
    /// </summary>
    public partial class FrmProducePlanMgr : Form
    {
        string catCode = "FrmProducePlanMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmProducePlanMgr()
        {
            InitializeComponent();
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void FrmProducePlanMgr_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today.AddDays(-1);
            dgvMain.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            dgvMain.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            string[,] cols = {
                { "ProBillNo", "生产单号" }, { "PrdCode", "品番" }, { "PlanWorkTime", "计划生产时间" }, { "EqQty", "设备数" },
                { "ModelTon", "模具吨位" }, { "EqRemark", "设备备注" }, { "OpUserID", "创建人" }, { "OpTime", "创建时间" },
                { "AuditStatusStr", "审核状态" }, { "AuditUserID", "审核人" }, { "AuditTime", "审核时间" } };
            for (int i = 0; i < cols.GetLength(0); i++)
            {
                _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, cols[i, 0], Txt(cols[i, 0], cols[i, 1]), true, true);
            }
            BindData();
        }

        /// <summary>
        /// 创建日期按整天查询，生产单号为空时不过滤
        /// </summary>
        private void BindData()
        {
            IList<ProducePlan> list;
            try
            {
                list = new ProducePlanDAL().Get(dtFrom.Value.Date, dtTo.Value.Date.AddDays(1), txtProBillNo.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("GetErr", "获取生产计划失败"));
                return;
            }
            // 换数据源前回到第一行：Mono 的表格会沿用旧的行位置，新列表行数更少时出错
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<ProducePlan>(list);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmProducePlanInfo frm = new FrmProducePlanInfo(ManageType.Add, null))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    bsMain.Add(frm.Instance);
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            ProducePlan plan = bsMain.Current as ProducePlan;
            if (plan == null)
            {
                return;
            }
            if (plan.AuditStatus)
            {
                _MsgBox.ShowWarning(Txt("PlanIsAudit", "计划已审核，不能修改！"));
                return;
            }
            using (FrmProducePlanInfo frm = new FrmProducePlanInfo(ManageType.Edit, plan))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    bsMain.ResetCurrentItem();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            ProducePlan plan = bsMain.Current as ProducePlan;
            if (plan == null)
            {
                return;
            }
            if (plan.AuditStatus)
            {
                _MsgBox.ShowWarning(Txt("PlanIsAuditDel", "计划已审核，不能删除！"));
                return;
            }
            if (_MsgBox.ShowQuestion(string.Format(Txt("SureToDel", "是否确认删除生产计划 {0}？"), plan.ProBillNo)) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (!new ProducePlanDAL().Delete(plan.RowID))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("DelErr", "删除失败"));
                return;
            }
            Program.WriteLog("删除生产计划:" + plan.ProBillNo, plan.ProBillNo);
            bsMain.RemoveCurrent();
        }

        private void btnAudit_Click(object sender, EventArgs e)
        {
            ProducePlan plan = bsMain.Current as ProducePlan;
            if (plan == null)
            {
                return;
            }
            if (plan.AuditStatus)
            {
                _MsgBox.ShowWarning(Txt("RecAuditedTip", "已经审核,请勿重复操作！"));
                return;
            }
            if (_MsgBox.ShowQuestion(string.Format(Txt("SureAudit", "确认审核生产计划 {0}？"), plan.ProBillNo)) != DialogResult.Yes)
            {
                return;
            }
            plan.AuditStatus = true;
            plan.AuditUserID = Program.CurrentLoginUser.UserID;
            plan.AuditTime = DateTime.Now;
            if (SaveAudit(plan, true))
            {
                _MsgBox.ShowInfo(Txt("AuditOK", "审核完成"));
            }
            BindData();
        }

        private void btnUnAudit_Click(object sender, EventArgs e)
        {
            ProducePlan plan = bsMain.Current as ProducePlan;
            if (plan == null)
            {
                return;
            }
            if (!plan.AuditStatus)
            {
                _MsgBox.ShowWarning(Txt("PlanIsNoAudit", "计划未审核！"));
                return;
            }
            if (_MsgBox.ShowQuestion(string.Format(Txt("SureUnAudit", "确认反审生产计划 {0}？"), plan.ProBillNo)) != DialogResult.Yes)
            {
                return;
            }
            plan.AuditStatus = false;
            plan.UnAuditUserID = Program.CurrentLoginUser.UserID;
            if (SaveAudit(plan, false))
            {
                _MsgBox.ShowInfo(Txt("UnAuditIsOk", "反审成功！"));
            }
            BindData();
        }

        /// <summary>
        /// 审核(UpdateAudit)或反审(UnAudit)在一个事务里保存
        /// </summary>
        private bool SaveAudit(ProducePlan plan, bool audit)
        {
            bool ok;
            try
            {
                using (SqlConnection conn = CommonDAL.GetConnection())
                {
                    using (SqlTransaction trans = CommonDAL.GetTranscation(conn))
                    {
                        try
                        {
                            ok = audit ? new ProducePlanDAL().UpdateAudit(trans, new List<ProducePlan>() { plan })
                                : new ProducePlanDAL().UnAudit(trans, plan);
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
                Program.ShowDBErrorDetailTips(ex, Txt("AuditErr", "审核操作失败"));
                return false;
            }
            return ok;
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

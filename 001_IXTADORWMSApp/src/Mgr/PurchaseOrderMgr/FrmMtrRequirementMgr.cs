using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.PurchaseOrderMgr
{
    /// <summary>
    /// 物料需求管理（由MRP运算生成）：明细的需求重量可修改，审核后不可再改
    /// </summary>
    public partial class FrmMtrRequirementMgr : Form
    {
        string catCode = "FrmMtrRequirementMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMtrRequirementMgr()
        {
            InitializeComponent();
        }

        private string T(string id, string txt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, txt);
        }

        private void FrmMtrRequirementMgr_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today.AddMonths(-1);
            Font fontCell = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            Font fontHeader = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.DefaultCellStyle.Font = fontCell;
            dgvMain.ColumnHeadersDefaultCellStyle.Font = fontHeader;
            dgvDetail.DefaultCellStyle.Font = fontCell;
            dgvDetail.ColumnHeadersDefaultCellStyle.Font = fontHeader;
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            dgvDetail.AutoGenerateColumns = false;
            dgvDetail.DataSource = bsDetail;
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            if (lngCode == "zh-CN")
            {
                dgvMain.TopLeftHeaderCell.Value = "序号";
            }
            else if (lngCode == "vi")
            {
                dgvMain.TopLeftHeaderCell.Value = "số sê-ri";
            }
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ReqBillNo", T("ReqBillNo", "月FC单号"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "FocusDate", T("FocusDate", "月份"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "SName", T("SName", "客户"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", T("UserID", "创建人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModifyTime", T("ModifyTime", "创建时间"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditStatus", T("AuditStatus", "审核状态"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditUser", T("AuditUser", "审核人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditTime", T("AuditTime", "审核时间"), false, true);

            // 只有需求重量可编辑
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "MtrCode", T("MtrCode", "物料编号"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "MtrName", T("MtrName", "物料名称"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "MtrSpec", T("MtrSpec", "规格"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "Color", T("Color", "颜色"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "SName", T("MtrSName", "供应商"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "ReqQty", T("ReqQty(Kg)", "需求重量(Kg)"), false, true).DefaultCellStyle.Format = "#,0.####";
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "Price", T("Price", "价格"), true, true).DefaultCellStyle.Format = "0.####";
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "Currency", T("Currency", "币种"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "PaymentCycle", T("PaymentCycle", "付款周期(天)"), true, true);
        }

        private void BindData()
        {
            IList<MtrRequirement> list;
            try
            {
                list = new MtrRequirementDAL().Get(dtFrom.Value.Date, dtTo.Value.Date.AddDays(1), txtBillNo.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetDataErr", "获取物料需求失败！"));
                return;
            }
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<MtrRequirement>(list);
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            MtrRequirement cur = bsMain.Current as MtrRequirement;
            if (cur == null)
            {
                bsDetail.DataSource = null;
                return;
            }
            if (cur.DetailList == null)
            {
                try
                {
                    cur.DetailList = new List<MtrRequirementDetail>(new MtrRequirementDAL().GetDetail(string.Empty, cur.ReqID));
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, T("GetDetailErr", "获取需求明细失败"));
                    return;
                }
            }
            bsDetail.Position = 0;
            bsDetail.DataSource = cur.DetailList;
            dgvDetail.ReadOnly = cur.IsAudit;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            MtrRequirement cur = bsMain.Current as MtrRequirement;
            if (cur == null || cur.DetailList == null)
            {
                return;
            }
            if (cur.IsAudit)
            {
                _MsgBox.ShowWarning(T("ReqIsAudit", "物料需求已审核，不能修改！"));
                return;
            }
            dgvDetail.EndEdit();
            if (cur.DetailList.Exists(d => d.ReqQty <= 0))
            {
                _MsgBox.ShowWarning(T("ReqQtyMustGreaterThanZero", "需求重量必须大于0"));
                return;
            }
            try
            {
                using (Trans t = new Trans())
                {
                    try
                    {
                        MtrRequirementDAL dal = new MtrRequirementDAL();
                        foreach (MtrRequirementDetail d in cur.DetailList)
                        {
                            dal.Update(t.DbTrans, d);
                        }
                        t.Commit();
                    }
                    catch
                    {
                        t.RollBack();
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("SaveErr", "数据保存失败"));
                return;
            }
            _MsgBox.ShowInfo(T("SaveOK", "保存成功"));
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            MtrRequirement cur = bsMain.Current as MtrRequirement;
            if (cur == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureToDel", "是否确认删除？")) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (!new MtrRequirementDAL().Delete(cur))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("DelErr", "删除失败"));
                return;
            }
            bsMain.RemoveCurrent();
        }

        private void btnAudit_Click(object sender, EventArgs e)
        {
            if (!UserRightCheck.CheckRight("MtrRequirementAduit"))
            {
                return;
            }
            MtrRequirement cur = bsMain.Current as MtrRequirement;
            if (cur == null)
            {
                _MsgBox.ShowWarning(T("SelectReq", "请选择物料需求！"));
                return;
            }
            if (cur.IsAudit)
            {
                _MsgBox.ShowWarning(T("ReqIsAudit", "物料需求已审核！"));
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureAudit", "确认审核选中的物料需求？")) != DialogResult.Yes)
            {
                return;
            }
            cur.IsAudit = true;
            cur.AuditTime = DateTime.Now;
            cur.AuditUser = Program.CurrentLoginUser.UserID;
            try
            {
                using (Trans t = new Trans())
                {
                    try
                    {
                        new MtrRequirementDAL().Audit(t.DbTrans, cur);
                        t.Commit();
                    }
                    catch
                    {
                        t.RollBack();
                        throw;
                    }
                }
                _MsgBox.ShowInfo(T("AuditOK", "审核完成"));
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("AuditErr", "审核失败"));
            }
            BindData();
        }

        private void dgvMain_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.Row.Index < 0)
            {
                return;
            }
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
    }
}

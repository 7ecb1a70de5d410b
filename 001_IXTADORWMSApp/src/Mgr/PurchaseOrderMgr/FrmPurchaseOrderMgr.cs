using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.PurchaseOrderMgr
{
    /// <summary>
    /// 采购订单管理
    /// </summary>
    public partial class FrmPurchaseOrderMgr : Form
    {
        string catCode = "FrmPurchaseOrderMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmPurchaseOrderMgr()
        {
            InitializeComponent();
        }

        private string T(string id, string txt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, txt);
        }

        private void FrmPurchaseOrderMgr_Load(object sender, EventArgs e)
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
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "BillNo", T("BillNo", "单号"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "PurchaseDate", T("PurchaseDate", "采购日期"), false, true).DefaultCellStyle.Format = "yyyy-MM-dd";
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "SName", T("SName", "供应商"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Currency", T("Currency", "币种"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "PaymentCycle", T("PaymentCycle", "付款周期(天)"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", T("UserID", "创建人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModifyTime", T("ModifyTime", "创建时间"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditStatus", T("AuditStatus", "审核状态"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditUser", T("AuditUser", "审核人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditTime", T("AuditTime", "审核时间"), false, true);

            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "MtrCode", T("MtrCode", "物料编号"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "MtrName", T("MtrName", "物料名称"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "MtrSpec", T("MtrSpec", "规格"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "Color", T("Color", "颜色"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "MtrPrice", T("MtrPrice", "价格"), false, true).DefaultCellStyle.Format = "#,0.####";
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "Currency", T("Currency", "币种"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "PurchaseQty", T("PurchaseQty", "采购重量(Kg)"), false, true).DefaultCellStyle.Format = "#,0.####";
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "Amount", T("Amount", "金额"), false, true).DefaultCellStyle.Format = "#,0.####";
        }

        private void BindData()
        {
            IList<PurchaseOrder> list;
            try
            {
                list = new PurchaseOrderDAL().GetM(dtFrom.Value.Date, dtTo.Value.Date.AddDays(1), txtMtrCode.Text.Trim(), txtSName.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetDataErr", "获取采购订单失败！"));
                return;
            }
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<PurchaseOrder>(list);
            bsMain_CurrentChanged(null, null);
        }

        /// <summary>
        /// 明细只取一次，编辑画面直接绑定DetailList
        /// </summary>
        private bool LoadDetail(PurchaseOrder cur)
        {
            if (cur.DetailList != null)
            {
                return true;
            }
            try
            {
                cur.DetailList = new PurchaseOrderDAL().GetDetail(cur.POID);
                return true;
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetDetailErr", "获取订单明细失败"));
                return false;
            }
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            PurchaseOrder cur = bsMain.Current as PurchaseOrder;
            bsDetail.Position = 0;
            bsDetail.DataSource = cur != null && LoadDetail(cur) ? cur.DetailList : null;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmPurchaseOrderInfo frm = new FrmPurchaseOrderInfo(ManageType.ADD, null))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    BindData();
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            PurchaseOrder cur = bsMain.Current as PurchaseOrder;
            if (cur == null || !LoadDetail(cur))
            {
                return;
            }
            if (cur.IsAudit)
            {
                _MsgBox.ShowWarning(T("POIsAudit", "采购订单已审核，不能编辑！"));
                return;
            }
            // The edit window opens on the first line and shows these header values for it.
            PurchaseOrderDetail first = cur.DetailList.FirstOrDefault();
            if (first != null)
            {
                cur.Color = first.Color;
                cur.MtrSpec = first.MtrSpec;
                cur.MtrPrice = first.MtrPrice.ToString("0.####");
            }
            using (FrmPurchaseOrderInfo frm = new FrmPurchaseOrderInfo(ManageType.Edit, cur))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    BindData();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            PurchaseOrder cur = bsMain.Current as PurchaseOrder;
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
                if (!new PurchaseOrderDAL().Delete(cur))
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
            if (!UserRightCheck.CheckRight("PurchaseOrderAduit"))
            {
                return;
            }
            PurchaseOrder cur = bsMain.Current as PurchaseOrder;
            if (cur == null)
            {
                _MsgBox.ShowWarning(T("SelectPO", "请选择采购订单！"));
                return;
            }
            if (cur.IsAudit)
            {
                _MsgBox.ShowWarning(T("POIsAudit", "采购订单已审核！"));
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureAudit", "确认审核选中的采购订单？")) != DialogResult.Yes)
            {
                return;
            }
            cur.IsAudit = true;
            cur.AuditUser = Program.CurrentLoginUser.UserID;
            try
            {
                if (new PurchaseOrderDAL().UpdateIsAudit(cur))
                {
                    _MsgBox.ShowInfo(T("AuditOK", "审核完成"));
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("AuditErr", "审核失败"));
            }
            BindData();
        }

        private void btnUnAudit_Click(object sender, EventArgs e)
        {
            if (!UserRightCheck.CheckRight("PurchaseOrderAduit"))
            {
                return;
            }
            PurchaseOrder cur = bsMain.Current as PurchaseOrder;
            if (cur == null)
            {
                return;
            }
            if (!cur.IsAudit)
            {
                _MsgBox.ShowWarning(T("POIsNoAudit", "选中的采购订单未审核！"));
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureUnAudit", "确认反审选中的采购订单？")) != DialogResult.Yes)
            {
                return;
            }
            cur.IsAudit = false;
            cur.UnAuditUserID = Program.CurrentLoginUser.UserID;
            try
            {
                using (Trans t = new Trans())
                {
                    try
                    {
                        new PurchaseOrderDAL().UnAudit(t.DbTrans, cur);
                        t.Commit();
                    }
                    catch
                    {
                        t.RollBack();
                        throw;
                    }
                }
                _MsgBox.ShowInfo(T("UnAuditIsOk", "反审成功！"));
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("UnAuditErr", "反审失败"));
            }
            BindData();
        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnEdit_Click(sender, null);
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

using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.MtrPriceMgr
{
    /// <summary>
    /// 物料价格管理（含历史价格）
    /// </summary>
    public partial class FrmMtrPriceMgr : Form
    {
        string catCode = "FrmMtrPriceMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMtrPriceMgr()
        {
            InitializeComponent();
        }

        private string T(string id, string txt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, txt);
        }

        private void FrmMtrPriceMgr_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today.AddMonths(-1);
            Font fontCell = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            Font fontHeader = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.DefaultCellStyle.Font = fontCell;
            dgvMain.ColumnHeadersDefaultCellStyle.Font = fontHeader;
            dgvHistory.DefaultCellStyle.Font = fontCell;
            dgvHistory.ColumnHeadersDefaultCellStyle.Font = fontHeader;
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            dgvHistory.AutoGenerateColumns = false;
            dgvHistory.DataSource = bsHistory;
            try
            {
                // 空白项表示所有类型
                IList<MtrType> tList = new MtrTypeDAL().Get(string.Empty);
                tList.Insert(0, new MtrType { MaterialType = string.Empty });
                cbType.DisplayMember = "MaterialType";
                cbType.DataSource = tList;
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetTypeErr", "获取物料类型失败"));
            }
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
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "MtrCode", T("MtrCode", "物料编号"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "MtrName", T("MtrName", "物料名称"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "MaterialType", T("MaterialType", "物料类型"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "MtrSpec", T("MtrSpec", "规格"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Color", T("Color", "颜色"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "SName", T("SName", "供应商"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Price", T("Price", "价格"), false, true).DefaultCellStyle.Format = "0.####";
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Currency", T("Currency", "币种"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "MtReason", T("MtReason", "调价原因"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", T("UserID", "创建人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModifyTime", T("ModifyTime", "修改时间"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditStatus", T("AuditStatus", "审核状态"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditUserID", T("AuditUserID", "审核人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditTime", T("AuditTime", "审核时间"), false, true);

            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvHistory, "Price", T("HisPrice", "历史价格"), false, true).DefaultCellStyle.Format = "0.####";
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvHistory, "Currency", T("Currency", "币种"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvHistory, "MtReason", T("MtReason", "调价原因"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvHistory, "UserID", T("UserID", "创建人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvHistory, "ModifyTime", T("ModifyTime", "修改时间"), false, true);
        }

        private void BindData()
        {
            IList<MtrPrice> list;
            try
            {
                list = new MtrPriceDAL().GetD(dtFrom.Value.Date, dtTo.Value.Date.AddDays(1), txtMtrName.Text.Trim(), cbType.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetDtaErr", "获取数据失败！"));
                return;
            }
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<MtrPrice>(list);
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            MtrPrice cur = bsMain.Current as MtrPrice;
            if (cur == null)
            {
                bsHistory.DataSource = null;
                return;
            }
            if (cur.HistoryList == null)
            {
                try
                {
                    cur.HistoryList = new MtrPriceDAL().GetHistoryList(string.Empty, cur.MtrID);
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, T("GetErr", "获取历史价格失败"));
                    return;
                }
            }
            bsHistory.Position = 0;
            bsHistory.DataSource = cur.HistoryList;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmMtrPriceInfo frm = new FrmMtrPriceInfo(ManageType.Add, null))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    BindData();
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            MtrPrice cur = bsMain.Current as MtrPrice;
            if (cur == null)
            {
                return;
            }
            if (cur.IsAudit)
            {
                _MsgBox.ShowWarning(T("MtrPriceAudit", "物料价格已审核，不能编辑！"));
                return;
            }
            using (FrmMtrPriceInfo frm = new FrmMtrPriceInfo(ManageType.Edit, cur))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    BindData();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            MtrPrice cur = bsMain.Current as MtrPrice;
            if (cur == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureToDel", "是否确认删除选中的记录？")) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (!new MtrPriceDAL().Delete(cur))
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
            if (!UserRightCheck.CheckRight("MtrPriceAduit"))
            {
                return;
            }
            MtrPrice cur = bsMain.Current as MtrPrice;
            if (cur == null)
            {
                _MsgBox.ShowWarning(T("SelectMtr", "请先选择物料价格"));
                return;
            }
            if (cur.IsAudit)
            {
                _MsgBox.ShowWarning(T("MtrPriceIsAudit", "物料价格已经审核,请勿重复操作！"));
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureAudit", "确认审核选中的物料价格？")) != DialogResult.Yes)
            {
                return;
            }
            cur.IsAudit = true;
            cur.AuditUserID = Program.CurrentLoginUser.UserID;
            try
            {
                if (new MtrPriceDAL().UpdateIsAudit(cur))
                {
                    _MsgBox.ShowInfo(T("AuditOK", "审核完成！"));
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
            if (!UserRightCheck.CheckRight("MtrPriceAduit"))
            {
                return;
            }
            MtrPrice cur = bsMain.Current as MtrPrice;
            if (cur == null)
            {
                return;
            }
            if (!cur.IsAudit)
            {
                _MsgBox.ShowWarning(T("MtrPriceIsNoAudit", "选中的物料价格未进行审核！"));
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureUnAudit", "确认反审")) != DialogResult.Yes)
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
                        new MtrPriceDAL().UnAudit(t.DbTrans, cur);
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

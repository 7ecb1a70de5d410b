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

namespace IXTADOR.WMS.App.Mgr.PBOMMgr
{
    /// <summary>
    /// 产品BOM管理：审核或启用一个版本时，同品番的其它版本停用
    /// </summary>
    public partial class FrmPBOMMgr : Form
    {
        string catCode = "FrmPBOMMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmPBOMMgr()
        {
            InitializeComponent();
        }

        private string T(string id, string txt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, txt);
        }

        private void FrmPBOMMgr_Load(object sender, EventArgs e)
        {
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
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "PrdCode", T("PrdCode", "品番"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModelName", T("ModelName", "机种名"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "PrdName", T("PrdName", "品名"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "SName", T("SName", "客户"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Color", T("Color", "颜色"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "VersonNo", T("VersonNo", "版本号"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "IsAbleStatus", T("IsAbleStatus", "启用"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", T("UserID", "创建人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModifyTime", T("ModifyTime", "创建时间"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditStatus", T("AuditStatus", "审核状态"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditUserID", T("AuditUserID", "审核人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditTime", T("AuditTime", "审核时间"), false, true);
            FrmPBOMInfo.InitDetailCols(dgvDetail, T);
        }

        private void BindData()
        {
            IList<PBOM> list;
            try
            {
                list = new PBOMDAL().Get(txtPrdCode.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetDataErr", "获取BOM失败！"));
                return;
            }
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<PBOM>(list);
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            PBOM cur = bsMain.Current as PBOM;
            if (cur == null)
            {
                bsDetail.DataSource = null;
                return;
            }
            if (cur.DetailList == null)
            {
                try
                {
                    cur.DetailList = new PBOMDAL().GetDetail(string.Empty, cur.BID);
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, T("GetDetailErr", "获取BOM明细失败"));
                    return;
                }
            }
            bsDetail.Position = 0;
            bsDetail.DataSource = cur.DetailList;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmPBOMInfo frm = new FrmPBOMInfo())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    BindData();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            PBOM cur = bsMain.Current as PBOM;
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
                if (!new PBOMDAL().Delete(cur))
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

        /// <summary>
        /// 停用同品番所有版本，再将当前版本设为已审核并启用
        /// </summary>
        private void AuditAndEnable(PBOM cur)
        {
            PBOMDAL dal = new PBOMDAL();
            try
            {
                cur.IsAble = false;
                dal.Updateable(cur);
                cur.IsAble = true;
                cur.IsAudit = true;
                cur.AuditUserID = Program.CurrentLoginUser.UserID;
                if (dal.UpdateIsAudit(cur))
                {
                    _MsgBox.ShowInfo(T("AuditOK", "操作完成"));
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("AuditErr", "操作失败"));
            }
            BindData();
        }

        private void btnAudit_Click(object sender, EventArgs e)
        {
            if (!UserRightCheck.CheckRight("PBOMAduit"))
            {
                return;
            }
            PBOM cur = bsMain.Current as PBOM;
            if (cur == null)
            {
                _MsgBox.ShowWarning(T("SelectBOM", "请选择BOM！"));
                return;
            }
            if (cur.IsAudit)
            {
                _MsgBox.ShowWarning(T("BOMIsAudit", "BOM已审核！"));
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureAudit", "确认审核并启用选中的BOM？")) != DialogResult.Yes)
            {
                return;
            }
            AuditAndEnable(cur);
        }

        private void btnEnable_Click(object sender, EventArgs e)
        {
            if (!UserRightCheck.CheckRight("PBOMAduit"))
            {
                return;
            }
            PBOM cur = bsMain.Current as PBOM;
            if (cur == null)
            {
                return;
            }
            if (!cur.IsAudit || cur.IsAble)
            {
                _MsgBox.ShowWarning(T("BOMCannotEnable", "只能启用已审核且未启用的BOM！"));
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureEnable", "确认启用选中的BOM？同品番的其它版本将停用")) != DialogResult.Yes)
            {
                return;
            }
            AuditAndEnable(cur);
        }

        private void btnUnAudit_Click(object sender, EventArgs e)
        {
            if (!UserRightCheck.CheckRight("PBOMAduit"))
            {
                return;
            }
            PBOM cur = bsMain.Current as PBOM;
            if (cur == null)
            {
                return;
            }
            if (!cur.IsAudit)
            {
                _MsgBox.ShowWarning(T("BOMIsNoAudit", "选中的BOM未审核！"));
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureUnAudit", "确认反审选中的BOM？")) != DialogResult.Yes)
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
                        new PBOMDAL().UnAudit(t.DbTrans, cur);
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

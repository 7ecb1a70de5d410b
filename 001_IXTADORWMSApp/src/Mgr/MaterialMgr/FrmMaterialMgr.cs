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

namespace IXTADOR.WMS.App.Mgr.MaterialMgr
{
    /// <summary>
    /// 物料管理
    /// </summary>
    public partial class FrmMaterialMgr : Form
    {
        string catCode = "FrmMaterialMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMaterialMgr()
        {
            InitializeComponent();
        }

        private string T(string id, string txt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, txt);
        }

        private void FrmMaterialMgr_Load(object sender, EventArgs e)
        {
            dgvMain.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            dgvMain.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            try
            {
                // 空白项表示所有供应商
                IList<Supplier> sList = new SupplierDAL().GetA(string.Empty);
                sList.Insert(0, new Supplier { SName = string.Empty });
                cbSupplier.DisplayMember = "SName";
                cbSupplier.DataSource = sList;
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetSupplierErr", "获取供应商失败！"));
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
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "MtrSpec", T("MtrSpec", "规格"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Color", T("Color", "颜色"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "MaterialType", T("MaterialType", "物料类型"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "SName", T("SName", "供应商"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Currency", T("Currency", "币种"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "PrdCode", T("PrdCode", "品番"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", T("UserID", "创建人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModifyTime", T("ModifyTime", "创建时间"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditStatus", T("AuditStatus", "审核状态"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditUserID", T("AuditUserID", "审核人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditTime", T("AuditTime", "审核时间"), false, true);
        }

        private void BindData()
        {
            Supplier s = cbSupplier.SelectedItem as Supplier;
            IList<Material> list;
            try
            {
                list = new MaterialDAL().Get(txtMtrCode.Text.Trim(), s == null ? Guid.Empty : s.SID);
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetDataErr", "获取物料失败！"));
                return;
            }
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<Material>(list);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmMaterialInfo frm = new FrmMaterialInfo(ManageType.Add, null))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    bsMain.Add(frm.Instance);
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            Material obj = bsMain.Current as Material;
            if (obj == null)
            {
                return;
            }
            if (obj.IsAudit)
            {
                _MsgBox.ShowWarning(T("MtrIsAudit", "物料已审核，不能编辑！"));
                return;
            }
            using (FrmMaterialInfo frm = new FrmMaterialInfo(ManageType.Edit, obj))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    bsMain.ResetCurrentItem();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Material obj = bsMain.Current as Material;
            if (obj == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureToDel", "是否确认删除？")) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (!new MaterialDAL().Delete(obj))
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
            if (!UserRightCheck.CheckRight("MaterialAduit"))
            {
                return;
            }
            Material obj = bsMain.Current as Material;
            if (obj == null)
            {
                _MsgBox.ShowWarning(T("SelectMtr", "请选择物料！"));
                return;
            }
            if (obj.IsAudit)
            {
                _MsgBox.ShowWarning(T("MtrIsAudit", "物料已审核！"));
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureAudit", "确认审核选中的物料？")) != DialogResult.Yes)
            {
                return;
            }
            obj.IsAudit = true;
            obj.AuditUserID = Program.CurrentLoginUser.UserID;
            try
            {
                if (new MaterialDAL().UpdateIsAudit(obj))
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
            if (!UserRightCheck.CheckRight("MaterialAduit"))
            {
                return;
            }
            Material obj = bsMain.Current as Material;
            if (obj == null)
            {
                return;
            }
            if (!obj.IsAudit)
            {
                _MsgBox.ShowWarning(T("MtrIsNoAudit", "选中的物料未审核！"));
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureUnAudit", "确认反审选中的物料？")) != DialogResult.Yes)
            {
                return;
            }
            obj.IsAudit = false;
            obj.UnAuditUserID = Program.CurrentLoginUser.UserID;
            try
            {
                using (Trans t = new Trans())
                {
                    try
                    {
                        new MaterialDAL().UnAudit(t.DbTrans, obj);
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

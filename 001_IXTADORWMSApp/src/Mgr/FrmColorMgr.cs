using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 颜色管理：颜色名称框既是查询条件，也是新增的颜色名称
    /// </summary>
    public partial class FrmColorMgr : Form
    {
        string catCode = "FrmColorMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmColorMgr()
        {
            InitializeComponent();
        }

        private string T(string id, string txt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, txt);
        }

        private void FrmColorMgr_Load(object sender, EventArgs e)
        {
            dgvMain.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            dgvMain.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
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
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ColorName", T("ColorName", "颜色名称"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", T("UserID", "创建人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModifyTime", T("ModifyTime", "创建时间"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditStatus", T("AuditStatus", "审核状态"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditUserID", T("AuditUserID", "审核人"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditTime", T("AuditTime", "审核时间"), false, true);
        }

        private void BindData()
        {
            IList<Colors> list;
            try
            {
                list = new ColorsDAL().Get(txtColorName.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetDataErr", "获取颜色失败！"));
                return;
            }
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<Colors>(list);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            string colorName = txtColorName.Text.Trim();
            if (string.IsNullOrEmpty(colorName))
            {
                _MsgBox.ShowWarning(T("InputColorName", "请输入颜色名称！"));
                txtColorName.Focus();
                return;
            }
            Colors obj = new Colors { CID = Guid.NewGuid(), ColorName = colorName, UserID = Program.CurrentLoginUser.UserID };
            try
            {
                if (new ColorsDAL().Get(colorName).Count > 0)
                {
                    _MsgBox.ShowWarning(string.Format(T("ColorExists", "颜色：{0}已存在！"), colorName));
                    return;
                }
                new ColorsDAL().Add(obj);
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("SaveErr", "数据保存失败"));
                return;
            }
            BindData();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Colors obj = bsMain.Current as Colors;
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
                if (!new ColorsDAL().Delete(obj))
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
            if (!UserRightCheck.CheckRight("ColorAduit"))
            {
                return;
            }
            Colors obj = bsMain.Current as Colors;
            if (obj == null)
            {
                _MsgBox.ShowWarning(T("SelectColor", "请选择颜色！"));
                return;
            }
            if (obj.IsAudit)
            {
                _MsgBox.ShowWarning(T("ColorIsAudit", "颜色已审核！"));
                return;
            }
            if (_MsgBox.ShowQuestion(T("SureAudit", "确认审核选中的颜色？")) != DialogResult.Yes)
            {
                return;
            }
            obj.IsAudit = true;
            obj.AuditUserID = Program.CurrentLoginUser.UserID;
            try
            {
                if (new ColorsDAL().UpdateIsAudit(obj))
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

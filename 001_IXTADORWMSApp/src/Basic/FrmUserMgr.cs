/*
 * A user list with toolbar actions. Load sets the grid fonts from settings, builds four columns
 * and calls BindData. BindData puts the filtered users into the grid and the IDs of all users into
 * the copy-target combo. New and Edit open FrmUserInfo modally and then rebind or repaint, while
 * Delete, Reset and Copy ask for confirmation and call UserDAL. These actions work on
 * bsMain.Current, and local lists change only after the data layer succeeds.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.BaseInfo;
using IXTADOR.WMS.Entity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Basic
{
    /// <summary>
    /// 用户管理
    /// </summary>
    public partial class FrmUserMgr : Form
    {
        string catCode = "FrmUserMgr";
        /// <summary>
        /// Captured once at construction and compared in InitCols as an exact culture name.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmUserMgr()
        {
            InitializeComponent();
        }

        private void FrmUserMgr_Load(object sender, EventArgs e)
        {
            dgvMain.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            dgvMain.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            // Turned off before binding so the grid shows only the columns built in InitCols, not
            // one per User property.
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            // Exact matches only: for example "vi-VN" or "zh-TW" match neither branch and leave
            // the row-number header blank.
            if (lngCode == "zh-CN")
            {
                dgvMain.TopLeftHeaderCell.Value = "序号";
            }
            else if (lngCode == "vi")
            {
                dgvMain.TopLeftHeaderCell.Value = "số sê-ri";
            }

            // Each column is keyed by a User property name, with its header text looked up under
            // the same key.
            string strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserID", "用户编号");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "UserID", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserName", "用户姓名");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "UserName", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CharactorName", "角色");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "CharactorName", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "LastLoginTime", "最近登录时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "LastLoginTime", strText, false, true);
        }

        /// <summary>
        /// 绑定数据；复制权限的目标用户列表总是全部用户
        /// </summary>
        private void BindData()
        {
            IList<User> iList, allList;
            try
            {
                UserDAL dal = new UserDAL();
                iList = dal.Get(txtUserID.Text.Trim(), txtUserName.Text.Trim());
                // A second, unfiltered query feeds the copy-target combo.
                allList = dal.Get(string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "EXCode", "获取用户失败！"));
                // On failure the grid and combo keep their previous contents.
                return;
            }
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<User>(iList);
            dgvMain.AutoResizeColumns();
            // Cleared and refilled on every bind so added users appear as targets.
            cbTargetUser.Items.Clear();
            foreach (User u in allList)
            {
                cbTargetUser.Items.Add(u.UserID);
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmUserInfo frm = new FrmUserInfo(ManageType.Add, null))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The whole list is re-queried because the new user is not yet in the bound
                // collection.
                BindData();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Null when the grid is empty, in which case nothing happens.
            User editUser = bsMain.Current as User;
            if (editUser == null)
            {
                return;
            }
            using (FrmUserInfo frm = new FrmUserInfo(ManageType.Edit, editUser))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // FrmUserInfo changed this same User object in place, so repainting the current
                // row is enough.
                bsMain.ResetCurrentItem();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            User deleteUser = bsMain.Current as User;
            if (deleteUser == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToDel", "是否确认删除？")) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (!new UserDAL().Delete(deleteUser))
                {
                    // A false result leaves the grid and combo untouched with no message.
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "DelErr", "删除用户失败！"));
                return;
            }
            // The row and the target entry are removed locally instead of re-querying.
            bsMain.RemoveCurrent();
            cbTargetUser.Items.Remove(deleteUser.UserID);
        }

        private void btnResetPwd_Click(object sender, EventArgs e)
        {
            User user = bsMain.Current as User;
            if (user == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureReset", "确认将选中用户的密码重置为abc123？")) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                // No message is shown when ResetPwd returns false.
                if (new UserDAL().ResetPwd(user.UserID))
                {
                    _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ResetOK", "密码已重置为abc123"));
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ResetErr", "重置密码失败！"));
            }
        }

        /// <summary>
        /// 把选中用户的权限复制给工具栏中选择的目标用户
        /// </summary>
        private void btnCopyRight_Click(object sender, EventArgs e)
        {
            User source = bsMain.Current as User;
            // Taken as the combo's text, which holds a user ID.
            string target = cbTargetUser.Text;
            // For example, source "U01" with target "U01" is rejected, as is an empty target or no
            // selected row.
            if (source == null || string.IsNullOrEmpty(target) || target == source.UserID)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectTarget", "请选择源用户和另一个目标用户！"));
                return;
            }
            // Placeholder {0} receives the source ID and {1} the target ID.
            if (_MsgBox.ShowQuestion(string.Format(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureCopy", "确认将{0}的权限复制给{1}？"), source.UserID, target)) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (new UserDAL().CopyRoleRight(source.UserID, target))
                {
                    _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CopyOK", "权限复制成功"));
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CopyErr", "复制权限失败！"));
            }
        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The edit handler reads neither argument, so passing null is enough.
            this.btnEdit_Click(sender, null);
        }

        private void dgvMain_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Rows with a negative index are skipped.
            if (e.Row.Index < 0)
            {
                return;
            }
            // Shows a 1-based number, so the row at index 0 is labelled "1".
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
    }
}

/*
 * Manages roles and their menu-resource rights. The grid shows roles through bsMain, and the tree
 * lists resources as checkboxes. Whenever the current role changes, its CharactorRole rows are
 * loaded and the matching tree nodes are checked. Save Rights collects every checked node and
 * rewrites that role's rows. New and Edit go through FrmRoleInfo; Delete removes the role and then
 * its rights. On load, the tree must be built before the first bind so the initial checks have
 * nodes to land on.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Basic;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Basic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Basic
{
    /// <summary>
    /// 角色管理：角色及其菜单资源权限
    /// </summary>
    public partial class FrmRoleMgr : Form
    {
        string catCode = "FrmRoleMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmRoleMgr()
        {
            InitializeComponent();
        }

        private void FrmRoleMgr_Load(object sender, EventArgs e)
        {
            // Grid cell and header fonts take their size from the UI settings and keep the form's
            // font family, with headers in bold.
            dgvMain.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            dgvMain.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            InitCols();
            // 资源树要先建好，绑定角色时才能勾选其权限
            InitRightTree();
            BindData();
        }

        private void InitCols()
        {
            // Only zh-CN and vi get a row-number caption; other cultures leave the top-left header
            // cell empty.
            if (lngCode == "zh-CN")
            {
                dgvMain.TopLeftHeaderCell.Value = "序号";
            }
            else if (lngCode == "vi")
            {
                dgvMain.TopLeftHeaderCell.Value = "số sê-ri";
            }

            string strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CharactorNo", "角色编号");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "CharactorNo", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CharactorName", "角色名称");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "CharactorName", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CreateTime", "创建时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "CreateTime", strText, false, true);
        }

        private void InitRightTree()
        {
            IList<Resource> list;
            try
            {
                list = new ResourceDAL().Get();
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetResErr", "获取资源失败！"));
                return;
            }
            // If the resource query throws, this point is never reached and the tree keeps its
            // previous nodes, which on first load means none.
            tvRight.Nodes.Clear();
            AddNodes(tvRight.Nodes, list, null);
            tvRight.ExpandAll();
            if (tvRight.Nodes.Count > 0)
            {
                // ExpandAll can leave the view scrolled down; this brings the first root back into
                // view.
                tvRight.Nodes[0].EnsureVisible();
            }
        }

        /// <summary>
        /// 按ParentID建树；父资源不在列表中的作为根节点。节点Name为ResourceNo，Tag为资源ID
        /// </summary>
        private void AddNodes(TreeNodeCollection nodes, IList<Resource> list, Resource parent)
        {
            // Roots are resources whose ParentID matches no ID in the list. For example, A(ID 1,
            // ParentID 0) and B(ID 2, ParentID 1) give root A with child B. The p != parent check
            // stops a resource whose ParentID is its own ID from being added under itself and
            // recursing without end.
            foreach (Resource r in list.Where(p => parent == null ? !list.Any(q => q.ID == p.ParentID) : (p.ParentID == parent.ID && p != parent)))
            {
                TreeNode node = nodes.Add(r.ResourceNo, string.IsNullOrEmpty(r.ResourceName) ? r.ResourceNo : r.ResourceName);
                node.Tag = r.ID;
                AddNodes(node.Nodes, list, r);
            }
        }

        private void BindData()
        {
            IList<Charactor> list;
            try
            {
                list = new CharactorDAL().Get();
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "EXCode", "获取角色失败！"));
                return;
            }
            // Position is reset before the data source is swapped, so after a reload the current
            // row is the first role.
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<Charactor>(list);
            dgvMain.AutoResizeColumns();
            // Called directly so the tree's checks always match the current role after a reload,
            // independent of whether the binding source raised CurrentChanged.
            bsMain_CurrentChanged(null, null);
        }

        /// <summary>
        /// 勾选当前角色已有的权限
        /// </summary>
        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            Charactor charactor = bsMain.Current as Charactor;
            // Stays empty when there is no current role or the query fails, which clears every
            // check in the tree.
            List<int> ids = new List<int>();
            if (charactor != null)
            {
                try
                {
                    ids = new CharactorRoleDAL().Get(charactor.CharactorNo).Select(p => p.ResourceID).ToList();
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetRightErr", "获取角色权限失败！"));
                }
            }
            // Setting Checked from code raises AfterCheck with action Unknown, which
            // tvRight_AfterCheck ignores, so loading rights does not cascade to parents or
            // children.
            SetChecked(tvRight.Nodes, ids);
        }

        private void SetChecked(TreeNodeCollection nodes, List<int> ids)
        {
            foreach (TreeNode node in nodes)
            {
                // Tag holds the int resource ID set in AddNodes; a node whose ID is not in the
                // role's list is unchecked.
                node.Checked = ids.Contains((int)node.Tag);
                SetChecked(node.Nodes, ids);
            }
        }

        private void GetChecked(TreeNodeCollection nodes, Charactor charactor, IList<CharactorRole> list)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    // Name holds the ResourceNo from AddNodes. Parents checked by the cascade are
                    // collected as rows of their own, depth-first.
                    list.Add(new CharactorRole { CharactorNo = charactor.CharactorNo, ResourceID = (int)node.Tag, ResourceNo = node.Name });
                }
                GetChecked(node.Nodes, charactor, list);
            }
        }

        /// <summary>
        /// 用户勾选时子节点随之勾选或取消，勾选时上级节点也勾选
        /// </summary>
        private void tvRight_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only mouse or keyboard changes cascade; the Checked assignments below raise
            // AfterCheck with action Unknown and stop here, so no re-entry occurs.
            if (e.Action == TreeViewAction.Unknown)
            {
                return;
            }
            SetChildChecked(e.Node.Nodes, e.Node.Checked);
            // Checking a leaf under A > B also checks B and A. Unchecking a node clears its
            // subtree but leaves its ancestors checked.
            for (TreeNode p = e.Node.Parent; e.Node.Checked && p != null; p = p.Parent)
            {
                p.Checked = true;
            }
        }

        private void SetChildChecked(TreeNodeCollection nodes, bool isChecked)
        {
            foreach (TreeNode node in nodes)
            {
                node.Checked = isChecked;
                SetChildChecked(node.Nodes, isChecked);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmRoleInfo frm = new FrmRoleInfo(ManageType.Add, null))
            {
                // The new role's RowID is not known here, so on OK the whole list is reloaded (see
                // below).
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // AddCharactor不回写RowID，重新加载
                BindData();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            Charactor charactor = bsMain.Current as Charactor;
            if (charactor == null)
            {
                return;
            }
            using (FrmRoleInfo frm = new FrmRoleInfo(ManageType.Edit, charactor))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // FrmRoleInfo wrote the changes into this same Charactor object; ResetCurrentItem
                // only redraws its row.
                bsMain.ResetCurrentItem();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Charactor charactor = bsMain.Current as Charactor;
            if (charactor == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToDel", "是否确认删除？")) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                // A false result stops here, so the role's rights are kept and the row stays in
                // the grid.
                if (!new CharactorDAL().Delete(charactor))
                {
                    return;
                }
                // Rights are keyed by CharactorNo, so they are removed by role code once the role
                // itself is gone.
                new CharactorRoleDAL().Delete(charactor.CharactorNo);
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "DelErr", "删除角色失败！"));
                return;
            }
            // Removing the row moves the current item, which raises CurrentChanged and reloads the
            // tree checks for the next role.
            bsMain.RemoveCurrent();
        }

        /// <summary>
        /// 以树中勾选的资源替换当前角色的全部权限
        /// </summary>
        private void btnSaveRight_Click(object sender, EventArgs e)
        {
            Charactor charactor = bsMain.Current as Charactor;
            if (charactor == null)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectCharactor", "请选择角色！"));
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureSave", "确认保存选中角色的权限？")) != DialogResult.Yes)
            {
                return;
            }
            IList<CharactorRole> list = new List<CharactorRole>();
            GetChecked(tvRight.Nodes, charactor, list);
            try
            {
                CharactorRoleDAL dal = new CharactorRoleDAL();
                // All existing rights of the role are deleted first. With nothing checked, no
                // batch insert follows and the role ends up with no rights.
                dal.Delete(charactor.CharactorNo);
                if (list.Count > 0)
                {
                    dal.BatchAdd(list);
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "保存角色权限失败！"));
                return;
            }
            _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveOK", "权限保存成功"));
        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Any double-click, including one on a header, edits the current role; btnEdit_Click
            // does not read its event args, so passing null is harmless.
            this.btnEdit_Click(sender, null);
        }

        private void dgvMain_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Rows with a negative index are skipped because they have no position to number.
            if (e.Row.Index < 0)
            {
                return;
            }
            // The row header shows a 1-based number, so row index 0 displays "1".
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
    }
}

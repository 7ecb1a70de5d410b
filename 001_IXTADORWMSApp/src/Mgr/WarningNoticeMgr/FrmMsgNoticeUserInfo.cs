/*
 * Lets the user pick which users get notices for one notification function, then saves that
 * choice. The constructor loads the functions into cbxFunc with a placeholder at index 0 and binds
 * two grids: bsSelectedList holds the chosen MsgNoticeUserRecDetail rows and bsAllList the users
 * still available. Picking a function loads its detail rows and rebuilds allUserList without the
 * users already chosen, so a user shows in only one grid. Add and Remove move checked rows between
 * the grids. Save writes the selected list for the current function in a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;

namespace IXTADOR.WMS.App.Mgr.WarningNoticeMgr
{
    public partial class FrmMsgNoticeUserInfo : Form
    {
        /// <summary>
        /// In AddNew mode this becomes a new record whose DetailList starts empty. In Edit mode it
        /// is the record passed to the constructor. Callers read it back through Instance.
        /// </summary>
        private MsgNoticeUserRec instance;
        public MsgNoticeUserRec Instance { get { return instance; } }

        /// <summary>
        /// Decides whether cbxFunc is locked and whether users already assigned are taken out of
        /// the available list during construction.
        /// </summary>
        private ManageType mgrType;

        /// <summary>
        /// 所有用户
        /// </summary>
        private IList<User> allUserList;

        /// <summary>
        /// catCode and lngCode are the category and language keys for every multi-language text
        /// lookup. lngCode is the UI culture at the moment the form is created.
        /// </summary>
        private string catCode = "FrmMsgNoticeUserInfo";
        private string lngCode = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMsgNoticeUserInfo(ManageType mgrType, MsgNoticeUserRec obj)
        {
            // Must run first, because the grids and binding sources it creates are set up below.
            this.InitializeComponent();

            this.mgrType = mgrType;
            this.instance = obj;
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }

            System.Drawing.Font drawfont2 = new System.Drawing.Font(this.Font.Name, Program.Settings.UIConfig.FontSizeForGrid);
            System.Drawing.Font drawfont1 = new System.Drawing.Font(this.Font.Name, Program.Settings.UIConfig.FontSizeForGrid, System.Drawing.FontStyle.Bold);

            this.dgvSelectedList.DefaultCellStyle.Font = drawfont2;
            this.dgvSelectedList.ColumnHeadersDefaultCellStyle.Font = drawfont1;
            // With auto-generation off, only the columns built in InitCols appear, not every
            // property of the bound objects.
            this.dgvSelectedList.AutoGenerateColumns = false;
            this.dgvSelectedList.DataSource = this.bsSelectedList;

            this.dgvAllList.DefaultCellStyle.Font = drawfont2;
            this.dgvAllList.ColumnHeadersDefaultCellStyle.Font = drawfont1;
            this.dgvAllList.AutoGenerateColumns = false;
            this.dgvAllList.DataSource = this.bsAllList;

            InitCols();

            IList<MsgNoticeUserRec> allFunList = null;
            try
            {
                allFunList = new MsgNoticeUserDAL().Get();
            }
            catch (Exception ex)
            {
                string notice = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetErr", "获取通知功能列表失败");
                Program.ShowDBErrorDetailTips(ex, notice);
                // On failure the constructor stops here, so the combo stays unbound and no users
                // are loaded.
                return;
            }
            // The placeholder sits at index 0. btnAdd_Click rejects it by its FuncCode, and
            // btnSure_Click returns the combo to it after a save.
            allFunList.Insert(0, new MsgNoticeUserRec { FuncCode = "--SelectFuntion--", FuncDesc = "--All--" });
            this.cbxFunc.DisplayMember = "FuncDesc";
            // With ValueMember set to FuncID, setting SelectedValue later selects the item whose
            // FuncID matches.
            this.cbxFunc.ValueMember = "FuncID";
            this.cbxFunc.DataSource = allFunList;

            // 初始化详细数据
            if (this.mgrType == ManageType.AddNew)
            {
                this.instance = new MsgNoticeUserRec();
                this.instance.ModifyUserID = Program.CurrentLoginUser.UserID;
                this.instance.DetailList = new List<MsgNoticeUserRecDetail>();
                bsSelectedList.DataSource = this.instance.DetailList;
            }
            else
            {
                this.instance = obj;
                // Selecting the function runs cbxFunc_SelectedIndexChanged. The next lines then
                // lock the combo and rebind the selected grid to the passed record's own
                // DetailList.
                this.cbxFunc.SelectedValue = obj.FuncID;
                this.cbxFunc.Enabled = false;
                bsSelectedList.DataSource = this.instance.DetailList;
            }

            // This query has no try/catch, so a database error here leaves the constructor with an
            // exception.
            this.allUserList = new IXTADOR.WMS.Data.BaseInfo.UserDAL().GetUserID();
            if (this.mgrType == ManageType.Edit)
            {
                // Removes each already-assigned user, matched by UserID, from the available list.
                // AddNew needs no filtering because its selected list is still empty at this
                // point.
                foreach (MsgNoticeUserRecDetail item in (this.bsSelectedList.List as IList<MsgNoticeUserRecDetail>))
                {
                    User user = this.allUserList.Where(p => p.UserID == item.NoticeUserID).FirstOrDefault();
                    if (user != null)
                    {
                        this.allUserList.Remove(user);
                    }
                }
            }
            this.bsAllList.DataSource = this.allUserList;
        }

        /// <summary>
        /// Each grid gets a checkbox column bound to IsSelected and a text column for the user ID.
        /// The row-header caption is set only for zh-CN and vi; other cultures leave it blank.
        /// </summary>
        private void InitCols()
        {
            if (lngCode == "zh-CN")
            {
                dgvSelectedList.TopLeftHeaderCell.Value = "序号";
            }
            else if (lngCode == "vi")
            {
                dgvSelectedList.TopLeftHeaderCell.Value = "số sê-ri";
            }

            string displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IsSelected", "选择");
            Common._DataGridView.BuildCol<DataGridViewCheckBoxColumn>(dgvSelectedList, "IsSelected", displayTxt, false, true);

            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoticeUserID", "通知人员");
            Common._DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvSelectedList, "NoticeUserID", displayTxt, false, true);


            if (lngCode == "zh-CN")
            {
                dgvAllList.TopLeftHeaderCell.Value = "序号";
            }
            else if (lngCode == "vi")
            {
                dgvAllList.TopLeftHeaderCell.Value = "số sê-ri";
            }

            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IsSelected", "选择");
            Common._DataGridView.BuildCol<DataGridViewCheckBoxColumn>(dgvAllList, "IsSelected", displayTxt, false, true);

            displayTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserID", "人员");
            Common._DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvAllList, "UserID", displayTxt, false, true);
        }

        private void cbxFunc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An item that is not a MsgNoticeUserRec, or no selection, is ignored.
            MsgNoticeUserRec msgNoticeUser = cbxFunc.SelectedItem as MsgNoticeUserRec;
            if (msgNoticeUser == null) return;

            // DetailList is loaded from the database only the first time a function is picked. It
            // is then cached on the combo item, so switching away and back keeps unsaved changes.
            if (msgNoticeUser.DetailList == null)
            {
                msgNoticeUser.DetailList = new MsgNoticeUserDAL().GetDetail(msgNoticeUser.FuncID);
            }

            // Position is reset before the source is swapped, so the old index is not carried over
            // to a list that may be shorter.
            this.bsSelectedList.Position = 0;
            this.bsSelectedList.DataSource = msgNoticeUser.DetailList;

            // The full user list is fetched from the database again on every selection. Users
            // already in the selected list are then removed from it.
            this.allUserList = new IXTADOR.WMS.Data.BaseInfo.UserDAL().GetUserID();
            foreach (MsgNoticeUserRecDetail item in (this.bsSelectedList.List as IList<MsgNoticeUserRecDetail>))
            {
                User user = this.allUserList.Where(p => p.UserID == item.NoticeUserID).FirstOrDefault();
                if (user != null)
                {
                    this.allUserList.Remove(user);
                }
            }
            this.bsAllList.Position = 0;
            this.bsAllList.DataSource = this.allUserList;
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // At least one detail row is required. An empty list shows a warning and saves
            // nothing.
            IList<MsgNoticeUserRecDetail> detailList = this.bsSelectedList.List as IList<MsgNoticeUserRecDetail>;
            if (detailList == null || detailList.Count == 0)
            {
                IXTADOR.WMS.Common._MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectOne", "请至少选择一个需要通知的人员"));
                return;
            }

            // The save targets whatever function cbxFunc currently shows, not the Instance record.
            MsgNoticeUserRec currMaster = cbxFunc.SelectedItem as MsgNoticeUserRec;
            if (currMaster == null) return;

            try
            {
                using (System.Data.SqlClient.SqlConnection conn = IXTADOR.WMS.Data.CommonDAL.GetConnection())
                {
                    using (System.Data.SqlClient.SqlTransaction tran = IXTADOR.WMS.Data.CommonDAL.GetTranscation(conn))
                    {
                        try
                        {
                            MsgNoticeUserDAL msgNoticeUserDAL = new MsgNoticeUserDAL();
                            msgNoticeUserDAL.UpdateMain(tran, currMaster.FuncID, Program.CurrentLoginUser.UserID);
                            msgNoticeUserDAL.DeleteDetail(tran, currMaster.FuncID);
                            msgNoticeUserDAL.AddDetail(tran, detailList);
                            IXTADOR.WMS.Data.CommonDAL.CommitTransaction(tran);
                            IXTADOR.WMS.Common._MsgBox.ShowInfo("保存成功");
                        }
                        catch (Exception ex)
                        {
                            IXTADOR.WMS.Data.CommonDAL.RollbackTransaction(tran);

                            string notice = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "数据保存失败");
                            Program.ShowDBErrorDetailTips(ex, notice);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                string notice2 = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "OpenDBErr", "打开数据库连接及启用事务操作失败");
                Program.ShowDBErrorDetailTips(ex2, notice2);
                return;
            }
            // This is reached only after a commit. Going back to the placeholder runs the
            // selection handler, and setting DialogResult to OK closes a form shown modally.
            cbxFunc.SelectedIndex = 0;
            this.DialogResult = DialogResult.OK;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            MsgNoticeUserRec currMaster = cbxFunc.SelectedItem as MsgNoticeUserRec;
            if (currMaster == null)
            {
                IXTADOR.WMS.Common._MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SELECTFUN", "请先选择功能"));
                return;
            }
            // The placeholder counts as no selection, because details for it would have no real
            // function.
            if (currMaster.FuncCode == "--SelectFuntion--")
            {
                IXTADOR.WMS.Common._MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SELECTFUN", "请先选择功能"));
                return;
            }

            // Collects the users checked in the available grid. If none are checked, a warning is
            // shown.
            List<User> userList = (this.bsAllList.List as IList<User>).Where(p => p.IsSelected).ToList();
            if (userList == null || userList.Count == 0)
            {
                IXTADOR.WMS.Common._MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SELECTRIGHT", "请选择右边框需要通知的人员"));
                return;
            }

            // Each checked user becomes a detail row with the current FuncID and that user's
            // UserID, and is removed from allUserList. For example, if A and C are checked out of
            // A, B and C, two detail rows are added and only B stays available.
            foreach (User user in userList)
            {
                var detail = new MsgNoticeUserRecDetail();
                detail.FuncID = currMaster.FuncID;
                detail.NoticeUserID = user.UserID;
                this.bsSelectedList.Add(detail);
                this.allUserList.Remove(user);
            }
            this.bsSelectedList.ResetBindings(false);

            // Clears the checkboxes on the remaining users so an old selection is not added again.
            // ResetBindings then redraws both grids.
            foreach (User user in this.allUserList)
            {
                user.IsSelected = false;
            }
            this.bsAllList.ResetBindings(false);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<MsgNoticeUserRecDetail> detailList = (this.bsSelectedList.List as IList<MsgNoticeUserRecDetail>).Where(p => p.IsSelected).ToList();
            if (detailList == null || detailList.Count == 0)
            {
                IXTADOR.WMS.Common._MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SELECTLEFT", "请选择左边框需要删除的通知人员"));
                return;
            }

            // Each checked detail becomes a new User that carries only the UserID and is appended
            // to the available list. No other User fields are restored.
            foreach (var detail in detailList)
            {
                var user = new User();
                user.UserID = detail.NoticeUserID;
                this.bsAllList.Add(user);
                this.bsSelectedList.Remove(detail);
            }
            this.bsSelectedList.ResetBindings(false);
        }

        private void dgvSelectedList_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // A negative index means the row is not yet in the grid, so it gets no number.
            if (e.Row.Index < 0) return;
            // Row headers count from 1, so the row at index 0 shows "1".
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        private void dgvAllList_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.Row.Index < 0) return;
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
    }
}

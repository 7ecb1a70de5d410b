/*
 * Creates a new warning together with the users who receive it. On load, a grid is bound to the
 * users returned by UserDAL, with a checkbox column tied to IsSelected. On OK, the checked users
 * are collected and a WarningNotice is built with one WarningNoticeDetail per recipient. Header
 * and details are written in a single transaction. Instance holds the constructor's obj until a
 * save commits, and is then replaced by the new notice.
 */
using IXTADOR.WMS.App;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.BaseInfo;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace YL.MES.App
{
    /// <summary>
    /// 新增报警及其接收人，由FrmWarningMgr打开
    /// </summary>
    public partial class FrmWarningDetail : Form
    {
        string catCode = "FrmWarningDetail";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmWarningDetail(ManageType type, WarningNotice obj)
        {
            InitializeComponent();
            Instance = obj;
        }

        public WarningNotice Instance { get; private set; }

        private void FrmWarningDetail_Load(object sender, EventArgs e)
        {
            // With column generation off, only the three columns built below appear in the grid.
            dgvUser.AutoGenerateColumns = false;
            dgvUser.DataSource = bsUser;
            _DataGridView.BuildCol<DataGridViewCheckBoxColumn>(dgvUser, "IsSelected", Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IsSelected", "选择"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvUser, "UserID", Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserID", "用户编号"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvUser, "UserName", Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserName", "用户姓名"), true, true);
            try
            {
                // The user list is loaded with both arguments empty. If it fails, the error is
                // shown, no user can be checked, and OK will keep warning.
                bsUser.DataSource = new UserDAL().Get(string.Empty, string.Empty);
                dgvUser.AutoResizeColumns();
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetUserErr", "获取用户列表失败"));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // EndEdit commits a checkbox still being edited in the current cell; without it, the
            // last click may not yet be in IsSelected.
            dgvUser.EndEdit();
            // If the list is not an IList<User>, the cast yields null and selected is empty, which
            // triggers the warning below.
            IList<User> users = bsUser.List as IList<User>;
            List<User> selected = users == null ? new List<User>() : users.Where(p => p.IsSelected).ToList();
            if (txtWarningName.Text.Trim().Length == 0 || selected.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputAll", "请输入报警名称并选择报警接收人！"));
                return;
            }
            WarningNotice obj = new WarningNotice
            {
                WarnID = Guid.NewGuid(),
                WarningName = txtWarningName.Text.Trim(),
                WarningDetail = txtWarningDetail.Text.Trim(),
                UserID = Program.CurrentLoginUser.UserID,
                ModifyTime = DateTime.Now,
            };
            // Each detail gets its own DetailID and the notice's WarnID; only UserName is copied
            // from the chosen user.
            obj.DetailList = selected.Select(p => new WarningNoticeDetail { DetailID = Guid.NewGuid(), WarnID = obj.WarnID, UserName = p.UserName }).ToList();
            try
            {
                // Commit is called only after both inserts succeed. If either one throws, the
                // using block disposes Trans without calling Commit, and the error is shown.
                using (Trans trans = new Trans())
                {
                    WarningNoticeDAL.Add(trans.DbTrans, obj);
                    WarningNoticeDAL.AddDetail(trans.DbTrans, obj.DetailList);
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "保存报警失败"));
                return;
            }
            Instance = obj;
            this.DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Exercises the user, role, notice-recipient and warning-event screens through their own button
 * handlers, then checks both the rows bound on the screen and the database through the data-access
 * classes. Screens are opened as tabs of a shown FrmMain. Rows are read from each screen's
 * BindingSource and selected by moving its Position. Edit dialogs are driven by handlers queued on
 * a Dialogs instance before the button that shows them is clicked. Users created here get the
 * password abc123, which CanLogIn and SignIn then use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using IXTADOR.WMS.App;
using IXTADOR.WMS.App.Basic;
using IXTADOR.WMS.App.Mgr;
using IXTADOR.WMS.App.Mgr.WarningNoticeMgr;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.BaseInfo;
using IXTADOR.WMS.Data.Basic;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using Xunit;

namespace IXTADOR.WMS.Tests
{
    /// <summary>
    /// Users, roles, notice recipients and warning events (J09, J10, J12, J13 with J05).
    /// </summary>
    [Collection("db")]
    public class SystemScreensTests
    {
        /// <summary>
        /// The prefix plus eight hex digits of a new Guid keeps ids and names unique in the shared
        /// database.
        /// </summary>
        private static string NewId(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>Opens a screen through the shown FrmMain's menu handler, so the screen loads as a tab.</summary>
        private static T Open<T>(string handler) where T : Form
        {
            // Each call builds and shows its own FrmMain, so the screen's tab lives in a fresh
            // window.
            var main = new FrmMain();
            main.Show();
            return AppSession.Open<T>(main, handler);
        }

        private static void Click(Form form, string handler) => TestEnv.Call(form, handler, null, EventArgs.Empty);

        private static T Ctl<T>(Form form, string name) => TestEnv.Field<T>(form, name);

        /// <summary>
        /// The BindingSource's list is cast to IList&lt;T&gt;, so the caller must name the row type
        /// the screen binds or the cast throws.
        /// </summary>
        private static IList<T> Rows<T>(Form form, string bs = "bsMain") => (IList<T>)Ctl<BindingSource>(form, bs).List;

        private static void Select<T>(Form form, Func<T, bool> row)
        {
            BindingSource bs = Ctl<BindingSource>(form, "bsMain");
            // Position becomes the index of the first matching row; with no match FindIndex gives
            // -1.
            bs.Position = Rows<T>(form).ToList().FindIndex(p => row(p));
        }

        private static bool CanLogIn(string userId, string pwd)
        {
            // The plain password is hashed the way it is stored before UserDAL.Get is asked, and
            // its out flag is the result.
            new UserDAL().Get(userId, _DataFun._String.GetHash(pwd), out bool ok);
            return ok;
        }

        private static void AddUser(string userId, string charactorNo)
        {
            // Every user added here has the password abc123, stored hashed.
            new UserDAL().Add(new User { UserID = userId, UserName = userId, Password = _DataFun._String.GetHash("abc123"), CharactorNo = charactorNo });
        }

        /// <summary>
        /// Single also requires exactly one recipient function with the code MajorAlarm.
        /// </summary>
        private static MsgNoticeUserRec MajorAlarm() => new MsgNoticeUserDAL().Get().Single(p => p.FuncCode == "MajorAlarm");

        private static void FillUser(FrmUserInfo f, string id, string name, string charactorNo)
        {
            Ctl<TextBox>(f, "txtUserID").Text = id;
            Ctl<TextBox>(f, "txtUserName").Text = name;
            // The role is picked by its number through SelectedValue.
            Ctl<ComboBox>(f, "cbCharactor").SelectedValue = charactorNo;
            Click(f, "btnOK_Click");
        }

        [Fact]
        public void UserScreenAddsEditsResetsPasswordCopiesRightsAndDeletes()
        {
            AppSession.SignIn();
            string id = NewId("u"), id2 = NewId("v"), roleNo = Program.CurrentLoginUser.CharactorNo;
            using (var dialogs = new Dialogs())
            {
                var frm = Open<FrmUserMgr>("tsmiUserMgr_Click");
                foreach (string u in new[] { id, id2 })
                {
                    // A handler is queued before each New click, and each is used once and then
                    // removed, so each dialog saves its own id.
                    dialogs.On<FrmUserInfo>(f => FillUser(f, u, "姓名" + u, roleNo));
                    Click(frm, "btnNew_Click");
                }
                Assert.Contains(Rows<User>(frm), p => p.UserID == id && p.CharactorNo == roleNo && p.UserName == "姓名" + id);
                Assert.True(CanLogIn(id, "abc123"));

                Select<User>(frm, p => p.UserID == id);
                // Only the name is changed before OK.
                dialogs.On<FrmUserInfo>(f => { Ctl<TextBox>(f, "txtUserName").Text = "改名"; Click(f, "btnOK_Click"); });
                Click(frm, "btnEdit_Click");
                // The new name must reach both the database and the row bound on the screen.
                Assert.Equal("改名", new UserDAL().Get(id, null).Single().UserName);
                Assert.Equal("改名", ((User)Ctl<BindingSource>(frm, "bsMain").Current).UserName);

                // The password is changed outside the screen so the reset can be seen to restore
                // abc123.
                new UserDAL().ChangePwd(id, _DataFun._String.GetHash("abc123"), _DataFun._String.GetHash("other"));
                Click(frm, "btnResetPwd_Click");
                Assert.True(CanLogIn(id, "abc123"));

                // The first user gets one right with the first resource; copying rights to id2
                // must give id2 that same resource.
                int resId = new ResourceDAL().Get().First().ID;
                new UserRoleDAL().BatchAdd(new List<UserRole> { new UserRole { UserID = id, ResourceID = resId } });
                Ctl<ToolStripComboBox>(frm, "cbTargetUser").SelectedItem = id2;
                Click(frm, "btnCopyRight_Click");
                // GetByRes reports through copied whether id2, with password abc123, holds that
                // resource.
                new UserDAL().GetByRes(id2, _DataFun._String.GetHash("abc123"), resId, out bool copied);
                Assert.True(copied);

                Select<User>(frm, p => p.UserID == id2);
                // Delete must remove id2 from both the database and the screen's list.
                Click(frm, "btnDelete_Click");
                Assert.Empty(new UserDAL().Get(id2, null));
                Assert.DoesNotContain(Rows<User>(frm), p => p.UserID == id2);
            }
        }

        [Fact]
        public void DuplicateUserIdRoleNumberOrRoleNameIsRefusedButARoleKeepsItsOwnName()
        {
            AppSession.SignIn();
            var admin = new CharactorDAL().Get().Single(p => p.CharactorNo == Program.CurrentLoginUser.CharactorNo);
            using (var dialogs = new Dialogs())
            {
                var user = new FrmUserInfo(ManageType.Add, null);
                user.Show();
                // Each refused save adds one message, in order: a user id already held by admin,
                // then the role number of admin's role, then admin's role name under a new number.
                FillUser(user, "admin", "重复", admin.CharactorNo);
                Assert.NotEqual(DialogResult.OK, user.DialogResult);
                user.Close();
                Assert.Single(new UserDAL().Get("admin", null));

                var role = new FrmRoleInfo(ManageType.Add, null);
                Ctl<TextBox>(role, "txtCharactorNo").Text = admin.CharactorNo;
                Ctl<TextBox>(role, "txtCharactorName").Text = NewId("名");
                Click(role, "btnOK_Click");
                Ctl<TextBox>(role, "txtCharactorNo").Text = NewId("r");
                Ctl<TextBox>(role, "txtCharactorName").Text = admin.CharactorName;
                Click(role, "btnOK_Click");
                Assert.NotEqual(DialogResult.OK, role.DialogResult);
                Assert.Equal(new[] { "用户编号已存在！", "角色编号已存在！", "角色名称已存在！" }, dialogs.Messages);

                // Saving admin's own role unchanged in edit mode succeeds, so a role's own name
                // does not count as a duplicate.
                var edit = new FrmRoleInfo(ManageType.Edit, admin);
                Click(edit, "btnOK_Click");
                Assert.Equal(DialogResult.OK, edit.DialogResult);
            }
        }

        [Fact]
        public void UserOfANewRoleWithOneRightSeesOnlyThatMenuItemEnabled()
        {
            AppSession.SignIn();
            string no = NewId("r"), user = NewId("u");
            using (var dialogs = new Dialogs())
            {
                var frm = Open<FrmRoleMgr>("tsmiRoleMgr_Click");
                dialogs.On<FrmRoleInfo>(f =>
                {
                    Ctl<TextBox>(f, "txtCharactorNo").Text = no;
                    Ctl<TextBox>(f, "txtCharactorName").Text = "角色" + no;
                    Click(f, "btnOK_Click");
                });
                Click(frm, "btnNew_Click");
                Select<Entity.Basic.Charactor>(frm, p => p.CharactorNo == no);
                TreeView tv = Ctl<TreeView>(frm, "tvRight");
                // A newly added role starts with no rights checked.
                Assert.DoesNotContain(Flatten(tv.Nodes), n => n.Checked);
                // The right node is found by its key, UserMgr, searching all levels.
                tv.Nodes.Find("UserMgr", true).Single().Checked = true;
                Click(frm, "btnSaveRight_Click");
                // Saving must store exactly that one right for the role.
                Assert.Equal("UserMgr", new CharactorRoleDAL().Get(no).Single().ResourceNo);
            }

            AddUser(user, no);
            AppSession.SignIn(user, "abc123");
            var main = new FrmMain();
            MenuStrip menu = Ctl<MenuStrip>(main, "menuStripMain");
            // CheckRole is called directly on the main menu strip; the window is never shown.
            TestEnv.Call(main, "CheckRole", Program.CurrentLoginUser, menu);
            // Top-level menus other than Windows and Help supply only their sub-items; those are
            // flattened and kept when enabled with a non-empty string Tag.
            var enabled = menu.Items.OfType<ToolStripMenuItem>().Where(p => p.Name != "tsmiWindows" && p.Name != "tsmiHelp")
                .SelectMany(p => p.DropDownItems.Cast<ToolStripItem>()).SelectMany(Items).Where(p => p.Tag is string && (string)p.Tag != "" && p.Enabled).Select(p => (string)p.Tag);
            // Distinct allows several items to share a tag; UserMgr must be the only one enabled.
            Assert.Equal(new[] { "UserMgr" }, enabled.Distinct());
        }

        /// <summary>
        /// Depth-first list of every node at every level.
        /// </summary>
        private static IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));

        /// <summary>
        /// Depth-first list of an item and everything under it; items that are not menu items
        /// contribute only themselves.
        /// </summary>
        private static IEnumerable<ToolStripItem> Items(ToolStripItem item) =>
            new[] { item }.Concat(item is ToolStripMenuItem m ? m.DropDownItems.Cast<ToolStripItem>().SelectMany(Items) : Enumerable.Empty<ToolStripItem>());

        [Fact]
        public void RecipientsOfAFunctionAreAddedThroughTheInfoDialogAndDeleted()
        {
            AppSession.SignIn();
            string user = NewId("u");
            AddUser(user, Program.CurrentLoginUser.CharactorNo);
            using (var dialogs = new Dialogs())
            {
                var frm = Open<FrmMsgNoticeUserMgr>("tsmiMsgNoticeUserMgr_Click");
                Guid funcID = MajorAlarm().FuncID;
                // Making the MajorAlarm function's row current means Edit opens its recipients.
                Select<MsgNoticeUserRec>(frm, p => p.FuncID == funcID);
                dialogs.On<FrmMsgNoticeUserInfo>(f =>
                {
                    Rows<User>(f, "bsAllList").Single(p => p.UserID == user).IsSelected = true;
                    Click(f, "btnAdd_Click");
                    // The save shows a message box, so it runs from the dialog's own loop.
                    f.BeginInvoke(new Action(() => Click(f, "btnSure_Click")));
                });
                Click(frm, "btnEdit_Click");
                // The new recipient must appear in the screen's detail list and in the database.
                Assert.Contains(Rows<MsgNoticeUserRecDetail>(frm, "bsDetail"), p => p.NoticeUserID == user);
                Assert.Contains(new MsgNoticeUserDAL().GetDetail(funcID), p => p.NoticeUserID == user);

                Select<MsgNoticeUserRec>(frm, p => p.FuncID == funcID);
                // Deleting the function's recipients must leave none, on screen or stored.
                Click(frm, "btnDelete_Click");
                Assert.Empty(Rows<MsgNoticeUserRecDetail>(frm, "bsDetail"));
                Assert.Empty(new MsgNoticeUserDAL().GetDetail(funcID));
            }
        }

        [Fact]
        public void RaisedWarningReachesItsRecipientsNoticeWindowAndIsReleased()
        {
            AppSession.SignIn();
            string user = NewId("u"), name = NewId("W");
            AddUser(user, Program.CurrentLoginUser.CharactorNo);
            // The recipient is linked to the major-alarm function in a committed transaction
            // before the warning is raised.
            using (Trans trans = new Trans())
            {
                new MsgNoticeUserDAL().AddDetail(trans.DbTrans, new List<MsgNoticeUserRecDetail> { new MsgNoticeUserRecDetail { FuncID = MajorAlarm().FuncID, NoticeUserID = user } });
                trans.Commit();
            }
            using (var dialogs = new Dialogs())
            {
                var frm = Open<FrmWarningEventMgr>("tsmiWarningNoticeMgr_Click");
                dialogs.On<FrmWarningEventInfo>(f =>
                {
                    Ctl<TextBox>(f, "txtWarnName").Text = name;
                    Ctl<TextBox>(f, "txtWarnDesc").Text = "详情" + name;
                    Click(f, "btnOK_Click");
                });
                Click(frm, "btnNew_Click");
                WarningNoticeRec warn = Rows<WarningNoticeRec>(frm).Single(p => p.WarnName == name);
                // A new warning records its creator and keeps ReleaseTime at DateTime.MinValue
                // until it is released.
                Assert.Equal("admin", warn.CreateUserID);
                Assert.Equal(DateTime.MinValue, warn.ReleaseTime);

                Select<WarningNoticeRec>(frm, p => p.WarnName == name);
                Click(frm, "btnRelease_Click");
                // The row is read from the list again after release.
                warn = Rows<WarningNoticeRec>(frm).Single(p => p.WarnName == name);
                Assert.Equal("admin", warn.ReleaseUserID);
                Assert.NotEqual(DateTime.MinValue, warn.ReleaseTime);

                // The recipient logs in: FrmMain's notice poll shows the warning in FrmShowNotice.
                AppSession.SignIn(user, "abc123");
                var main = new FrmMain();
                main.Show();
                FrmShowNotice notice = null;
                var sw = Stopwatch.StartNew();
                // Messages are pumped for up to 20 seconds so FrmMain's own timer opens the
                // notice, rather than calling its check by hand.
                while (notice == null && sw.ElapsedMilliseconds < 20000)
                {
                    Application.DoEvents();
                    notice = main.MdiChildren.OfType<FrmShowNotice>().FirstOrDefault();
                }
                // The timer is stopped and the window hidden before asserting, as Leave does in
                // the shell tests.
                TestEnv.Field<System.Timers.Timer>(main, "msgT").Stop();
                main.Hide();
                Assert.NotNull(notice);
                // The expected content is the warning name, a CRLF, then the description after its
                // label.
                Assert.Contains(name + "\r\n详细信息:详情" + name, notice.Content);
            }
        }
    }
}

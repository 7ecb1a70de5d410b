/*
 * Drives the application shell end to end against the test database. Helpers seed users and rights
 * by SQL, show FrmMain and pump its message loop, and log in through FrmLogin's OK handler. Each
 * test then checks the windows, menus, tabs, message boxes and database rows that result.
 * Non-public fields and handlers are reached through TestEnv.Field and TestEnv.Call, and a Dialogs
 * instance answers message boxes and records their texts in order. Tests that show FrmMain end
 * with Leave, so its notice timer does not keep running into later tests on the shared database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.App;
using IXTADOR.WMS.App.Basic;
using IXTADOR.WMS.App.About;
using IXTADOR.WMS.Common;
using Xunit;

namespace IXTADOR.WMS.Tests
{
    /// <summary>
    /// The shell: start (J01), login (J03), main window (J04), notices (J05), register (J07), password (J11).
    /// </summary>
    [Collection("db")]
    public class ShellTests
    {
        /// <summary>A new user whose role holds the given rights.</summary>
        private static string NewUser(string password, params string[] rights)
        {
            // The id is "u" plus eight hex digits of a new Guid, which keeps each seeded user and
            // role distinct among tests sharing the database.
            string id = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The role uses the id as both number and name, so the user row below can point its
            // CharactorNo at it.
            TestEnv.Sql("INSERT INTO T_Charactor (RowID, CharactorNo, CharactorName, CreateTime) VALUES (NEWID(), @id, @id, GETDATE())", "@id", id);
            foreach (string right in rights)
            {
                // Each right is looked up by ResourceNo in T_Resource; a name with no matching
                // resource inserts no row, so the role simply lacks it.
                TestEnv.Sql("INSERT INTO T_CharactorRole (CharactorNo, ResourceID) SELECT @id, ID FROM T_Resource WHERE ResourceNo = @no", "@id", id, "@no", right);
            }
            // The password is stored hashed with _DataFun._String.GetHash, the same function
            // CanLogIn uses on the plain password, so signing in with the plain text works.
            TestEnv.Sql("INSERT INTO T_User (UserID, UserName, Password, CharactorNo, CreateTime, LastLoginTime) VALUES (@id, @id, @pwd, @id, GETDATE(), GETDATE())",
                "@id", id, "@pwd", _DataFun._String.GetHash(password));
            return id;
        }

        /// <summary>Main after the login: FrmMain shown, its Load and Shown (side tree, first notice poll) run.</summary>
        private static FrmMain ShowMain()
        {
            var main = new FrmMain();
            main.Show();
            // Twenty rounds of DoEvents with 10 ms sleeps, about 200 ms, give the queued Load and
            // Shown work time to run before the test inspects the window.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return main;
        }

        /// <summary>Hides the window with its notice poll stopped (closing asks a question).</summary>
        private static void Leave(FrmMain main)
        {
            // Stopping msgT keeps its ticks from acting on a hidden window while later tests run.
            TestEnv.Field<System.Timers.Timer>(main, "msgT").Stop();
            main.Hide();
        }

        /// <summary>
        /// The form is never shown: both text boxes are filled and the OK handler is invoked
        /// directly, and the caller reads DialogResult and LoginUser to see the outcome.
        /// </summary>
        private static FrmLogin TryLogin(string userId, string password)
        {
            var login = new FrmLogin();
            TestEnv.Field<TextBox>(login, "txtUserID").Text = userId;
            TestEnv.Field<TextBox>(login, "txtPwd").Text = password;
            TestEnv.Call(login, "btnOK_Click", null, EventArgs.Empty);
            return login;
        }

        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            // Flattens the menu depth first, each item followed by everything under it; OfType
            // drops entries that are not menu items, such as separators.
            return items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(Items(i.DropDownItems)));
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            // The same depth-first flattening for tree nodes, so checks cover nested nodes as well
            // as roots.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        /// <summary>
        /// Holding the mutex in this process makes Program.Main see a running instance; it is
        /// expected to report that in exactly one message box.
        /// </summary>
        [Fact]
        public void SecondStartIsRefusedWhileOneRuns()
        {
            // The running client's own mutex (the name comes from Application.ProductName as it sees it).
            Assert.True(_SingleAPP.CreateMutex());
            using (var dialogs = new Dialogs())
            {
                // The cast to object passes the empty array as Main's single argument rather than
                // as Call's params array.
                TestEnv.Call(typeof(Program), "Main", (object)new string[0]);
                Assert.Equal(new[] { "程序已经运行！" }, dialogs.Messages);
            }
        }

        [Fact]
        public void AdminLogsInAndGetsEveryMenuTheWorkTableAndALogEntry()
        {
            // The admin's LastLoginTime is read before SignIn so the test can require that it
            // moves forward.
            var before = (DateTime)TestEnv.Sql("SELECT LastLoginTime FROM T_User WHERE UserID = 'admin'");
            AppSession.SignIn();
            Assert.True((DateTime)TestEnv.Sql("SELECT LastLoginTime FROM T_User WHERE UserID = 'admin'") > before);
            FrmMain main = ShowMain();
            try
            {
                Assert.Equal("IXTADOR WMS", main.Text);
                // Every menu item at every depth must be enabled for admin; the item's name is the
                // failure text.
                Assert.All(Items(main.MainMenuStrip.Items), i => Assert.True(i.Enabled, i.Name));
                var tabs = TestEnv.Field<JacksiroKe.MdiTabCtrl.TabControl>(main, "tabControl1");
                // Single also requires the work table to be the only tab open right after login.
                Assert.IsType<FrmWorkTable>(tabs.TabPages.Single().Form);
                // Login must have written a log row for admin with the detail text given here.
                Assert.NotNull(TestEnv.Sql("SELECT TOP 1 ID FROM T_Log WHERE UserID = 'admin' AND OperDetail = @d", "@d", "登录系统"));
            }
            finally
            {
                Leave(main);
            }
        }

        [Fact]
        public void UserWithOneRightGetsOnlyThatItemInMenuAndTree()
        {
            // The new user's role holds only the UserMgr right.
            AppSession.SignIn(NewUser("pw1", "UserMgr"), "pw1");
            FrmMain main = ShowMain();
            try
            {
                // Of the tagged items under the checked menus (Help is not checked) only that one is enabled.
                var menu = Items(main.MainMenuStrip.Items).ToDictionary(i => i.Name);
                // Only items with a string Tag and a parent menu count, which leaves out top-level
                // menus and anything under tsmiHelp.
                var tagged = menu.Values.Where(i => i.Tag is string && i.OwnerItem != null && i.OwnerItem.Name != "tsmiHelp");
                Assert.Equal(new[] { "tsmiUserMgr" }, tagged.Where(i => i.Enabled).Select(i => i.Name));
                // The side tree holds enabled items only, that one among them.
                var tvMenuEx = TestEnv.Field<TreeView>(main, "tvMenuEx");
                var tree = Nodes(tvMenuEx.Nodes).ToList();
                // Each node in the side tree must share its Name with a menu item that is enabled,
                // so disabled items never reach the tree.
                Assert.All(tree, n => Assert.True(menu.ContainsKey(n.Name) && menu[n.Name].Enabled, n.Text));
                // Its node opens the screen as a tab.
                TreeNode node = tree.Single(n => n.Name == "tsmiUserMgr");
                // The handler is invoked directly with a left click on the node, as the tree would
                // raise it.
                TestEnv.Call(main, "tvMenuEx_NodeMouseClick", tvMenuEx, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
                Assert.Contains(TestEnv.Field<JacksiroKe.MdiTabCtrl.TabControl>(main, "tabControl1").TabPages, p => p.Form is FrmUserMgr);
            }
            finally
            {
                Leave(main);
            }
        }

        [Fact]
        public void WrongPasswordOrEmptyFieldIsRefused()
        {
            // Both attempts share one Dialogs, so the messages come in attempt order: wrong
            // password first, then the empty field.
            using (var dialogs = new Dialogs())
            {
                FrmLogin wrong = TryLogin("admin", "abc124");
                FrmLogin empty = TryLogin("admin", "");
                Assert.NotEqual(DialogResult.OK, wrong.DialogResult);
                // A refused login leaves LoginUser null.
                Assert.Null(wrong.LoginUser);
                Assert.NotEqual(DialogResult.OK, empty.DialogResult);
                Assert.Equal(new[] { "用户名或密码错误！", "请输入用户名和密码！" }, dialogs.Messages);
            }
        }

        [Fact]
        public void ScreenOpensOnceAndAnEleventhTabIsRefused()
        {
            AppSession.SignIn();
            FrmMain main = ShowMain();
            var tabs = TestEnv.Field<JacksiroKe.MdiTabCtrl.TabControl>(main, "tabControl1");
            try
            {
                using (var dialogs = new Dialogs())
                {
                    TestEnv.Call(main, "tsmiColorMgr_Click", null, null);
                    TestEnv.Call(main, "tsmiColorMgr_Click", null, null);
                    // Two tabs: the work table opened at login plus the color screen; the repeated
                    // click does not add a second copy.
                    Assert.Equal(2, tabs.TabPages.Count);
                    foreach (string item in new[] { "tsmiUserMgr", "tsmiRoleMgr", "tsmiDocMgr", "tsmiBoxStockQuery", "tsmiMaterialMgr", "tsmiKanbanMgr", "tsmiStkInRecQuery", "tsmiStockDetailQuery", "tsmiStockQuery" })
                    {
                        TestEnv.Call(main, item + "_Click", null, null);
                    }
                    // Two tabs plus nine screens would make 11; the count stays at 10, so the
                    // ninth screen was refused with the limit message checked next.
                    Assert.Equal(10, tabs.TabPages.Count);
                    Assert.Contains(dialogs.Messages, m => m.StartsWith("为了保证软件的运行速度，系统最多允许打开10个标签页！"));
                }
            }
            finally
            {
                Leave(main);
            }
        }

        [Fact]
        public void UsersNoticeIsShownInOneNoticeWindowUntilTheUserClosesIt()
        {
            // The user is made a recipient of the major-alarm function, and one notice for it is
            // raised before login.
            string user = NewUser("pw5");
            Guid majorAlarm = new Guid("00000000-0000-0000-0002-000000000001");
            string raise = "INSERT INTO CurrMsgNoticeRec (RecID, FuncID, CreateTime, CreateUserID) VALUES (NEWID(), @f, GETDATE(), 'admin')";
            TestEnv.Sql("INSERT INTO MsgNoticeUserRecDetail (DetailID, FuncID, NoticeUserID) VALUES (NEWID(), @f, @u)", "@f", majorAlarm, "@u", user);
            TestEnv.Sql(raise, "@f", majorAlarm);
            AppSession.SignIn(user, "pw5");
            FrmMain main = ShowMain();
            // poll runs the notice check by hand through Execute, pumps messages and returns the
            // one notice child window, or null; SingleOrDefault also fails the test if two are
            // open.
            Func<FrmShowNotice> poll = () =>
            {
                TestEnv.Call(main, "Execute", null, null);
                Application.DoEvents();
                return main.MdiChildren.OfType<FrmShowNotice>().SingleOrDefault();
            };
            try
            {
                FrmShowNotice notice = poll();
                Assert.Contains("重大报警", notice.Content);
                // closed by the user: read, so the next poll shows nothing until a new notice is raised
                notice.Close();
                Assert.Null(poll());
                // Raising the same function again counts as a new notice and must bring the window
                // back.
                TestEnv.Sql(raise, "@f", majorAlarm);
                Assert.NotNull(poll());
            }
            finally
            {
                Leave(main);
            }
        }

        [Fact]
        public void ChangedPasswordLetsTheNewOneInAndNotTheOld()
        {
            string user = NewUser("old1");
            AppSession.SignIn(user, "old1");
            using (var dialogs = new Dialogs())
            using (var frm = new FrmChangePwd())
            {
                // The first OK uses a wrong old password and must be refused; the second, with the
                // right one, succeeds.
                TestEnv.Field<TextBox>(frm, "txtOldPwd").Text = "old2";
                TestEnv.Field<TextBox>(frm, "txtNewPwd").Text = "new1";
                TestEnv.Field<TextBox>(frm, "txtConfirmPwd").Text = "new1";
                TestEnv.Call(frm, "btnOK_Click", null, EventArgs.Empty);
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                TestEnv.Field<TextBox>(frm, "txtOldPwd").Text = "old1";
                TestEnv.Call(frm, "btnOK_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, frm.DialogResult);

                // The new password now logs in and the old one does not, so the stored hash was
                // replaced.
                Assert.Equal(DialogResult.OK, TryLogin(user, "new1").DialogResult);
                Assert.NotEqual(DialogResult.OK, TryLogin(user, "old1").DialogResult);
                // A successful login shows no box, so three messages are expected: wrong old
                // password, change succeeded, refused old login.
                Assert.Equal(new[] { "原密码错误！", "密码修改成功！", "用户名或密码错误！" }, dialogs.Messages);
            }
        }

        [Fact]
        public void RegistrationRefusesAKey()
        {
            using (var main = new FrmMain())
            using (var dialogs = new Dialogs().On<frmReg>(f =>
            {
                // The handler runs when frmReg shows modally and fills in the key the test expects
                // to be rejected.
                TestEnv.Field<TextBox>(f, "txtKey").Text = "8F3A-22C1-9B7E-04D6";
                // Posting the OK click and Close lets this handler return so the dialog's modal
                // loop keeps pumping; the message box from OK then runs inside it and is answered
                // by the same Dialogs timer.
                f.BeginInvoke(new Action(() =>
                {
                    TestEnv.Call(f, "btnOK_Click", null, EventArgs.Empty);
                    f.Close();
                }));
            }))
            {
                // The menu handler shows frmReg modally and returns only after the posted Close.
                TestEnv.Call(main, "tsmiReg_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "注册码无效，注册失败！" }, dialogs.Messages);
            }
        }
    }
}

using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXTADOR.WMS.App;
using IXTADOR.WMS.Common;
using TabPage = JacksiroKe.MdiTabCtrl.TabPage;

namespace IXTADOR.WMS.Tests
{
    /// <summary>
    /// Does what Program.Main does behind its expiry check: the language list, the signed-in user with
    /// the rights, the settings; and opens screens the way FrmMain does.
    /// </summary>
    public static class AppSession
    {
        public static void SignIn(string userId = "admin", string password = "abc123")
        {
            FieldInfo langs = typeof(Program).GetField("LangWrapperList", BindingFlags.Static | BindingFlags.NonPublic);
            if (langs.GetValue(null) == null)
            {
                langs.SetValue(null, TestEnv.Call(typeof(Program), "GetLanguageWrapper"));
            }
            // Main: the login dialog, then its LoginUser.
            using (var dialogs = new Dialogs().On<FrmLogin>(f =>
            {
                TestEnv.Field<TextBox>(f, "txtUserID").Text = userId;
                TestEnv.Field<TextBox>(f, "txtPwd").Text = password;
                // Posted, so that a refusal's message box is answered from the dialog's own loop.
                f.BeginInvoke(new Action(() =>
                {
                    TestEnv.Call(f, "btnOK_Click", null, EventArgs.Empty);
                    if (f.DialogResult != DialogResult.OK)
                    {
                        f.DialogResult = DialogResult.Cancel;
                    }
                }));
            }))
            using (FrmLogin login = new FrmLogin())
            {
                if (login.ShowDialog() != DialogResult.OK)
                {
                    throw new InvalidOperationException(userId + " was not let in: " + string.Join(" ", dialogs.Messages));
                }
                Program.CurrentLoginUser = login.LoginUser;
            }
            Program.Settings = ConfigHelper.GetSettings(Application.StartupPath + "\\" + Program.settings_file_name, out bool isDefault);
        }

        /// <summary>Runs FrmMain's menu handler (as the menu or the side tree does) and returns the opened screen.</summary>
        public static T Open<T>(FrmMain main, string handler) where T : Form
        {
            TestEnv.Call(main, handler, null, null);
            var tabs = TestEnv.Field<JacksiroKe.MdiTabCtrl.TabControl>(main, "tabControl1");
            return (T)tabs.TabPages.Cast<TabPage>().First(p => p.Form is T).Form;
        }
    }
}

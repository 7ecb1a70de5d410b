using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXTADOR.WMS.App;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.BaseInfo;
using IXTADOR.WMS.Entity;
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
            User user = new UserDAL().Get(userId, _DataFun._String.GetHash(password), out bool isExists);
            user.UserID = userId;
            user.AccessRightSet = new UserRoleDAL().Get(user.CharactorNo);
            Program.CurrentLoginUser = user;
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

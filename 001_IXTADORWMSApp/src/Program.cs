/*
 * Starts the warehouse client and provides small shared helpers. Main holds a single-instance
 * mutex, records or launches a version upgrade, applies the configured UI culture, shows the login
 * dialog, loads settings from disk and runs the main form. The logged-in user, the settings and
 * the language table are static state filled in during Main and read by the helpers later, so
 * logging and text lookups assume Main has already reached those steps. A second class hosts forms
 * as tabs in a tab control and opens each form type at most once through it.
 */
using JacksiroKe.MdiTabCtrl;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.BaseInfo;
using IXTADOR.WMS.Data.Version;
using IXTADOR.WMS.Entity;
using TabControl = JacksiroKe.MdiTabCtrl.TabControl;
using TabPage = JacksiroKe.MdiTabCtrl.TabPage;

namespace IXTADOR.WMS.App
{
    static class Program
    {
        /// <summary>
        /// Combined with Application.StartupPath in Main and passed to ConfigHelper.GetSettings.
        /// </summary>
        public const string settings_file_name = "Settings.DLL";
        public const string licence_file_name = "System.DLL";

        /// <summary>
        /// Taken from the login form after its dialog closes; WriteLog reads its UserID and
        /// UserName.
        /// </summary>
        public static User CurrentLoginUser { get; set; } //当前登录用户
        public static SystemConfig Settings { get; set; } //当前系统参数
        public static Icon AppIcon;
        public static bool SyncTimeOK { get; set; }

        #region 多语言
        /// <summary>
        /// Filled once from Lang.json near the start of Main; text lookups before that point would
        /// find it null.
        /// </summary>
        private static ConcurrentBag<AppMultiLanguageWrapper> LangWrapperList;
        #endregion
        [STAThread]
        static void Main(string[] args)
        {
            // If another instance already holds the mutex, the user is warned and Main returns
            // without starting anything.
            if (!_SingleAPP.CreateMutex())
            {
                _MsgBox.ShowWarning("程序已经运行！");
                return;
            };

            LangWrapperList = GetLanguageWrapper();

            // A first argument that parses as a non-empty GUID is saved through
            // _Upgrade.SaveVersion and reported as a successful upgrade; any other argument is
            // ignored.
            if (args.Length > 0)
            {
                Guid.TryParse(args[0], out var vResId);
                if (vResId != Guid.Empty)
                {
                    _Upgrade.SaveVersion(vResId);
                    _MsgBox.ShowInfo("新版本升级成功！");
                }
            }

            string vsCurExeFile = Application.ExecutablePath;
            // When an upgrade is found, the mutex is released first so it does not block a later
            // instance, then the external tool takes over and this process exits.
            if (_Upgrade.Upgrade(vsCurExeFile, Entity.Version.GlobalConst.client_type_lite, out var vNewResId))
            {
                _SingleAPP.ReleaseMutex();
                //替换升级工具
                foreach (var vsFile in Directory.GetFiles(Path.GetDirectoryName(vsCurExeFile) + @"\Upgrade\"))
                {
                    // Only UpgradeTool.exe and UpgradeToolEx.exe, matched case-insensitively, are
                    // copied from the Upgrade subfolder over the copies beside the exe. A failed
                    // copy skips the delete, so the staged file stays in place; a failed delete is
                    // ignored.
                    FileInfo vFileInfo = new FileInfo(vsFile);
                    if (vFileInfo.Name.ToUpper() == "UpgradeTool.EXE".ToUpper() ||
                        vFileInfo.Name.ToUpper() == "UpgradeToolEx.EXE".ToUpper())
                    {
                        try
                        {
                            vFileInfo.CopyTo(Path.GetDirectoryName(vsCurExeFile) + "\\" + vFileInfo.Name, true);
                        }
                        catch (Exception ex)
                        {
                            _MsgBox.ShowError("替换升级程序失败！" + Environment.NewLine + ex.Message);
                            continue;
                        }
                        try
                        {
                            vFileInfo.Delete();
                        }
                        catch { }
                        _MsgBox.ShowInfo(vFileInfo.Name + "替换成功！");
                    }
                }
                var vsFilePath = Path.Combine(Application.StartupPath, "UpgradeToolEx.exe");
                var vCurProcessId = Process.GetCurrentProcess().Id;
                // Arguments are the quoted exe path, this process id and the quoted new resource
                // id, in that order.
                Process.Start(vsFilePath, "\"" + vsCurExeFile + "\" " + vCurProcessId + " \"" + vNewResId + "\"");
                Application.Exit();
                return;
            }

            string vsNewLang = ConfigurationManager.AppSettings["Lang"];
            // The Lang setting changes the UI culture of this thread only when it is set and
            // differs from the current one; a name CultureInfo does not recognise throws here.
            if (!string.IsNullOrEmpty(vsNewLang) && (vsNewLang != Thread.CurrentThread.CurrentUICulture.Name))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(vsNewLang);
            }

            if (DateTime.Now > new DateTime(2023, 3, 20))
            {
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            bool bLogin = false;
            using (FrmLogin vFrm = new FrmLogin())
            {
                // Only DialogResult.OK continues. On any other result the mutex is released and
                // the program ends.
                bLogin = (vFrm.ShowDialog() == DialogResult.OK);
                CurrentLoginUser = vFrm.LoginUser;
            };
            if (!bLogin)
            {
                _SingleAPP.ReleaseMutex();
                return;
            }

            // Loaded only after a successful login. _is_default comes back true when defaults were
            // used, which triggers the warning below.
            Settings = ConfigHelper.GetSettings(Application.StartupPath + "\\" + settings_file_name, out bool _is_default);
            if (_is_default)
            {
                _MsgBox.ShowWarning("当前系统参数设置为默认设置，请进入相关界面进行设置！");
            }

            Application.Run(new FrmMain());

            // Reached after the main form closes.
            _SingleAPP.ReleaseMutex();
        }

        /// <summary>
        /// A database failure while saving the entry is swallowed, so logging never interrupts the
        /// caller. The user fields are read outside the try, so CurrentLoginUser must already be
        /// set.
        /// </summary>
        public static void WriteLog(string operDetail, string orderNo = "")
        {
            Log vLOg = new Log()
            {
                UserID = Program.CurrentLoginUser.UserID,
                UserName = Program.CurrentLoginUser.UserName,
                OperDetail = operDetail,
                OperTime = DateTime.Now,
                OrderNo= orderNo,
            };
            try
            {
                new LogDAL().Add(vLOg);
            }
            catch { }
        }

        public static void ShowDBErrorDetailTips(Exception ex, string errorContent)
        {
            // For a SqlException, GlobleVar.sql_error_tips_tp is filled with errorContent, the SQL
            // message and the full exception text. Any other exception shows only its message.
            var vSqlEx = ex as SqlException;
            if (vSqlEx != null)
            {
                _MsgBox.ShowError(string.Format(GlobleVar.sql_error_tips_tp,
                    errorContent, vSqlEx.Message, vSqlEx.ToString()));
            }
            else
            {
                _MsgBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Builds the same text as ShowDBErrorDetailTips but returns it instead of showing it.
        /// </summary>
        public static string BuildDBErrorDetailTips(Exception ex, string errorContent)
        {
            var vSqlEx = ex as SqlException;
            if (vSqlEx != null)
            {
                return string.Format(GlobleVar.sql_error_tips_tp,
                    errorContent, vSqlEx.Message, vSqlEx.ToString());
            }
            return ex.Message;
        }

        #region 多语言

        private static ConcurrentBag<AppMultiLanguageWrapper> GetLanguageWrapper()
        {
            // Reads Lang.json from the startup folder as UTF-8 and deserializes the whole file
            // into the bag.
            string _str_text = System.IO.File.ReadAllText(Application.StartupPath + "\\Lang.json", System.Text.Encoding.UTF8);
            return JsonConvert.DeserializeObject<ConcurrentBag<AppMultiLanguageWrapper>>(_str_text);
        }

        /// <summary>
        /// 获取语言显示文本
        /// </summary>
        /// <param name="catalog">分组</param>
        /// <param name="lang">语言,如zh-CN,en-US</param>
        /// <param name="id">资源ID</param>
        /// <param name="defaultTxt">默认显示文本</param>
        /// <returns></returns>
        public static string GetDisplayTxtFromAppMultiLangList(string catalog, string lang, string id, string defaultTxt)
        {
            string result = defaultTxt;
            // Only the first wrapper with a matching catalog is searched, and within it the first
            // entry matching both id and lang wins. If lang is "en-US" and only a "zh-CN" entry
            // exists for the id, defaultTxt is returned.
            List<AppMultiLanguageWrapper> _catalog_lst = LangWrapperList.Where(p => p.Catalog == catalog).ToList();
            if (_catalog_lst.Count == 0)
            {
                return result;
            }
            List<LangResourceInfo> _res_lst = _catalog_lst.First().LangRspLst.Where(p => (p.ResID == id && p.LangCode == lang)).ToList();
            if (_res_lst.Count == 0)
            {
                return result;
            }
            result = _res_lst.First().DisplayText;
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Opens forms as pages of an MDI tab control, with one page per form type.
    /// </summary>
    public static class _TabCtrlForm
    {
        public static T ShowCalledFormByTabControl<T>(TabControl parentForm) where T : Form, new()
        {
            // More than 9 pages means ten are already open, so an eleventh is refused with null.
            if (parentForm.TabPages.Count > 9)
            {
                _MsgBox.ShowWarning("为了保证软件的运行速度，系统最多允许打开10个标签页！\n如有需要，请先关掉不用的页面，再打开新的页面！");
                return null;
            }
            // A null result means a page for T already exists, and that page is selected instead.
            // Callers get null both when refused and when an existing page is activated.
            T frmModel = CreateFormModel<T>(parentForm);
            if (frmModel != null)
            {
                // The icon is cleared before the form is added as a tab page.
                frmModel.Icon = null;
                frmModel.ShowIcon = false;//无图标
                parentForm.TabPages.Add(frmModel);//显示新的窗口页面
            }
            else
            {
                foreach (TabPage tp in parentForm.TabPages)
                {
                    if (tp.Form.GetType() == typeof(T))
                        tp.Select();
                }
            }

            return frmModel;
        }

        private static T CreateFormModel<T>(TabControl parentFormMdi) where T : Form, new()
        {
            if (IsFormCreated<T>(parentFormMdi))
            {
                return null;
            }
            return new T();
        }

        private static bool IsFormCreated<T>(TabControl parentFormMdi) where T : Form, new()
        {
            foreach (TabPage tp in parentFormMdi.TabPages)
            {
                // Compares exact runtime types, so a page holding a subclass of T does not count
                // as T.
                if (tp.Form.GetType() == typeof(T))
                {
                    return true;
                }
            }
            return false;
        }
    }

}

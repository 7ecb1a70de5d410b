/*
 * Looks up translated UI text in Lang.json next to the executable. The file is loaded once, on the
 * first lookup, and the caller's default text is returned whenever nothing matches.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IXTADOR.WMS.Entity;
using Newtonsoft.Json;

namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// 多语言文本（Lang.json）
    /// </summary>
    public static class LangConvertHelper
    {
        private static ConcurrentBag<AppMultiLanguageWrapper> langWrapperList;

        private static ConcurrentBag<AppMultiLanguageWrapper> LangWrapperList
        {
            get
            {
                if (langWrapperList == null)
                {
                    string file = Path.Combine(Application.StartupPath, "Lang.json");
                    // If the file is missing, the bag is empty, so every lookup returns its
                    // default text.
                    langWrapperList = File.Exists(file)
                        ? JsonConvert.DeserializeObject<ConcurrentBag<AppMultiLanguageWrapper>>(File.ReadAllText(file, Encoding.UTF8))
                        : new ConcurrentBag<AppMultiLanguageWrapper>();
                }
                return langWrapperList;
            }
        }

        /// <summary>
        /// 获取语言显示文本，找不到时返回默认文本
        /// </summary>
        public static string GetDisplayTxtFromAppMultiLangList(string catalog, string lang, string id, string defaultTxt)
        {
            // Only the first entry with this catalog is searched; inside it, the resource ID and
            // the language code must both match exactly.
            var wrapper = LangWrapperList.FirstOrDefault(p => p.Catalog == catalog);
            var res = wrapper?.LangRspLst?.FirstOrDefault(p => p.ResID == id && p.LangCode == lang);
            // A missing catalog, a null response list or no matching entry all give defaultTxt.
            return res == null ? defaultTxt : res.DisplayText;
        }
    }
}

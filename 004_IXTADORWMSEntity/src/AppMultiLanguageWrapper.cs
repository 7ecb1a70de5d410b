using System;
using System.Collections.Concurrent;

namespace IXTADOR.WMS.Entity
{
    public class AppMultiLanguageWrapper
    {
        /// <summary>
        /// 类别
        /// </summary>
        public String Catalog { get; set; }

        /// <summary>
        /// A ConcurrentBag accepts adds from several threads, but it keeps no order and allows
        /// duplicates. Lookups must search by ResID and LangCode.
        /// </summary>
        public ConcurrentBag<LangResourceInfo> LangRspLst { get; set; }
    }

    public class LangResourceInfo
    {
        /// <summary>
        /// 本地化资源ID
        /// </summary>
        public string ResID { get; set; }

        /// <summary>
        /// 语言代码
        /// </summary>
        public string LangCode { get; set; }

        /// <summary>
        /// 本地帮助
        /// </summary>
        public string NativeHelpText { get; set; }

        /// <summary>
        /// 展示文本
        /// </summary>
        public string DisplayText { get; set; }
    }
}

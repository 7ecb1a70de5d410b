/*
 * A published client version holding its Guid, a ClientType code that matches the GlobalConst
 * values (0 full, 1 lite, 2 tablet), and its publish time.
 */
using System;

namespace IXTADOR.WMS.Entity.Version
{
    public class CEVersion
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public Guid VersionID { get; set; }

        /// <summary>
        /// 版本类型，0-full,1-lite
        /// </summary>
        public Int32 ClientType { get; set; }

        public DateTime PubTime { get; set; }
    }
}

using System;

namespace IXTADOR.WMS.Entity.Version
{
    /// <summary>
    /// Codes 0x0 to 0x2 match CEVersion.ClientType. client_type_merge is a multiplier, not a type
    /// code.
    /// </summary>
    public class GlobalConst
    {
        /// <summary>
        /// 旧版，原来的版本
        /// </summary>
        public const int client_type_full = 0x0;
        /// <summary>
        /// 新版，用于口罩旧机型
        /// </summary>
        public const int client_type_lite = 0x1;

        /// <summary>
        /// 口罩平板机
        /// </summary>
        public const int client_type_tablet = 0x2;

        /// <summary>
        /// 倍数
        /// </summary>
        public const int client_type_merge = 10000;
    }
}

using System;

namespace IXTADOR.WMS.Entity.About
{
    /// <summary>
    /// 授权
    /// </summary>
    public class Licence
    {
        /// <summary>
        /// 授权类型
        /// </summary>
        public LicenceType LicType { get; set; }

        /// <summary>
        /// 卷标
        /// </summary>
        public string VID { get; set; }

        /// <summary>
        /// 开始
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// 结束
        /// </summary>
        public DateTime EndDate { get; set; }
    }
}

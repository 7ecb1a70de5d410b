using System;

namespace IXTADOR.WMS.Entity.BaseInfo
{
    /// <summary>
    /// MES系统参数
    /// </summary>
    public class MesGlobelParameters
    {
        /// <summary>
        /// 参数名称
        /// </summary>
        public string ControlName { get; set; }

        /// <summary>
        /// 参数值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string ControlTag { get; set; }

        /// <summary>
        /// Last change time, with UserId naming who changed it.
        /// </summary>
        public DateTime ModifyTime { get; set; }

        public string UserId { get; set; }
    }
}

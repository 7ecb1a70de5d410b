using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// White may be null, because nothing here creates it. Check it before reading its limits.
    /// </summary>
    public class LightStdParamCtrl
    {
        public WhiteLightStdParamCtrl White { get; set; }
    }

    /// <summary>
    /// 发光强度和光通量是让度时的扩展约束
    /// </summary>
    public class WhiteLightStdParamCtrl
    {
        /// <summary>
        /// 允许的过数量
        /// </summary>
        public Int32 XYCount { get; set; }

        /// <summary>
        /// 是否检查色容差
        /// </summary>
        public Boolean SeRongChaEnabled { get; set; }
        /// <summary>
        /// 是否检查R9
        /// </summary>
        public Boolean R9Enabled { get; set; }
    }
}

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 饼管焦检验本地配置控制参数
    /// </summary>
    public class GuanJiaoCheckMonitorCtrl
    {
        /// <summary>
        /// 最小值
        /// </summary>
        public int MinValue { get; set; }
        /// <summary>
        /// 告警值
        /// </summary>
        public int WarnValue { get; set; }
        /// <summary>
        /// 最大值
        /// </summary>
        public int MaxValue { get; set; }
    }
}

using System;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 包材单价历史表
    /// </summary>
    public class PrdPriceHistory
    {
        /// <summary>
        /// 材料单价历史表主键
        /// </summary>
        public Guid VersionID { get; set; }
        /// <summary>
        /// 材料单价表主键
        /// </summary>
        public Guid PID { get; set; }
        /// <summary>
        /// 产品代码
        /// </summary>
        public string PrdCode { get; set; }
        /// <summary>
        /// 变更原因
        /// </summary>
        public string MtReason { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 记录创建时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 客户名
        /// </summary>
        public string Custormer { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }
    }
}

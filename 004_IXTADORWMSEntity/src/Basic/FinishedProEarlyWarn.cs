using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 成品预警设置
    /// </summary>
    public class FinishedProEarlyWarn
    {
        /// <summary>
        /// 行号
        /// </summary>
        public Guid RowID { get; set; }
        /// <summary>
        /// 画号
        /// </summary>
        public string Werks { get; set; }
        /// <summary>
        /// 产品类型
        /// </summary>
        public string ProductType { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 预警时间--天
        /// </summary>
        public int EarlyWarnTime { get; set; }
        /// <summary>
        /// 呆滞时间--天
        /// </summary>
        public int SluggishTime { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}

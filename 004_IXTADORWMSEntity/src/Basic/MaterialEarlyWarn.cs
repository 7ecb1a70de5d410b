using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 物料预警设置
    /// </summary>
    public class MaterialEarlyWarn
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
        /// 物料编号
        /// </summary>
        public string MtrCode { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        public string MtrName { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 释放预警时间--天
        /// </summary>
        public int EarlyWarnTime { get; set; }
        /// <summary>
        /// 逾期预警时间--天
        /// </summary>
        public int OverdueTime { get; set; }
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
        /// <summary>
        /// 累计数量
        /// </summary>
        public decimal SumQty { get; set; }
        /// <summary>
        /// 预计释放日期
        /// </summary>
        public DateTime EarlyWarnDate { get; set; }
        /// <summary>
        /// 剩余天数
        /// </summary>
        public int ValidDay { get; set; }
        /// <summary>
        /// 锁定到期日
        /// </summary>
        public DateTime OverdueDate { get; set; }
        /// <summary>
        /// 逾期天数
        /// </summary>
        public int ExceedDay { get; set; }
    }
}

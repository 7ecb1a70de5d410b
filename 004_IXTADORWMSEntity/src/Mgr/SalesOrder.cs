using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 销售订单
    /// </summary>
    public class SalesOrder
    {
        /// <summary>
        /// 销售订单主键
        /// </summary>
        public Guid SOID { get; set; }
        /// <summary>
        /// 预测单主键
        /// </summary>
        public Guid SFID { get; set; }
        /// <summary>
        /// SO单号
        /// </summary>
        public string SONO { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 客户名
        /// </summary>
        public string SName { get; set; }
        /// <summary>
        /// 客户PO
        /// </summary>
        public string TodayPO { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 产品代码
        /// </summary>
        public string PrdCode { get; set; }
        /// <summary>
        /// 销售订单明细
        /// </summary>
        public IList<SalesOrderDetail> DetailList { get; set; }
        /// <summary>
        /// 记录创建时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 交付日期
        /// </summary>
        public DateTime DeliveryDate { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime AuditTime { get; set; }
        /// <summary>
        /// 审核用户代码
        /// </summary>
        public string AuditUserID { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsAudit { get; set; }
        /// <summary>
        /// 审核状态转换
        /// </summary>
        public string AuditStatus { get { if (this.IsAudit) return "Y"; else return "N"; } }
        /// <summary>
        /// 需求总箱数
        /// </summary>
        public decimal ReqQty { get; set; }
        /// <summary>
        /// 反审核人代码
        /// </summary>
        public string UnAuditUserID { get; set; }
        /// <summary>
        /// 反审核时间
        /// </summary>
        public DateTime UnAuditTime { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 销售预测单
    /// </summary>
    public class SalesFocus
    {
        /// <summary>
        /// 销售预测单主键
        /// </summary>
        public Guid SFID { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 客户名
        /// </summary>
        public string SName { get; set; }
        /// <summary>
        /// 销售员姓名
        /// </summary>
        public string SalesMan { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 销售预测单明细
        /// </summary>
        public IList<SalesFocusDetail> DetailList { get; set; }
        /// <summary>
        /// 记录创建时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 月度
        /// </summary>
        public string FocusDate { get; set; }
        /// <summary>
        /// The fields from here to PrdCode repeat one detail row's values, so a single forecast
        /// line can be carried on the header.
        /// </summary>
        public decimal BoxStdQty { get; set; }
        public string Pallet { get; set; }
        public decimal Price { get; set; }
        public string PrdCode { get; set; }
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
        /// FocusQty, DetailID and Amount likewise mirror a single SalesFocusDetail row.
        /// </summary>
        public decimal FocusQty { get; set; }
        public Guid DetailID { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// 反审核人代码
        /// </summary>
        public string UnAuditUserID { get; set; }
        /// <summary>
        /// 反审核时间
        /// </summary>
        public DateTime UnAuditTime { get; set; }
        /// <summary>
        /// Currency is a free string; nothing here checks it against the detail rows.
        /// </summary>
        public string Currency { get; set; }
    }
}

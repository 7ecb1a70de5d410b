using System;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 供应商
    /// </summary>
    public class Supplier
    {
        /// <summary>
        /// 供应商主键
        /// </summary>
        public Guid SID { get; set; }
        /// <summary>
        /// 供应商代码
        /// </summary>
        public string SCode { get; set; }
        /// <summary>
        /// 供应商简称
        /// </summary>
        public string SName { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string ContractUser { get; set; }
        /// <summary>
        /// 联系方式
        /// </summary>
        public string ContractPhoneNo { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string Addr { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 账期
        /// </summary>
        public int PaymentCycle { get; set; }
        /// <summary>
        /// 税率
        /// </summary>
        public decimal TaxRate { get; set; }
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
        /// 记录创建时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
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

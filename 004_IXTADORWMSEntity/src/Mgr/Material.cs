using System;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// Material price record. RecID points to the price history entry this record refers to, and
    /// SID to the supplier.
    /// </summary>
    public class Material
    {
        /// <summary>
        /// 材料单价表主键
        /// </summary>
        public Guid MtrID { get; set; }
        /// <summary>
        /// 材料代码
        /// </summary>
        public string MtrCode { get; set; }
        /// <summary>
        /// 材料名称
        /// </summary>
        public string MtrName { get; set; }
        /// <summary>
        /// 材料规格
        /// </summary>
        public string MtrSpec { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>
        public string Color { get; set; }
        /// <summary>
        /// 供应商主键
        /// </summary>
        public Guid SID { get; set; }
        /// <summary>
        /// 历史价格信息引用主键
        /// </summary>
        public Guid RecID { get; set; }
        /// <summary>
        /// 材料类型
        /// </summary>
        public string MaterialType { get; set; }
        /// <summary>
        /// 供应商简称
        /// </summary>
        public string SName { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 记录创建时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }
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
        /// 价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 账期
        /// </summary>
        public int PaymentCycle { get; set; }
        /// <summary>
        /// PrdCode is a single string, so one Material record holds at most one product code.
        /// </summary>
        public string PrdCode { get; set; }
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

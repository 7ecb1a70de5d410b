using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 产品单价表
    /// </summary>
    public class PrdPrice
    {
        /// <summary>
        /// 材料单价表主键
        /// </summary>
        public Guid PID { get; set; }
        /// <summary>
        /// 产品代码
        /// </summary>
        public string PrdCode { get; set; }
        /// <summary>
        /// 模具名称
        /// </summary>
        public string ModelName { get; set; }
        /// <summary>
        /// 产品名
        /// </summary>
        public string PrdName { get; set; }
        /// <summary>
        /// 客户名
        /// </summary>
        public string SName { get; set; }
        /// <summary>
        /// 型材
        /// </summary>
        public string Profile { get; set; }
        /// <summary>
        /// 料口
        /// </summary>
        public string Gate { get; set; }
        /// <summary>
        /// 通道
        /// </summary>
        public string Access { get; set; }
        /// <summary>
        /// 成型机吨数
        /// </summary>
        public decimal FormingMachineTons { get; set; }
        /// <summary>
        /// 成型单价含重量
        /// </summary>
        public decimal PrdPriceWeight { get; set; }
        /// <summary>
        /// 水口报价重
        /// </summary>
        public decimal RunnerQuoteWeight { get; set; }
        /// <summary>
        /// 成型单价周期
        /// </summary>
        public string FormingPriceCycle { get; set; }
        /// <summary>
        /// 回收比例
        /// </summary>
        public decimal RecyclingRatio { get; set; }
        /// <summary>
        /// 含包材价格
        /// </summary>
        public decimal PackagingMaterialPrice { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// Price change history of this product price. The property is never initialised here, so
        /// it stays null until a caller assigns it.
        /// </summary>
        public IList<PrdPriceHistory> HistoryList { get; set; }
        /// <summary>
        /// MtReason, UserID and ModifyTime describe the latest change and match the fields of
        /// PrdPriceHistory.
        /// </summary>
        public string MtReason { get; set; }
        public string UserID { get; set; }
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 客户名
        /// </summary>
        public string Custormer { get; set; }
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
        /// 反审核人代码
        /// </summary>
        public string UnAuditUserID { get; set; }
        /// <summary>
        /// 反审核时间
        /// </summary>
        public DateTime UnAuditTime { get; set; }
        /// <summary>
        /// Spec and Color are copied from the product catalogue. MtrPrice and ModelingPrice are
        /// kept apart from Price and are never combined here.
        /// </summary>
        public string Spec { get; set; }
        public string Color { get; set; }
        public decimal MtrPrice { get; set; }
        public decimal ModelingPrice { get; set; }
    }
}

using System;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 产品目录
    /// </summary>
    public class PrdStdInfo
    {
        /// <summary>
        /// 产品代码
        /// </summary>
        public string PrdCode { get; set; }
        /// <summary>
        /// 模具名称
        /// </summary>
        public string ModelName { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string PrdName { get; set; }
        /// <summary>
        /// 客户名
        /// </summary>
        public string SName { get; set; }
        /// <summary>
        /// 产品规格
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 箱型
        /// </summary>
        public string BoxModel { get; set; }
        /// <summary>
        /// 每层包数
        /// </summary>
        public string Pallet { get; set; }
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
        /// 水口料报价重量
        /// </summary>
        public decimal RunnerQuoteWeight { get; set; }
        /// <summary>
        /// 成型单价定时间
        /// </summary>
        public string FormingPriceCycle { get; set; }
        /// <summary>
        /// 回收比例
        /// </summary>
        public decimal RecyclingRatio { get; set; }
        /// <summary>
        /// 包材价格
        /// </summary>
        public decimal PackagingMaterialPrice { get; set; }
        /// <summary>
        /// 每箱标准量
        /// </summary>
        public decimal BoxStdQty { get; set; }
        /// <summary>
        /// 库存下限
        /// </summary>
        public decimal LowStkQty { get; set; }
        /// <summary>
        /// 库存上限
        /// </summary>
        public decimal HighStkQty { get; set; }
        /// <summary>
        /// 标签过期天数
        /// </summary>
        public decimal StkExpiredDay { get; set; }
        /// <summary>
        /// 记录状态
        /// </summary>
        public bool RecStatus { get; set; }
        /// <summary>
        /// Record status shown as "Y" or "N" for grids.
        /// </summary>
        public string RecStatusStr
        {
            get
            {
                if (!this.RecStatus)
                    return "N";
                else
                    return "Y";
            }
        }
        /// <summary>
        /// Kept apart from the audit fields: RecStatus and IsAudit are independent flags.
        /// </summary>
        public string UserID { get; set; }
        public DateTime ModifyTime { get; set; }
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
        /// The price and material fields below are carried for display only. Price and MtrPrice are
        /// separate values and neither is derived from the other here.
        /// </summary>
        public decimal Price { get; set; }
        public string Currency { get; set; }
        public string UnAuditUserID { get; set; }
        public DateTime UnAuditTime { get; set; }
        public string MtrName { get; set; }
        public decimal MtrPrice { get; set; }
        /// <summary>
        /// Color is the product colour; MtrColor below is the material colour.
        /// </summary>
        public string Color { get; set; }
        /// <summary>
        /// 材料颜色
        /// </summary>
        public string MtrColor { get; set; }
        /// <summary>
        /// ModelingPrice is separate from Price and MtrPrice.
        /// </summary>
        public decimal ModelingPrice { get; set; }
    }
}

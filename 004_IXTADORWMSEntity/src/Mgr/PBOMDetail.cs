using System;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 产品BOM表明细
    /// </summary>
    public class PBOMDetail
    {
        /// <summary>
        /// 产品BOM表明细主键
        /// </summary>
        public Guid DetailID { get; set; }
        /// <summary>
        /// 产品BOM表主键
        /// </summary>
        public Guid BID { get; set; }
        /// <summary>
        /// 材料单价表主键
        /// </summary>
        public Guid MtrID { get; set; }
        /// <summary>
        /// 标准用量
        /// </summary>
        public decimal StdReqQty { get; set; }
        /// <summary>
        /// 材料名称
        /// </summary>
        public string MtrName { get; set; }
        /// <summary>
        /// 材料规格
        /// </summary>
        public string MtrSpec { get; set; }
        /// <summary>
        /// 材料代码
        /// </summary>
        public string MtrCode { get; set; }
        /// <summary>
        /// 产品代码
        /// </summary>
        public string PrdCode { get; set; }
        /// <summary>
        /// 损耗率
        /// </summary>
        public decimal LossRate { get; set; }
        /// <summary>
        /// <para>Auto calculated.</para>
        /// <para>损耗率值</para>
        /// </summary>
        public decimal LossRateValue { get { return LossRate / 100M; } }
        /// <summary>
        /// 单个损耗件重量
        /// </summary>
        public decimal LossWeight { get; set; }
        /// <summary>
        /// <para>Auto calculated.</para>
        /// <para>损耗率重量值</para>
        /// </summary>
        public decimal LossWeightValue { get { return (1 + this.LossRateValue) * this.StdReqQty; } }
        /// <summary>
        /// 供应商简称
        /// </summary>
        public string SName { get; set; }
        /// <summary>
        /// 水口料重量
        /// </summary>
        public decimal WaterGateWeight { get; set; }
        /// <summary>
        /// 损耗率后全部重量
        /// </summary>
        public decimal AllWeight { get; set; }
        /// <summary>
        /// 材料类型
        /// </summary>
        public string MaterialType { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>
        public string MtrColor { get; set; }
    }
}

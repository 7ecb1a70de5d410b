using System;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 销售订单明细
    /// </summary>
    public class SalesOrderDetail
    {
        /// <summary>
        /// 销售订单明细主键
        /// </summary>
        public Guid DetailID { get; set; }
        /// <summary>
        /// 销售订单主键
        /// </summary>
        public Guid SOID { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 产品代码
        /// </summary>
        public string PrdCode { get; set; }
        /// <summary>
        /// 需求总箱数
        /// </summary>
        public decimal ReqQty { get; set; }
        /// <summary>
        /// 已出库量
        /// </summary>
        public decimal OutAmount { get; set; }
        /// <summary>
        /// 需求纸箱数
        /// </summary>
        public decimal BoxNum { get; set; }
        /// <summary>
        /// 需求托盘数
        /// </summary>
        public decimal PalletNum { get; set; }
        /// <summary>
        /// 每托箱数
        /// </summary>
        public decimal Pallet { get; set; }
        /// <summary>
        /// SO单号
        /// </summary>
        public string SONO { get; set; }
        /// <summary>
        /// 每箱标准量
        /// </summary>
        public decimal BoxStdQty { get; set; }
        /// <summary>
        /// 预测量
        /// </summary>
        public decimal FocusQty { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 预测单主键
        /// </summary>
        public Guid SFID { get; set; }
    }
}

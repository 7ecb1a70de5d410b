using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 物料锁定
    /// </summary>
    public class MetailLock
    {
        /// <summary>
        /// 行号
        /// </summary>
        public Guid RowID { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string SalesOrder { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public string ItemNo { get; set; }
        /// <summary>
        /// 订单数量
        /// </summary>
        public decimal SOQty { get; set; }
        /// <summary>
        /// 生产单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNo { get; set; }
        /// <summary>
        /// 包号
        /// </summary>
        public string BagNo { get; set; }
        /// <summary>
        /// 产品规格
        /// </summary>
        public string StdCode { get; set; }
        /// <summary>
        /// 包装数量
        /// </summary>
        public decimal Qty { get; set; }
        /// <summary>
        /// VF下限
        /// </summary>
        public decimal VFMin { get; set; }
        /// <summary>
        /// VF上限
        /// </summary>
        public decimal VFMax { get; set; }
        /// <summary>
        /// IV下限
        /// </summary>
        public decimal IVMin { get; set; }
        /// <summary>
        /// IV上限
        /// </summary>
        public decimal IVMax { get; set; }
        /// <summary>
        /// WLD下限
        /// </summary>
        public decimal WLDMin { get; set; }
        /// <summary>
        /// WLD上限
        /// </summary>
        public decimal WLDMax { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 需求数量
        /// </summary>
        public decimal NeedCount { get; set; }
    }
}

using System;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// Carries neither [Serializable] nor [DataContract], unlike the MRP records, so
    /// BinaryFormatter rejects it.
    /// </summary>
    public class PurchaseOrderDetail
    {
        /// <summary>
        /// ID
        /// </summary>
        public Guid DetailID
        {
            get;
            set;
        }
        /// <summary>
        /// ID
        /// </summary>
        public Guid POID
        {
            get;
            set;
        }

        /// <summary>
        /// 物料ID
        /// </summary>
        public Guid MtrID
        {
            get;
            set;
        }
        /// <summary>
        /// 物料名称
        /// </summary>
        public string MtrName
        {
            get;
            set;
        }
        /// <summary>
        /// 物料代号
        /// </summary>
        public string MtrCode
        {
            get;
            set;
        }
        /// <summary>
        /// 规格
        /// </summary>
        public string MtrSpec
        {
            get;
            set;
        }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SName
        {
            get;
            set;
        }
        /// <summary>
        /// 货币
        /// </summary>
        public string Currency
        {
            get;
            set;
        }
        /// <summary>
        /// 鞋型编号
        /// </summary>
        public string BillNo
        {
            get;
            set;
        }

        /// <summary>
        /// 采购数量
        /// </summary>
        public decimal PurchaseQty
        {
            get;
            set;
        }
        /// <summary>
        /// 总价
        /// </summary>
        public decimal Amount
        {
            // Amount, Price and PurchaseQty are set independently. Nothing here keeps Amount equal
            // to Price times PurchaseQty, so a price of 2.50 for 40 units gives 100.00 only if the
            // caller stores it.
            get;
            set;
        }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price
        {
            get;
            set;
        }
        /// <summary>
        /// 市场单价
        /// </summary>
        public decimal MtrPrice
        {
            // Kept apart from Price; neither value is derived from the other.
            get;
            set;
        }
        /// <summary>
        /// 颜色
        /// </summary>
        public string Color
        {
            get;
            set;
        }
        /// <summary>
        /// 产品代号
        /// </summary>
        public string PrdCode
        {
            get;
            set;
        }
    }
}

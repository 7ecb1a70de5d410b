/*
 * Carries one order raised against a sales-order line: the order and sales-order numbers, the item
 * and product type, the quantities, the plant and stock, the customer, the VF, IV and WLD chip
 * ranges, and who created it and when. Every member is a plain settable property.
 */
using System;

namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class CreateOrder
    {
        public Guid RowID { get; set; }

        public string SOItem { get; set; }

        public string SalesOrder { get; set; }

        public string ItemNo { get; set; }

        public decimal SOQty { get; set; }

        public string OrderNo { get; set; }

        public string ProductType { get; set; }

        public decimal OrderQty { get; set; }

        public string VerId { get; set; }

        public string Stock { get; set; }

        public string Werks { get; set; }

        public string CstCode { get; set; }

        public string CstName { get; set; }

        /// <summary>
        /// Each Min/Max pair is two separate decimals that default to 0, and nothing here checks
        /// that a minimum stays at or below its maximum.
        /// </summary>
        public decimal ChipMinVF { get; set; }

        public decimal ChipMaxVF { get; set; }

        public decimal ChipMinIV { get; set; }

        public decimal ChipMaxIV { get; set; }

        public decimal ChipMinWLD { get; set; }

        public decimal ChipMaxWLD { get; set; }

        public string UserId { get; set; }

        public string UserName { get; set; }

        public DateTime CreateTime { get; set; }

        public string Salesman { get; set; }

        public string CPN { get; set; }
    }
}

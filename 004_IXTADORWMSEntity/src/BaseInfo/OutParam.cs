/*
 * Holds the shipping limits set for one customer order: the order identifiers, the plant and
 * customer code, Min/Max decimal pairs for CCT, IF, IV, WLD, VF, Ra and R9, a CIE string, and the
 * creating user and time.
 */
using System;

namespace IXTADOR.WMS.Entity.BaseInfo
{
    /**
     * 与客户出货参数相关
     */
    public class OutParam
    {
        public Guid RowID { get; set; }

        public string SalesOrder { get; set; }

        public string ItemNo { get; set; }

        public string OrderNo { get; set; }

        public string ProductType { get; set; }

        public string CstCode { get; set; }

        public string Werks { get; set; }

        /// <summary>
        /// Each limit is a separate property that defaults to 0, and nothing here enforces Min ≤
        /// Max.
        /// </summary>
        public decimal MinCCT { get; set; }

        public decimal MaxCCT { get; set; }

        public decimal MinIF { get; set; }

        public decimal MaxIF { get; set; }

        public decimal MinIV { get; set; }

        public decimal MaxIV { get; set; }

        public decimal MinWLD { get; set; }

        public decimal MaxWLD { get; set; }

        public decimal MinVF { get; set; }

        public decimal MaxVF { get; set; }

        public decimal MinRa { get; set; }

        public decimal MaxRa { get; set; }

        public decimal MinR9 { get; set; }

        public decimal MaxR9 { get; set; }

        public string CIE { get; set; }

        public string UserId { get; set; }

        public DateTime CreateTime { get; set; }
    }
}

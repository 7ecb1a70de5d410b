/*
 * A product stock summary row with the same fields as StockOutOfSafeRangeQueryWrapper plus a Stock
 * label.
 */
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockOut
{
    [DataContract(IsReference = true)]
    public class StockQueryWrapper
    {
        public string PrdCode { get; set; }
        public string Stock { get; set; }
        public int TotalQty { get; set; }
        public int LowStkQty { get; set; }
        public int HighStkQty { get; set; }
    }
}

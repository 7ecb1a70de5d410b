/*
 * One product's total stock beside its low and high stock limits, all as whole numbers.
 */
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockOut
{
    [DataContract(IsReference = true)]
    public class StockOutOfSafeRangeQueryWrapper
    {
        public string PrdCode { get; set; }
        public int TotalQty { get; set; }
        public int LowStkQty { get; set; }
        public int HighStkQty { get; set; }
    }
}

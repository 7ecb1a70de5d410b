/*
 * One row of box stock per product: piece and box counts as integers, a stock label, and a decimal
 * LackPrd.
 */
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockIn
{
    /// <summary>
    /// 頭超91%的紙箱庫存
    /// </summary>
    [DataContract(IsReference = true)]
    public class StockInventory
    {
        public string PrdCode { get; set; }
        public int Qty { get; set; }
        public int BoxQty { get; set; }
        public string Stock { get; set; }
        public decimal LackPrd { get; set; }
    }
}

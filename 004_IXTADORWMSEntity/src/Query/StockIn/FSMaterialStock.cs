/*
 * One stock row per material: its IDs, name, code and spec, the stock quantity as a decimal, and
 * who last updated it and when.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockIn
{
    [DataContract(IsReference = true)]
    public class FSMaterialStock
    {
        public Guid RecID { get; set; }
        public Guid MtrID { get; set; }
        public string MtrName { get; set; }
        public string MtrCode { get; set; }
        public string MtrSpec { get; set; }
        public decimal StkQty { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserID { get; set; }
    }
}

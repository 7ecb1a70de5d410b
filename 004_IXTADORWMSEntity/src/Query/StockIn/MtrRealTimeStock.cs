/*
 * One real-time stock row for a material: IDs, name, code, spec, stock quantity and last update,
 * plus product code, loss weight and requirement quantity as decimals.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockIn
{
    [DataContract(IsReference = true)]
    public class MtrRealTimeStock
    {
        public Guid StkID { get; set; }
        public Guid MtrID { get; set; }
        public string MtrName { get; set; }
        public string MtrCode { get; set; }
        public string MtrSpec { get; set; }
        public decimal StkQty { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserID { get; set; }

        public string PrdCode { get; set; }
        public decimal LossWeight { get; set; }
        public decimal ReqQty { get; set; }
    }
}

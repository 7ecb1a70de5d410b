/*
 * One stock movement row for a material roll: serial number, material, product and colour codes,
 * quantity, operation type text, and the operator and time.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.FSMtrStock
{
    [DataContract(IsReference = true)]
    public class FSMtrStockRecQuery
    {
        public string SN { get; set; }

        public string NewMtrCode { get; set; }

        public string PrdCode { get; set; }

        public string ColorCode { get; set; }
        public decimal Qty { get; set; }
        public string OpType { get; set; }
        public string ModifyUserID { get; set; }
        public DateTime ModifyTime { get; set; }
    }
}

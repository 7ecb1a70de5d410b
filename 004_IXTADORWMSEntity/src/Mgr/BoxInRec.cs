/*
 * Holds one box-in record, keyed by RecID: a model, a box count and box number, and the operator
 * and business time.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Mgr
{
    [DataContract(IsReference = true)]
    public class BoxInRec
    {
        public Guid RecID { get; set; }
        public string Model { get; set; }

        public int BoxCount { get; set; }

        public string BoxNo { get; set; }

        public string UserID { get; set; }

        public DateTime BizTime { get; set; }
    }
}

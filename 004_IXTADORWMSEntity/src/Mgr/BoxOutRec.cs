/*
 * Holds one box-out record with the same shape as BoxInRec: model, box count, box number, operator
 * and business time, keyed by RecID.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Mgr
{
    [DataContract(IsReference = true)]
    public class BoxOutRec
    {
        public Guid RecID { get; set; }

        public string Model { get; set; }

        public int BoxCount { get; set; }

        public string BoxNo { get; set; }

        public string UserID { get; set; }

        public DateTime BizTime { get; set; }
    }
}

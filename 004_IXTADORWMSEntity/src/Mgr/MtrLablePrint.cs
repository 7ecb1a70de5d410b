/*
 * Describes one material label: the roll's SNID and SN, material name, code and spec, bill and
 * batch numbers, product and colour codes, type, intake date and quantity. It also holds the
 * purchase order header and line IDs (POID, PODetailID), the supplier name and the operator.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Mgr
{
    [DataContract(IsReference = true)]
    public class MtrLablePrint
    {
        public Guid SNID { get; set; }
        public string SN { get; set; }
        public string MtrName { get; set; }
        public string MtrCode { get; set; }
        public string MtrSpec { get; set; }
        public string BillNo { get; set; }
        public string BatchNo { get; set; }
        public string PrdCode { get; set; }
        public string ColorCode { get; set; }
        public string MtrType { get; set; }
        public DateTime IncomDate { get; set; }
        public decimal Qty { get; set; }
        public Guid POID { get; set; }

        public Guid PODetailID { get; set; }

        public string UserID { get; set; }

        public DateTime ModifyTime { get; set; }


        public string SName { get; set; }

        public Guid MtrID { get; set; }
    }
}

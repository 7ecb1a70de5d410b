/*
 * Models a material return bill. MtrReturn holds the bill number, reason text, operator and time.
 * Its DetailList holds MtrReturnDetail rows, one per returned roll, each with serial number,
 * material data and quantity.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockIn
{
    [DataContract(IsReference = true)]
    public class MtrReturn
    {
        public Guid RecID { get; set; }
        public string ReturnNo { get; set; }
        public string ReturnReson { get; set; }
        public string UserID { get; set; }
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// There is no initializer, so the list is null until assigned; each detail repeats the
        /// header's RecID field.
        /// </summary>
        public IList<MtrReturnDetail> DetailList { get; set; }
    }

    [DataContract(IsReference = true)]
    public class MtrReturnDetail
    {
        public Guid DetailID { get; set; }

        public Guid RecID { get; set; }

        public Guid SNID { get; set; }

        public Guid MtrID { get; set; }

        public string MtrCode { get; set; }

        public string MtrName { get; set; }

        public string MtrSpec { get; set; }

        public string SN { get; set; }

        public decimal Qty { get; set; }
    }
}

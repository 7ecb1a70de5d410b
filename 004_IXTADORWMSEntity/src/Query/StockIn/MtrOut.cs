/*
 * Models a material outbound bill. MtrOut is the header, with bill number, target line stock,
 * operator and confirmation state. Its DetailList holds MtrOutDetail rows, one per issued roll,
 * each with serial number, material data and quantity.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockIn
{
    [DataContract(IsReference = true)]
    public class MtrOut
    {
        public Guid MSOID { get; set; }
        public string MSNo { get; set; }
        public string NewLineStock { get; set; }
        public string UserID { get; set; }
        public DateTime ModifyTime { get; set; }

        public bool ConfirmStatus { get; set; }
        public string ConfirmUserID { get; set; }
        public DateTime ConfirmTime { get; set; }
        /// <summary>
        /// The list is null until assigned; each detail repeats the header's MSOID field alongside
        /// its own DetailID.
        /// </summary>
        public IList<MtrOutDetail> DetailList { get; set; }
    }

    [DataContract(IsReference = true)]
    public class MtrOutDetail
    {
        public Guid DetailID { get; set; }

        public Guid MSOID { get; set; }

        public Guid SNID { get; set; }

        public Guid MtrID { get; set; }

        public string MtrCode { get; set; }

        public string MtrName { get; set; }

        public string MtrSpec { get; set; }

        public string SN { get; set; }

        public decimal Qty { get; set; }
    }
}

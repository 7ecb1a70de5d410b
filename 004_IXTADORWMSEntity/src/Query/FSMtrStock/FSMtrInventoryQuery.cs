/*
 * Pairs a material's stock summary (MtrID, NewMtrCode, StkQty) with per-roll FSMtrInventoryDetail
 * rows in Details. Each row gives a serial number, product and colour codes, quantity, operator
 * and storage position.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.FSMtrStock
{
    [DataContract(IsReference = true)]
    public class FSMtrInventoryQuery
    {
        public Guid MtrID { get; set; }

        public string NewMtrCode { get; set; }
        public decimal StkQty { get; set; }

        /// <summary>
        /// Details has no initializer and stays null until assigned. StkQty is a separate field and
        /// is not summed from these rows.
        /// </summary>
        public List<FSMtrInventoryDetail> Details { get; set; }

        public string UserID { get; set; }
    }

    [DataContract(IsReference = true)]
    public class FSMtrInventoryDetail
    {
        public string SN { get; set; }

        public string PrdCode { get; set; }

        public string ColorCode { get; set; }

        public decimal Qty { get; set; }

        public string UserID { get; set; }

        public DateTime ModifyTime { get; set; }

        public string StkPos { get; set; }

        public string StkPosUserID { get; set; }

        public DateTime StkPosTime { get; set; }
    }
}

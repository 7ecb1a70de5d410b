/*
 * A UV tag record for a lot and an order, with the cutting operator, device, and start and end
 * times. Its UVTagDetail rows point back through RecID and name a flow card by FlowCardRecID and
 * FlowCardNo.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity
{
    public class UVTag
    {
        public Boolean IsSelected { get; set; }

        public Guid RecID { get; set; }

        public String LotNo { get; set; }
        public Guid OrderID { get; set; }
        public String OrderNo { get; set; }

        public String ProductType { get; set; }

        public String UserID { get; set; }

        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Spelled IsCancled; mapping by name must use this spelling.
        /// </summary>
        public Boolean IsCancled { get; set; }

        public String EqNo { get; set; }

        public String CutUserID { get; set; }

        public DateTime CutStartTime { get; set; }

        public DateTime CutEndTime { get; set; }

        public int Qty { get; set; }

        /// <summary>
        /// Both the header and each detail carry Qty and HolderQty; nothing here keeps the header
        /// values equal to the detail sums.
        /// </summary>
        public int HolderQty { get; set; }

        public IList<UVTagDetail> DetailList { get; set; }
    }

    public class UVTagDetail
    {
        public Guid RowID { get; set; }

        public Guid RecID { get; set; }

        public Guid FlowCardRecID { get; set; }

        public String FlowCardNo { get; set; }

        public Int32 Qty { get; set; }

        public Int32 HolderQty { get; set; }
    }
}

/*
 * One outbound line: a bag lot number with its quantity, stock and location, under a RowID and a
 * RecID.
 */
using System;

namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class OutStorageDetail
    {
        public Guid RowID { get; set; }

        public Guid RecID { get; set; }

        public string BagLotNo { get; set; }

        public decimal Qty { get; set; }

        public string Stock { get; set; }

        public string Location { get; set; }
    }
}

/*
 * A stock-out header keyed by MSOID with its detail rows. Each MtrStockInHistoryDetail points back
 * through MSOID and names the SNID, the MtrID and the quantity moved.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity
{
    public class MtrStockOut
    {
        public Guid MSOID { get; set; }

        public String MSONo { get; set; }

        public String NewLineStock { get; set; }

        public DateTime ModifyTime { get; set; }

        public String UserID { get; set; }

        public Boolean ConfirmStatus { get; set; }

        public String ConfirmUserID { get; set; }

        public DateTime ConfirmTime { get; set; }

        /// <summary>
        /// The element type is MtrStockInHistoryDetail, declared below, not a type named after
        /// MtrStockOut.
        /// </summary>
        public IList<MtrStockInHistoryDetail> DetailList { get; set; }
    }

    /// <summary>
    /// 硅胶条码操作历史记录单Detail表
    /// </summary>
    public class MtrStockInHistoryDetail
    {
        public Guid DetailID { get; set; }

        public Guid MSOID { get; set; }

        public Guid SNID { get; set; }

        public Guid MtrID { get; set; }

        /// <summary>
        /// 硅胶数量
        /// </summary>
        public decimal Qty { get; set; }
    }
}

/*
 * Records a storage position move. The header gives the new position, operator and time, and each
 * MtrStockInHistoryDetail row names a roll by SNID with the position it held before.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockIn
{
    [DataContract(IsReference = true)]
    public class MtrStockInHistory
    {
        public Guid SHID { get; set; }
        public string NewStkPos { get; set; }

        public DateTime ModifyTime { get; set; }
        public string UserID { get; set; }

        public IList<MtrStockInHistoryDetail> DetailList { get; set; }
    }

    [DataContract(IsReference = true)]
    public class MtrStockInHistoryDetail
    {
        public Guid SHDetailID { get; set; }

        public Guid SHID { get; set; }

        public Guid SNID { get; set; }

        public string OldStkPos { get; set; }
    }
}

/*
 * A stock check header with its number, user and time; ListDetail holds its StockCheckDetailRec
 * lines and is null until assigned.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 填数记录
    /// </summary>
    public class StockCheckRec
    {
        public Guid RowID { get; set; }

        public string StockChkNo { get; set; }

        public string UserID { get; set; }

        public string UserName { get; set; }

        public DateTime CreateTime { get; set; }

        public IList<StockCheckDetailRec> ListDetail { get; set; }
    }
}

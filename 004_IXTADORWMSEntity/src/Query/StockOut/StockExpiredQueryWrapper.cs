/*
 * One box row of a stale-stock report.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockOut
{
    /// <summary>
    /// 庫存呆滯狀況查詢結果包裝類
    /// </summary>
    [DataContract(IsReference = true)]
    public class StockExpiredQueryWrapper
    {
        /// <summary>
        /// 产品代码
        /// </summary>
        public string PrdCode { get; set; }
        public int BoxCount { get; set; }
        public int TotalQty { get; set; }
        public string BillNo { get; set; }
        public string ConfirmUserID { get; set; }
        public DateTime ConfirmTime { get; set; }
        public int StkExpiredDay { get; set; }
        public string BoxNo { get; set; }
        public int Qty { get; set; }
        public string CurrentStockPos { get; set; }

        public double TotalExpiredDays
        {
            get
            {
                // Gives the days past the allowed limit, read from the local clock on each call. A
                // box confirmed 40 days ago with StkExpiredDay 30 gives about 10.0. A box
                // confirmed 20 days ago gives about -10.0, so a negative value means it is still
                // within the limit.
                return DateTime.Now.Subtract(ConfirmTime.AddDays(StkExpiredDay)).TotalDays;
            }
        }
    }
}

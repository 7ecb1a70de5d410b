/*
 * One box row of a stock query: the bill, product code and stock label, confirmation and operator
 * details, then the box number, quantity, current position and when that position last changed.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockOut
{
    [DataContract(IsReference = true)]
    public class StockQueryDetailWrapper
    {
        public string BillNo { get; set; }

        public string PrdCode { get; set; }
        public string Stock { get; set; }
        public DateTime ConfirmTime { get; set; }
        public string ConfirmUserID { get; set; }
        public string UserID { get; set; }
        public DateTime ModifyTime { get; set; }
        public string BoxNo { get; set; }
        public int Qty { get; set; }
        public string CurrentStockPos { get; set; }
        public DateTime PosChangedTime { get; set; }
    }
}

/*
 * One customer return row: bill number, customer code and name, product code, whole-number
 * quantity, creator and time, an audit flag with user and time, and a receivables flag.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockIn
{
    /// <summary>
    /// 客戶退貨
    /// </summary>
    [DataContract(IsReference = true)]
    public class PrdReturnGoods
    {
        public Guid RowID { get; set; }
        public string BillNo { get; set; }
        public string SCode { get; set; }
        public string Customer { get; set; }
        public string PrdCode { get; set; }
        public int Qty { get; set; }
        public string OpUserID { get; set; }
        public DateTime OpTime { get; set; }
        public bool AuditStatus { get; set; }

        /// <summary>
        /// Each flag has its own read-only text property, recomputed on every read: true gives "Y"
        /// and false gives "N".
        /// </summary>
        public string AuditStatusStr
        {
            get
            {
                return AuditStatus ? "Y" : "N";
            }
        }

        public string AuditUserID { get; set; }
        public DateTime AuditTime { get; set; }
        public bool ReceivablesStatus { get; set; }
        public string ReceivablesStatusStr
        {
            get
            {
                return ReceivablesStatus ? "Y" : "N";
            }
        }
    }
}

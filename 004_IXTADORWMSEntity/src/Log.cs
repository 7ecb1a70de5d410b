/*
 * A log entry with an integer ID, the operation text, its time, and the operator's ID and name,
 * plus an order number.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 日志
    /// </summary>
    public class Log
    {
        public Int32 ID { get; set; }

        /// <summary>
        /// 日志内容
        /// </summary>
        public String OperDetail { get; set; }

        public DateTime OperTime { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public String UserID { get; set; }


        public String UserName { get; set; }

        public String OrderNo { get; set; }
    }
}

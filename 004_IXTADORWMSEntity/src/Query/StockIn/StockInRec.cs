/*
 * Describes product stock-in bills packed in boxes. StockInRec is a bill header with totals, a
 * confirmation flag, an FQC result code and a receipt flag, and each status is also offered as
 * display text. StockInRecBoxDetail rows in DetailList give each box with its quantity and current
 * position. StockInRecDetailQueryWrapper flattens one header and one box into a single row.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockIn
{
    [DataContract(IsReference = true)]
    public class StockInRec
    {
        public Guid RecID { get; set; }
        /// <summary>
        /// 單號
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null, so reading it needs no null check unless a
        /// caller sets null.
        /// </summary>
        public string Stock { get; set; } = string.Empty;
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 紙箱總数
        /// </summary>
        public int BoxCount { get; set; }
        /// <summary>
        /// 总数量
        /// </summary>
        public int TotalQty { get; set; }

        /// <summary>
        /// The list is null until assigned. BoxCount and TotalQty are plain fields and are not
        /// derived from these rows.
        /// </summary>
        public IList<StockInRecBoxDetail> DetailList { get; set; }

        public string PrdCode { get; set; }

        public bool ConfirmStatus { get; set; }

        public string ConfirmStatusStr
        {
            get
            {
                return ConfirmStatus ? "Y" : "N";
            }
        }

        public string ConfirmUserID { get; set; }

        public DateTime ConfirmTime { get; set; }

        public int FQCStatus { get; set; }

        public string FQCStatusStr
        {
            get
            {
                var str = string.Empty;
                // Maps the stored code to a label: 0 gives "-", 1 gives "OK" and 2 gives "NG". Any
                // other value, such as 3 or -1, matches no case and returns the empty string.
                switch (FQCStatus)
                {
                    case 0:
                        str = "-";
                        break;
                    case 1:
                        str = "OK";
                        break;
                    case 2:
                        str = "NG";
                        break;
                }

                return str;
            }
        }

        public string FQCUserID { get; set; }

        public bool RecStatus { get; set; }

        public string RecStatusStr
        {
            get
            {
                return RecStatus ? "Y" : "N";
            }
        }
    }

    /// <summary>
    /// One box of a stock-in bill, with its quantity, an integer ScanIdx, its current position and
    /// the time that position last changed.
    /// </summary>
    [DataContract(IsReference = true)]
    public class StockInRecBoxDetail
    {
        public Guid RowID { get; set; }

        public Guid RecID { get; set; }

        public string BoxNo { get; set; }

        public int Qty { get; set; }

        public int ScanIdx { get; set; }

        public string CurrentStockPos { get; set; }
        public DateTime PosChangedTime { get; set; }
    }

    /// <summary>
    /// Unlike StockInRec, this row holds one box's BoxNo, Qty and position next to the bill fields,
    /// with the operator as UserName and the customer as CstmName.
    /// </summary>
    [DataContract(IsReference = true)]
    public class StockInRecDetailQueryWrapper
    {
        public Guid RowID { get; set; }

        public Guid RecID { get; set; }
        /// <summary>
        /// 單號
        /// </summary>
        public string BillNo { get; set; }

        public string CstmName { get; set; }

        public int TotalQty { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        public string PrdCode { get; set; }

        public string BoxNo { get; set; }

        public int Qty { get; set; }

        public string CurrentStockPos { get; set; }
      
        /// <summary>
        /// 操作人
        /// </summary>
        public string UserName { get; set; }

        public bool ConfirmStatus { get; set; }

        public string ConfirmStatusStr
        {
            get
            {
                return ConfirmStatus ? "Y" : "N";
            }
        }

        public string ConfirmUserID { get; set; }

        public DateTime ConfirmTime { get; set; }

        public DateTime PosChangedTime { get; set; }
    }
}

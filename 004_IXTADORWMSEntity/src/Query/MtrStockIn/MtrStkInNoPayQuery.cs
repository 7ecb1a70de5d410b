using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.MtrStockIn
{
    /// <summary>
    /// Received material not yet paid. Each row carries its lines in LstDetail and a due date
    /// computed on read.
    /// </summary>
    [DataContract(IsReference = true)]
    public class MtrStkInNoPayQuery
    {
        /// <summary>
        /// 是否已經勾選
        /// </summary>
        public bool IsSelected { get; set; }
        /// <summary>
        /// 主檔ID
        /// </summary>
        public Guid RecID { get; set; }
        /// <summary>
        /// 本厂联络单号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 客戶代碼
        /// </summary>
        public string StockCode { get; set; }
        /// <summary>
        /// 客戶
        /// </summary>
        public string SName { get; set; }
        /// <summary>
        /// 金額
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 付款週期
        /// </summary>
        public int PaymentCycle { get; set; }
        /// <summary>
        /// 幣別
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string POBillNo { get; set; }
        /// <summary>
        /// 預付款時間
        /// </summary>
        public DateTime PayTime
        {
            // Recomputed on each read from ModifyTime and PaymentCycle, so set both before
            // reading. The rule is the same as PrdReceivablesDetail.CreditingTime.
            get
            {
                // End of the month after ModifyTime, plus PaymentCycle days, then the end of that
                // month. E.g. ModifyTime on the 5th of M, M+1 with 31 days, PaymentCycle 15: day
                // 31 plus 15 is day 15 of M+2, so the result is the last day of M+2.
                DateTime due = ModifyTime.Date.AddDays(1 - ModifyTime.Day).AddMonths(2).AddDays(PaymentCycle - 1);
                return due.AddDays(1 - due.Day).AddMonths(1).AddDays(-1);
            }
        }
        /// <summary>
        /// 時間
        /// </summary>
        public DateTime ModifyTime { get; set; }
        public bool CreateListStatus { get; set; }

        /// <summary>
        /// "Y"/"N" text of CreateListStatus, derived on each read.
        /// </summary>
        public string CreateListStatusStr
        {
            get
            {
                return CreateListStatus ? "Y" : "N";
            }
        }
        /// <summary>
        /// 建立人
        /// </summary>
        public string OpUserID { get; set; }

        /// <summary>
        /// 創立時間
        /// </summary>
        public DateTime OpTime { get; set; }

        public IList<MtrStkInNoPayQueryDetail> LstDetail { get; set; }
        /// <summary>
        /// 狀態
        /// </summary>
        public int ListStatus { get; set; }
        /// <summary>
        /// 發票號碼
        /// </summary>
        public string InvoiceInfo { get; set; }
        /// <summary>
        /// 付款資訊
        /// </summary>
        public string PayInfo { get; set; }
        public Guid PayListRowID { get; set; }

        /// <summary>
        /// Set on its own, not from PayTime, so the two can differ.
        /// </summary>
        public string PayTimeStr { get; set; }
    }

    [DataContract(IsReference = true)]
    public class MtrStkInNoPayQueryDetail
    {
        /// <summary>
        /// 主檔ID
        /// </summary>
        public Guid RecID { get; set; }

        /// <summary>
        /// 料號
        /// </summary>
        public string MtrCode { get; set; }

        /// <summary>
        /// 料名
        /// </summary>
        public string MtrName { get; set; }

        /// <summary>
        /// 數量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 單價
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 總金額
        /// </summary>
        public decimal Amount { get; set; }
    }
}

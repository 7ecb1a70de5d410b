using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Query.StockOut
{
    /// <summary>
    /// One shipment row in the receivables selection. Its item lines are in LstDetail.
    /// </summary>
    public class PrdReceivablesDetail
    {
        /// <summary>
        /// 是否已經勾選
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// 出貨的主檔ID
        /// </summary>
        public Guid RecID { get; set; }

        /// <summary>
        /// 客戶自編銷售單號
        /// </summary>
        public string StkOutBillNo { get; set; }

        /// <summary>
        /// 客戶
        /// </summary>
        public string Customer { get; set; }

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
        /// 訂單號碼
        /// </summary>
        public string SaleOrderNo { get; set; }

        /// <summary>
        /// Expected billing date. It is recomputed on every read from StkOutTime and PaymentCycle,
        /// and the time of day is dropped.
        /// </summary>
        public DateTime CreditingTime
        {
            get
            {
                // Go to the end of the month after shipment, add PaymentCycle days, then move to
                // the end of the month that lands in. E.g. shipped on the 10th of month M, M+1 has
                // 30 days, PaymentCycle 30: day 30 of M+1 plus 30 days is day 30 of M+2, so a
                // 31-day M+2 gives day 31. With PaymentCycle 0 the same shipment gives day 30 of
                // M+1.
                DateTime due = StkOutTime.Date.AddDays(1 - StkOutTime.Day).AddMonths(2).AddDays(PaymentCycle - 1);
                return due.AddDays(1 - due.Day).AddMonths(1).AddDays(-1);
            }
        }

        /// <summary>
        /// 出貨時間
        /// </summary>
        public DateTime StkOutTime { get; set; }

        public bool CreateListStatus { get; set; }

        /// <summary>
        /// "Y"/"N" text of CreateListStatus, derived on each read and never stored.
        /// </summary>
        public string CreateListStatusStr
        {
            get
            {
                return CreateListStatus ? "Y" : "N";
            }
        }

        /// <summary>
        /// Item lines of this shipment, each with its own Qty, Price and Amount.
        /// </summary>
        public IList<PrdReceivablesStkOutDetail> LstDetail { get; set; }

        public Guid CreditingListRowID { get; set; }

        /// <summary>
        /// This is set on its own and is not derived from CreditingTime here, so the two can hold
        /// different dates.
        /// </summary>
        public string CreditingTimeStr { get; set; }

        public Guid CatID { get; set; }
    }

    public class PrdReceivablesStkOutDetail
    {
        public Guid CatID { get; set; }

        public string PrdCode { get; set; }

        public string PrdName { get; set; }

        public decimal Qty { get; set; }

        public decimal Price { get; set; }

        public decimal Amount { get; set; }
    }

    /// <summary>
    /// Header of one billing list. ListStatus runs 0 to 3 as the list moves on to invoice and
    /// receipt, and each stage keeps its own user and time.
    /// </summary>
    public class PrdReceivablesInfo
    {
        /// <summary>
        /// ListStatusStr is set apart from ListStatus, and nothing here keeps the two in step.
        /// </summary>
        public Guid RowID { get; set; }
        /// <summary>
        /// 是否已經勾選
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// 客戶
        /// </summary>
        public string Customer { get; set; }

        /// <summary>
        /// 金額
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 幣別
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// 預計請款時間
        /// </summary>
        public DateTime CreditingTime { get; set; }

        /// <summary>
        /// 建立人
        /// </summary>
        public string OpUserID { get; set; }

        /// <summary>
        /// 創立時間
        /// </summary>
        public DateTime OpTime { get; set; }

        /// <summary>
        /// 狀態
        /// 0:未完成,1:請款清單完成,2:發票開立完成,3:收款完成
        /// </summary>
        public int ListStatus { get; set; }

        /// <summary>
        /// 狀態
        /// </summary>
        public string ListStatusStr { get; set; }

        /// <summary>
        /// 建立清單人
        /// </summary>
        public string AuditListUserID { get; set; }

        /// <summary>
        /// 創立清單時間
        /// </summary>
        public DateTime AuditListTime { get; set; }

        /// <summary>
        /// 開立請款單人
        /// </summary>
        public string AuditBillingUserID { get; set; }

        /// <summary>
        /// 開立請款單時間
        /// </summary>
        public DateTime AuditBillingTime { get; set; }

        /// <summary>
        /// 發票資訊
        /// </summary>
        public string InvoiceInfo { get; set; }

        /// <summary>
        /// 開立發票人
        /// </summary>
        public string OpInvoiceUserID { get; set; }

        /// <summary>
        /// 開立發票時間
        /// </summary>
        public DateTime OpInvoiceTime { get; set; }

        /// <summary>
        /// 收款資訊
        /// </summary>
        public string ReceivablesInfo { get; set; }

        /// <summary>
        /// 收款人
        /// </summary>
        public string OpReceivablesUserID { get; set; }

        /// <summary>
        /// 收款時間
        /// </summary>
        public DateTime OpReceivablesTime { get; set; }
    }
}

using System;

namespace IXTADOR.WMS.Entity.Query.MtrStockIn
{
    /// <summary>
    /// Supplier payment list row. Unlike MtrStkInNoPayQuery, PayTime here is a plain stored value
    /// and is not computed from ModifyTime and PaymentCycle. ListStatusStr is also set apart from
    /// ListStatus, and nothing here keeps them in step.
    /// </summary>
    public class MtrPayInfo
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
        public DateTime PayTime { get; set; }

        /// <summary>
        /// 時間
        /// </summary>
        public DateTime ModifyTime { get; set; }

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
        /// 創立請單時間
        /// </summary>
        public DateTime AuditListTime { get; set; }

        /// <summary>
        /// 發票號碼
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
        /// 開立請款單人
        /// </summary>
        public string AuditPayUserID { get; set; }

        /// <summary>
        /// 開立請款單時間
        /// </summary>
        public DateTime AuditPayTime { get; set; }

        /// <summary>
        /// 付款資訊
        /// </summary>
        public string PayInfo { get; set; }

        /// <summary>
        /// 付款人
        /// </summary>
        public string OpPayInfoUserID { get; set; }

        /// <summary>
        /// 付款時間
        /// </summary>
        public DateTime OpPayInfoTime { get; set; }
        /// <summary>
        /// RowID and RecID are separate keys, and nothing here ties one to the other.
        /// </summary>
        public Guid RowID { get; set; }
    }
}

using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// Customer master record. PaymentCycle is whole days, the unit that AddDays applies to it in
    /// the receivable rows. TaxRate is decimal.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Customer
    {
        /// <summary>
        /// 客戶編號
        /// </summary>
        public Guid SID { get; set; }

        /// <summary>
        /// 客戶代碼
        /// </summary>
        public string SCode { get; set; }

        /// <summary>
        /// 客戶名稱
        /// </summary>
        public string SName { get; set; }

        /// <summary>
        /// 聯絡人
        /// </summary>
        public string ContractUser { get; set; }

        /// <summary>
        /// 客戶聯絡方式
        /// </summary>
        public string ContractPhoneNo { get; set; }

        /// <summary>
        /// 收貨人
        /// </summary>
        public string ReceiveUser { get; set; }

        /// <summary>
        /// 收貨地址
        /// </summary>
        public string ReceiveAddr { get; set; }

        /// <summary>
        /// 收貨人聯絡方式
        /// </summary>
        public string ReceivePhoneNo { get; set; }

        /// <summary>
        /// 结帐幣別
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        public decimal TaxRate { get; set; }

        /// <summary>
        /// 付款週期
        /// </summary>
        public int PaymentCycle { get; set; }

        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime AuditTime { get; set; }
        /// <summary>
        /// 審核人
        /// </summary>
        public string AuditUserID { get; set; }

        /// <summary>
        /// 是否啟用
        /// </summary>
        public bool IsAudit { get; set; }

        /// <summary>
        /// "Y"/"N" text of IsAudit, derived on each read.
        /// </summary>
        public string AuditStatus
        {
            get
            {
                return IsAudit ? "Y" : "N";
            }
        }

        /// <summary>
        /// 操作人
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 操作時間
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// RecID is a separate key from SID.
        /// </summary>
        public Guid RecID { get; set; }

        public string UnAuditUserID { get; set; }

        public DateTime UnAuditTime { get; set; }
    }
}

/*
 * Holds one production plan row: bill number, product code, planned time, equipment count and
 * remark, tonnage, creator, and a completion flag with audit and un-audit user and time. Its
 * stored properties carry DataMember, so DataContractSerializer writes them, while the derived
 * AuditStatusStr carries none and is not written.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 生產計劃
    /// </summary>
    [DataContract(IsReference = true)]
    public class ProducePlan
    {
        [DataMember]
        public Guid RowID { get; set; }
        [DataMember]
        public string ProBillNo { get; set; }
        /// <summary>
        /// 產品代碼
        /// </summary>
        [DataMember]
        public string PrdCode { get; set; }
        /// <summary>
        /// 計劃生產時間
        /// </summary>
        [DataMember]
        public DateTime PlanWorkTime { get; set; }
        /// <summary>
        /// 設備台数
        /// </summary>
        [DataMember]
        public int EqQty { get; set; }
        /// <summary>
        /// 備註
        /// </summary>
        [DataMember]
        public string EqRemark { get; set; }
        /// <summary>
        /// 建立人
        /// </summary>
        [DataMember]
        public string OpUserID { get; set; }
        /// <summary>
        /// 吨数
        /// </summary>
        [DataMember]
        public decimal ModelTon { get; set; }
        /// <summary>
        /// 創立時間
        /// </summary>
        [DataMember]
        public DateTime OpTime { get; set; }
        /// <summary>
        /// 狀態 預設 FALSE是未完成 TRUE是完成
        /// </summary>
        [DataMember]
        public bool AuditStatus { get; set; } = false;

        /// <summary>
        /// Maps the completion flag for display: false, the initial value of AuditStatus, gives
        /// "N", and true gives "Y". It is read-only and not a DataMember, so a deserialized copy
        /// recomputes it from AuditStatus.
        /// </summary>
        public string AuditStatusStr
        {
            get
            {
               return AuditStatus?"Y":"N";
            }
        }

        [DataMember]
        public string AuditUserID { get; set; }
        [DataMember]
        public DateTime AuditTime { get; set; }

        [DataMember]
        public string UnAuditUserID { get; set; }

        [DataMember]
        public DateTime UnAuditTime { get; set; }
    }
}

using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// Colour master record. IsAudit marks it enabled, and both the Audit and UnAudit pairs keep a
    /// user and a time.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Colors
    {
        /// <summary>
        /// 顏色編號
        /// </summary>
        public Guid CID { get; set; }

        /// <summary>
        /// 顏色名稱
        /// </summary>
        public string ColorName { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 操作時間
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 審核时间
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

        public string UnAuditUserID { get; set; }
        public DateTime UnAuditTime { get; set; }
    }
}

/*
 * Header of a material requirement bill: the work order it belongs to, its bill number, material
 * code and operator. Its lines are kept in DetailList, and an audit flag is shown as "Y" or "N"
 * through AuditStatus.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Mgr
{
    [DataContract(IsReference = true)]
    public class MtrRequirement
    {
        public Guid ReqID { get; set; }
        /// <summary>
        /// 工单ID
        /// </summary>
        public Guid SFID { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string ReqBillNo { get; set; }

        /// <summary>
        /// 料號
        /// </summary>
        public string MtrCode { get; set; }

        public string UserID { get; set; }

        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// Lines are MtrRequirementDetail objects; the list has no initializer, so it stays null
        /// until a caller assigns one.
        /// </summary>
        public List<MtrRequirementDetail> DetailList { get; set; }


        public bool IsAudit { get; set; }
        public DateTime AuditTime { get; set; }
        public string AuditUser { get; set; }

        public string AuditStatus
        {
            get
            {
                return IsAudit ? "Y" : "N";
            }
        }

        /// <summary>
        /// 供应商名稱
        /// </summary>
        public string SName { get; set; }

        public string FocusDate { get; set; }
    }
}

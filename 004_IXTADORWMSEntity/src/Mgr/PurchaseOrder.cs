/*
 * Declares two transfer types. PurchaseOrder is a purchase order header for one material, with
 * supplier, currency, payment cycle, quantity and audit state. MtrRequirementDetail is one line of
 * a material requirement and is the element type of MtrRequirement.DetailList. Both are plain
 * property bags; the only logic is AuditStatus, which turns IsAudit into "Y" or "N".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 采购订单
    /// </summary>
    [DataContract(IsReference = true)]
    public class PurchaseOrder
    {
        public Guid POID { get; set; }
        public Guid MtrID { get; set; }
        public string BillNo { get; set; }
        public DateTime PurchaseDate { get; set; }
        public Guid MtrReqID { get; set; }
        
        /// <summary>
        /// 采购人员
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 采购数量
        /// </summary>
        public decimal PurchaseQty { get; set; }

        /// <summary>
        /// 料名
        /// </summary>
        public string MtrName { get; set; }

        public string PrdCode { get; set; }
        public string MtrCode { get; set; }

        public string MtrSpec { get; set; }

        /// <summary>
        /// There is no initializer, so the line list stays null until a caller assigns one.
        /// </summary>
        public IList<PurchaseOrderDetail> DetailList { get; set; }

        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 付款週期
        /// </summary>
        public int PaymentCycle { get; set; }

        /// <summary>
        /// 幣別
        /// </summary>
        public string Currency { get; set; }

        public string SName { get; set; }

        public DateTime AuditTime { get; set; }

        public string AuditUser { get; set; }

        public bool IsAudit { get; set; }

        public string AuditStatus
        {
            get
            {
                return IsAudit ? "Y" : "N";
            }
        }

        public string UnAuditUserID { get; set; }

        public DateTime UnAuditTime { get; set; }

        public string Color { get; set; }

        /// <summary>
        /// The price is kept here as text, while MtrRequirementDetail.Price is a decimal, so moving
        /// a value between them needs a conversion.
        /// </summary>
        public string MtrPrice { get; set; }
    }

    /// <summary>
    /// One requirement line: the production order and product it serves, the material and quantity
    /// needed, and the supplier terms (currency, payment cycle, price) and colour kept alongside.
    /// </summary>
    [DataContract(IsReference = true)]
    public class MtrRequirementDetail
    {
        public Guid DetailID { get; set; }

        /// <summary>
        /// Carries the same ReqID field that the MtrRequirement header has.
        /// </summary>
        public Guid ReqID { get; set; }
        /// <summary>
        /// 制令单号
        /// </summary>
        public string FCBillNo { get; set; }

        public string PrdCode { get; set; }

        public Guid MtrID { get; set; }

        public decimal ReqQty { get; set; }


        /// <summary>
        /// 料號
        /// </summary>
        public string MtrCode { get; set; }

        /// <summary>
        /// 供应商名稱
        /// </summary>
        public string SName { get; set; }

        /// <summary>
        /// 料號規格
        /// </summary>
        public string MtrSpec { get; set; }

        public string MtrName { get; set; }
        /// <summary>
        /// 幣別
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// 付款週期
        /// </summary>
        public int PaymentCycle { get; set; }
        public decimal Price { get; set; }

        public string Color { get; set; }
    }
}

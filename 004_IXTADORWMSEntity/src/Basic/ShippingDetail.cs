/*
 * One shipping line: lot, customer, sales document, product and quantities, the Min/Max ranges for
 * IV, VF, WLD, RA and CCT, and audit and outbound flags shown as labels. The Enabled flags sit
 * beside the ranges, but nothing in the class ties a flag to its range or checks a value against
 * one.
 */
using System;

namespace IXTADOR.WMS.Entity.Basic
{
    public class ShippingDetail
    {
        public bool IsSelected { get; set; }

        public Guid RowID { get; set; }

        public string LotNo { get; set; }

        public string CustomerID { get; set; }

        public string CustomerName { get; set; }

        public DateTime CreateTime { get; set; }

        public string UserID { get; set; }

        public string Counterman { get; set; }

        public string SalesDocument { get; set; }

        public string ItemNo { get; set; }

        public bool AuditState { get; set; }

        public string AuditStatusString
        {
            get
            {
                // AuditState false, the default for a new object, reads 未审核; true reads 已审核.
                if (!AuditState)
                    return "未审核";
                else
                    return "已审核";
            }
        }

        public DateTime AuditTime { get; set; }
        
        public string ShipInstruction { get; set; }

        public DateTime ExpireDate { get; set; }

        public string ProductName { get; set; }

        public string ProductType { get; set; }

        public decimal Qty { get; set; }

        public decimal MinIv { get; set; }

        public decimal MaxIv { get; set; }

        public string DtCode { get; set; }

        public decimal MinVF { get; set; }

        public decimal MaxVF { get; set; }

        public decimal MinWLD { get; set; }

        public decimal MaxWLD { get; set; }

        public decimal TestAmpere { get; set; }

        public decimal MinRA { get; set; }

        public decimal MaxRA { get; set; }

        public decimal MinCCT { get; set; }

        public decimal MaxCCT { get; set; }

        /// <summary>
        /// OutQty, LackQty and ScanQty are stored values, and none is computed from Qty here.
        /// </summary>
        public decimal OutQty { get; set; }

        public decimal LackQty { get; set; }

        public string Remark { get; set; }

        public decimal ScanQty { get; set; }

        public bool OutState { get; set; }

        public string OutStatusString
        {
            get
            {
                if (!OutState)
                    return "未审核";
                else
                    return "已审核";
            }
        }

        /// <summary>
        /// This flag and the ones below it are plain booleans that default to false on a new
        /// object.
        /// </summary>
        public bool IVEnabled { get; set; }

        public bool DtCodeEnabled { get; set; }

        public bool VFEnabled { get; set; }

        public bool WLDEnabled { get; set; }

        public bool IFEnabled { get; set; }

        public bool RAEnabled { get; set; }

        public bool CCTEnabled { get; set; }
    }
}

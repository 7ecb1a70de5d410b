/*
 * Carries the data for one printed label of a material roll: serial number, material and product
 * codes, colour, quantity, spec, intake date and print details.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Mgr
{
    [DataContract(IsReference = true)]
    public class FSMaterialPrint
    {
        public Guid SNID { get; set; }
        public string SN { get; set; }
        public Guid MtrID { get; set; }
        public string MtrName { get; set; }
        public string NewMtrCode { get; set; }
        public string PrdCode { get; set; }
        public string ColorCode { get; set; }
        public decimal Qty { get; set; }
        public string QtyStr
        {
            get
            {
                // The cast truncates. For 12.50, dotQty is 12 and 12.50 > 12, so the full "12.50"
                // is returned; 12.00 prints as "12". A Qty outside the int range throws
                // OverflowException.
                var dotQty = (int)Qty;

                return Qty > dotQty ? Qty.ToString() : dotQty.ToString();
            }
        }
        /// <summary>
        /// 进厂日期
        /// </summary>
        public DateTime IncomDate { get; set; }
        public DateTime PrintTime { get; set; }

        public string PrintUserID { get; set; }
        public string MtrSpec { get; set; }
    }
}

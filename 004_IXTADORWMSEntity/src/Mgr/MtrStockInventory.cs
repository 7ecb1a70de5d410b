/*
 * Holds the stock of one material, joined with its name, code, spec and product code, plus its
 * requirement quantity and the separate FSMtrStkQty stock.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Mgr
{
    [DataContract(IsReference = true)]
    public class MtrStockInventory
    {
        public Guid StkID { get; set; }

        public Guid MtrID { get; set; }

        public decimal StkQty { get; set; }

        public DateTime UpdateTime { get; set; }

        public string UserID { get; set; }

        public string MtrName { get; set; }

        public string MtrCode { get; set; }

        public string MtrSpec { get; set; }

        public string PrdCode { get; set; }

        public decimal ReqQty { get; set; }

        public decimal FSMtrStkQty { get; set; }

        /// <summary>
        /// Computed on every read and never stored: StkQty 120.5 plus FSMtrStkQty 30 gives 150.5.
        /// </summary>
        public decimal TotalStkQty
        {
            get
            {
                return StkQty + FSMtrStkQty;
            }
        }
    }
}

/*
 * Tension limits for one material code, keyed by StdID: one min/max pair for before and another
 * for after.
 */
using System;

namespace IXTADOR.WMS.Entity.Basic
{
    public class MtrTensionStd
    {

        public Guid StdID { get; set; }

        public string MtrCode { get; set; }
       
        public decimal BeforeMinTension { get; set; }

        public decimal BeforeMaxTension { get; set; }

        public decimal AfterMinTension { get; set; }

        public decimal AfterMaxTension { get; set; }
    }
}

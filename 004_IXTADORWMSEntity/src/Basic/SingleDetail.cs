/*
 * One parameter row as held in SingleInfo.SingleList: a name with min, max and average values, a
 * standard code, a quantity and a remark.
 */
using System;

namespace IXTADOR.WMS.Entity.Basic
{
    public class SingleDetail
    {
        public Guid RowID { get; set; }

        public Guid SingleID { get; set; }

        public string ParaName { get; set; }

        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }

        public decimal AvgValue { get; set; }

        public string StdCode { get; set; }

        public decimal Qty { get; set; }

        public string Remark { get; set; }
    }
}

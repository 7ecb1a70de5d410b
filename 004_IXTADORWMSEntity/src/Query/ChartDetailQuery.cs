/*
 * One line of monthly quantity detail with a code, name, quantity, unit and material type, plus a
 * year-month label.
 */
using System;

namespace IXTADOR.WMS.Entity.Query
{
    public class ChartDetailQuery
    {
        public DateTime Month { get; set; }

        public String MonthStr
        {
            get
            {
                // An unset Month is DateTime.MinValue and yields an empty label, not a year-one
                // label.
                if (Month == DateTime.MinValue)
                    return String.Empty;
                return Month.ToString("yyyy-MM");
            }
        }

        public String Code { get; set; }

        public String Name { get; set; }

        public Decimal Qty { get; set; }

        public String Unit { get; set; }

        public String MaterialType { get; set; }
    }
}

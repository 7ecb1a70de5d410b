/*
 * One month's consumption figures as VND and USD amounts, split into material, pack and other
 * parts, plus an inventory value. Each figure has a read-only Str twin that formats it on every
 * read, and the month has a year-month label.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 描述一个月1月耗用！
    /// </summary>
    public class ChartDataSource
    {
        public DateTime Month { get; set; }

        public String MonthStr
        {
            get
            {
                // An unset Month holds DateTime.MinValue, so it shows blank instead of a year-one
                // label.
                if (Month == DateTime.MinValue)
                    return String.Empty;

                // Keeps only a four-digit year and two-digit month; day and time are dropped.
                return Month.ToString("yyyy-MM");
            }
        }

        public Decimal MoneyVND { get; set; }
        public String MoneyVNDStr
        {
            // The same "#,0.####" pattern is used by every Str property: group separators, at
            // least one integer digit, up to four decimals, with trailing zeros dropped. For
            // example, 1234567.5 gives 1,234,567.5, 0.123456 gives 0.1235, and 0 gives 0. The
            // separators follow the current culture.
            get { return this.MoneyVND.ToString("#,0.####"); }
        }

        public Decimal MoneyUSD { get; set; }
        public String MoneyUSDStr
        {
            get { return this.MoneyUSD.ToString("#,0.####"); }
        }

        public decimal Inventory { get; set; }
        public String InventoryStr
        {
            get { return this.Inventory.ToString("#,0.####"); }
        }

        public Decimal MaterialMoneyVND { get; set; }
        public String MaterialMoneyVNDStr
        {
            get { return this.MaterialMoneyVND.ToString("#,0.####"); }
        }

        public Decimal PackMoneyVND { get; set; }
        public String PackMoneyVNDStr
        {
            get { return this.PackMoneyVND.ToString("#,0.####"); }
        }

        public Decimal OtherMoneyVND { get; set; }
        public String OtherMoneyVNDStr
        {
            get { return this.OtherMoneyVND.ToString("#,0.####"); }
        }

        public Decimal MaterialMoneyUSD { get; set; }
        public String MaterialMoneyUSDStr
        {
            get { return this.MaterialMoneyUSD.ToString("#,0.####"); }
        }


        public Decimal PackMoneyUSD { get; set; }
        public String PackMoneyUSDStr
        {
            get { return this.PackMoneyUSD.ToString("#,0.####"); }
        }


        public Decimal OtherMoneyUSD { get; set; }
        public String OtherMoneyUSDStr
        {
            get { return this.OtherMoneyUSD.ToString("#,0.####"); }
        }
    }
}

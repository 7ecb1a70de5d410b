/*
 * Lists currency codes from the Currency table, optionally narrowed to one code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using IXTADOR.WMS.Entity;
using System.Data;
using IXTADOR.WMS.Common;

namespace IXTADOR.WMS.Data
{
    public class CurrencyDAL : BaseDAL
    {
        public IList<CurrencySelect> Get(string Currency)
        {

            List<CurrencySelect> S1 = new List<CurrencySelect>();
            string SQL = @"SELECT Currency
FROM       Currency
WHERE     (1 = 1){0}";
             // An empty argument, or one containing 所有 ("all"), skips the filter and returns every
             // row; the 1 = 1 term lets the optional clause start with and.
             bool useOrder2 = !string.IsNullOrEmpty(Currency) && !Currency.Contains("所有");
            SQL = string.Format(SQL, (useOrder2 ? " and  Currency=@Currency" : string.Empty));
            using (System.Data.Common.DbCommand cmd = this.db.GetSqlStringCommand(SQL))
            {
                if (useOrder2)
                {
                    // AnsiString sends the value as a varchar parameter.
                    this.db.AddInParameter(cmd, "@Currency", DbType.AnsiString, Currency);
                }

                using (IDataReader dr = this.db.ExecuteReader(cmd))
                {
                    while (dr.Read())
                    {
                        CurrencySelect bobj = new CurrencySelect();
                        bobj.Currency = ReaderHelper.GetValue<string>(dr, "Currency");
                        S1.Add(bobj);

                    }
                }

                // The reader is closed by its using block before the list is returned; no match
                // gives an empty list.
                return S1;
            }
        }

    }
}

/*
 * Reports products whose on-hand quantity lies outside their safe stock range, returning the code,
 * the quantity and both limits as StockOutOfSafeRangeQueryWrapper items.
 */
using IXTADOR.WMS.Entity.Query.StockOut;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IXTADOR.WMS.Data;

namespace IXTADOR.WMS.Data.Query.StockIn
{
    public class StockOutOfSafeRangeQueryDAL : BaseDAL
    {
        public IList<StockOutOfSafeRangeQueryWrapper> Get()
        {
            List<StockOutOfSafeRangeQueryWrapper> list = new List<StockOutOfSafeRangeQueryWrapper>();

            // On-hand quantity sums the Qty of boxes on confirmed receipts (ConfirmStatus 1) whose
            // IsOut is 0 or null. Products without a PrdStdInfo row are dropped by the inner join.
            // With LowStkQty 100 and HighStkQty 500, totals of 80 and 600 are listed and 300 is
            // not; the limits themselves count as in range.
            string strSQL = @"WITH AA AS (SELECT     InRec.PrdCode, SUM(InDt.Qty) AS TotalQty
                            FROM         StockInRecBoxDetail AS InDt INNER JOIN
                                                   StockInRec AS InRec ON InDt.RecID = InRec.RecID
                            WHERE     (InRec.ConfirmStatus = 1) AND (ISNULL(InDt.IsOut, 0) = 0)
                            GROUP BY InRec.PrdCode)
    SELECT     A.PrdCode, A.TotalQty, B.LowStkQty, B.HighStkQty
     FROM         AA AS A INNER JOIN
                            PrdStdInfo AS B ON A.PrdCode = B.PrdCode
     WHERE     (A.TotalQty < B.LowStkQty) OR
                            (A.TotalQty > B.HighStkQty)";

            using (DbCommand cmd = this.db.GetSqlStringCommand(strSQL))
            {
                using (IDataReader rdr = this.db.ExecuteReader(cmd))
                {
                    while (rdr.Read())
                    {
                        StockOutOfSafeRangeQueryWrapper info = new StockOutOfSafeRangeQueryWrapper();

                        info.PrdCode = ReaderHelper.GetValue<string>(rdr, "PrdCode");
                        info.TotalQty = ReaderHelper.GetValue<int>(rdr, "TotalQty");
                        // The limits are read as decimals and cast to int, dropping any fraction.
                        info.LowStkQty = (int)ReaderHelper.GetValue<decimal>(rdr, "LowStkQty");
                        info.HighStkQty = (int)ReaderHelper.GetValue<decimal>(rdr, "HighStkQty");

                        list.Add(info);
                    }
                }
            }

            return list;
        }
    }
}

/*
 * Reads current stock from confirmed receipt boxes that have not gone out. Get returns totals per
 * product and Stock value together with the product's low and high limits, and GetStkDetail
 * returns one row per box. Both count only boxes on receipts with ConfirmStatus 1 whose IsOut is 0
 * or null. Both build optional filters into a SQL template with string.Format and add a parameter
 * only for each filter written in.
 */
using IXTADOR.WMS.Entity.Query.StockOut;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IXTADOR.WMS.Data;

namespace IXTADOR.WMS.Data.Query.StockIn
{
    public class StockQueryDAL : BaseDAL
    {
        /// <summary>
        /// A null or empty prdCode returns every product; otherwise only that product's rows are
        /// returned.
        /// </summary>
        public IList<StockQueryWrapper> Get(string prdCode)
        {
            List<StockQueryWrapper> list = new List<StockQueryWrapper>();

            // Grouping by PrdCode and Stock gives one row per product per Stock value, so a
            // product with boxes under two Stock values yields two rows. The inner join with
            // PrdStdInfo drops products that have no standard info, and WHERE (1 = 1) lets the
            // optional condition be appended with AND.
            string strSQL = @"WITH AA AS (SELECT     InRec.PrdCode, InRec.Stock, SUM(InDt.Qty) AS TotalQty
                            FROM         StockInRecBoxDetail AS InDt INNER JOIN
                                                   StockInRec AS InRec ON InDt.RecID = InRec.RecID
                            WHERE     (InRec.ConfirmStatus = 1) AND (ISNULL(InDt.IsOut, 0) = 0)
                            GROUP BY InRec.PrdCode, InRec.Stock)
    SELECT     A.PrdCode, A.Stock, A.TotalQty, B.LowStkQty, B.HighStkQty
     FROM         AA AS A INNER JOIN
                            PrdStdInfo AS B ON A.PrdCode = B.PrdCode
     WHERE     (1 = 1){0}";

            bool useCode = !string.IsNullOrEmpty(prdCode);

            strSQL = string.Format(strSQL, (useCode ? " AND (A.PrdCode = @code)" : string.Empty));

            using (DbCommand cmd = this.db.GetSqlStringCommand(strSQL))
            {
                if (useCode)
                {
                    this.db.AddInParameter(cmd, "@code", DbType.String, prdCode);
                }

                using (IDataReader rdr = this.db.ExecuteReader(cmd))
                {
                    while (rdr.Read())
                    {
                        StockQueryWrapper info = new StockQueryWrapper();

                        info.PrdCode = ReaderHelper.GetValue<string>(rdr, "PrdCode");
                        info.Stock = ReaderHelper.GetValue<string>(rdr, "Stock");
                        info.TotalQty = ReaderHelper.GetValue<int>(rdr, "TotalQty");
                        // LowStkQty and HighStkQty are read as decimals and cast to int, dropping
                        // any fraction.
                        info.LowStkQty = (int)ReaderHelper.GetValue<decimal>(rdr, "LowStkQty");
                        info.HighStkQty = (int)ReaderHelper.GetValue<decimal>(rdr, "HighStkQty");

                        list.Add(info);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// useTime alone decides whether the ConfirmTime window applies; when it is false, from and
        /// to are ignored, and when it is true, both bounds are inclusive. Rows are ordered by
        /// receipt confirmation time, oldest first.
        /// </summary>
        public IList<StockQueryDetailWrapper> GetStkDetail(bool useTime, DateTime from, DateTime to, string prdCode)
        {
            List<StockQueryDetailWrapper> list = new List<StockQueryDetailWrapper>();

            string strSQL = @"SELECT     InRec.BillNo, InRec.PrdCode, InRec.Stock, InRec.ConfirmTime, InRec.ConfirmUserID, InRec.UserID, InRec.ModifyTime, InDt.BoxNo, InDt.Qty, InDt.CurrentStockPos, InDt.PosChangedTime
FROM         StockInRecBoxDetail AS InDt INNER JOIN
                      StockInRec AS InRec ON InDt.RecID = InRec.RecID
WHERE     (InRec.ConfirmStatus = 1) AND (ISNULL(InDt.IsOut, 0) = 0){0}{1}
ORDER BY InRec.ConfirmTime";

            bool useCode = !string.IsNullOrEmpty(prdCode);

            // {0} takes the product condition and {1} the time condition; with both given, the
            // query ends with AND (InRec.PrdCode = @code) AND (InRec.ConfirmTime BETWEEN @start
            // AND @end).
            strSQL = string.Format(strSQL, (useCode ? " AND (InRec.PrdCode = @code)" : string.Empty), (useTime ? " AND (InRec.ConfirmTime BETWEEN @start AND @end)" : string.Empty));

            using (DbCommand cmd = this.db.GetSqlStringCommand(strSQL))
            {
                if (useCode)
                {
                    this.db.AddInParameter(cmd, "@code", DbType.String, prdCode);
                }
                // @start and @end are added only together with the time condition, because only
                // then does the text name them.
                if (useTime)
                {
                    this.db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                    this.db.AddInParameter(cmd, "@end", DbType.DateTime, to);
                }

                using (IDataReader rdr = this.db.ExecuteReader(cmd))
                {
                    while (rdr.Read())
                    {
                        StockQueryDetailWrapper info = new StockQueryDetailWrapper();

                        info.BillNo = ReaderHelper.GetValue<string>(rdr, "BillNo");
                        info.PrdCode = ReaderHelper.GetValue<string>(rdr, "PrdCode");
                        info.Stock = ReaderHelper.GetValue<string>(rdr, "Stock");
                        info.ConfirmTime = ReaderHelper.GetValue<DateTime>(rdr, "ConfirmTime");
                        info.ConfirmUserID = ReaderHelper.GetValue<string>(rdr, "ConfirmUserID");
                        info.UserID = ReaderHelper.GetValue<string>(rdr, "UserID");
                        info.ModifyTime = ReaderHelper.GetValue<DateTime>(rdr, "ModifyTime");
                        info.BoxNo = ReaderHelper.GetValue<string>(rdr, "BoxNo");
                        info.Qty = ReaderHelper.GetValue<int>(rdr, "Qty");
                        info.CurrentStockPos = ReaderHelper.GetValue<string>(rdr, "CurrentStockPos");
                        info.PosChangedTime = ReaderHelper.GetValue<DateTime>(rdr, "PosChangedTime");

                        list.Add(info);
                    }
                }
            }

            return list;
        }    
    }
}

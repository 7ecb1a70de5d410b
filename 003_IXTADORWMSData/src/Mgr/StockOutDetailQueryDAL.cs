/*
 * Queries stock-out results by joining picking categories, their detail rows, the parent plan and
 * the goods-preparation rows that carry quantities and box numbers. Both methods filter on
 * StkOutTime within an inclusive range and add optional exact-match filters, each placeholder
 * filled either with an "AND" fragment or an empty string, with values bound as parameters in
 * matching order. One method returns one row per prepared box line; the other groups by product
 * and sums quantities.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.Query.StockOut;

namespace IXTADOR.WMS.Data.Mgr
{
    public class StockOutDetailQueryDAL:BaseDAL
    {
        /// <summary>
        /// Returns detail lines newest StkOutTime first, then by PrdCode; every non-empty string
        /// argument narrows the result by exact match, and empty ones are ignored.
        /// </summary>
        public IList<StockOutDetailQueryWrapper> GetStkOutDetailList(DateTime @from, DateTime to, string stkOutBillNo,
            string prdCode,string userID,string cstm,string billNo)
        {

            var list = new List<StockOutDetailQueryWrapper>();
            // Inner joins mean a category appears only when it has detail rows, a parent plan and
            // goods-preparation rows; one detail row can yield several result rows if several
            // preparation rows share its RowID.
            var sql = @"SELECT     A.CatID, A.StkOutBillNo, A.StkOutConfirmUserID, A.StkOutTime, B.PrdCode, C.Qty, X.Customer, C.BoxNo, X.BillNo
FROM         StockOutPlanCat AS A INNER JOIN
                      StockOutPlanCatDetail AS B ON A.CatID = B.CatID INNER JOIN
                      StockOutPlan AS X ON A.RecID = X.RecID INNER JOIN
                      GoodsPrepareDetail AS C ON C.DtRowID = B.RowID
WHERE     (A.StkOutTime BETWEEN @start AND @end){0}{1}{2}{3}{4}
ORDER BY A.StkOutTime DESC, B.PrdCode";

            var isEnableStkOutBillNo = !string.IsNullOrEmpty(stkOutBillNo);
            var isEnablePrdCode = !string.IsNullOrEmpty(prdCode);
            var isEnableUsr = !string.IsNullOrEmpty(userID);
            var isEnableCstm = !string.IsNullOrEmpty(cstm);
            var isEnableBillNo = !string.IsNullOrEmpty(billNo);

            // Placeholder order must match the fragment order here: {0} bill, {1} product, {2}
            // confirming user, {3} customer, {4} plan bill number.
            sql = string.Format(sql, isEnableStkOutBillNo?" AND (A.StkOutBillNo = @stkOutBillNo)":string.Empty,
                                 isEnablePrdCode?" AND (B.PrdCode = @prdCode)":string.Empty,
                                 isEnableUsr ? " AND (A.StkOutConfirmUserID = @usr)" : string.Empty,
                                 isEnableCstm? " AND (X.Customer = @cstm)" : string.Empty,
                                 isEnableBillNo ? " AND (X.BillNo = @billNo)" : string.Empty);

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                // BETWEEN includes both ends, so a row stamped exactly at "to" is returned.
                db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                db.AddInParameter(cmd, "@end", DbType.DateTime, to);

                if (isEnableStkOutBillNo)
                {
                    db.AddInParameter(cmd, "@stkOutBillNo", DbType.String,stkOutBillNo);
                }

                if (isEnablePrdCode)
                {
                    db.AddInParameter(cmd, "@prdCode", DbType.String, prdCode);
                }

                if (isEnableUsr)
                {
                    db.AddInParameter(cmd, "@usr", DbType.String, userID);
                }

                if (isEnableCstm)
                {
                    db.AddInParameter(cmd, "@cstm", DbType.String, cstm);
                }

                if (isEnableBillNo)
                {
                    db.AddInParameter(cmd, "@billNo", DbType.String, billNo);
                }
                using (var reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        var obj = new StockOutDetailQueryWrapper();
                        // Only these columns are copied onto the wrapper; a column selected by the
                        // query but not assigned here is not visible to callers.
                        obj.CatID = ReaderHelper.GetValue<Guid>(reader, "CatID");
                        obj.StkOutBillNo = ReaderHelper.GetValue<string>(reader, "StkOutBillNo");
                        obj.StkOutConfirmUserID = ReaderHelper.GetValue<string>(reader, "StkOutConfirmUserID");
                        obj.StkOutTime = ReaderHelper.GetValue<DateTime>(reader, "StkOutTime");
                        obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.Qty = ReaderHelper.GetValue<int>(reader, "Qty");
                        obj.Customer = ReaderHelper.GetValue<string>(reader, "Customer");
                        obj.BoxNo = ReaderHelper.GetValue<string>(reader, "BoxNo");
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Totals shipped quantity per product over the period, optionally limited to one product
        /// or customer; no ORDER BY is given, so the order is whatever the database returns.
        /// </summary>
        public IList<StockOutDetailQueryWrapper> GetStkOutSummaryList(DateTime @from, DateTime to, string prdCode, string cstm)
        {

            var list = new List<StockOutDetailQueryWrapper>();
            // The extra join to PrdStdInfo means products without a PrdStdInfo row are left out of
            // the totals even when they were shipped; for two preparation lines of 5 and 7 for one
            // product, Qty is 12.
            var sql = @"SELECT     B.PrdCode, SUM(C.Qty) AS Qty
FROM         StockOutPlanCat AS A INNER JOIN
                      StockOutPlanCatDetail AS B ON A.CatID = B.CatID INNER JOIN
                      StockOutPlan AS X ON A.RecID = X.RecID INNER JOIN
                      GoodsPrepareDetail AS C ON C.DtRowID = B.RowID INNER JOIN
                      PrdStdInfo AS E ON B.PrdCode = E.PrdCode
WHERE     (A.StkOutTime BETWEEN @start AND @end){0}{1}
GROUP BY B.PrdCode";

            var isEnablePrdCode = !string.IsNullOrEmpty(prdCode);
            var isEnableCstm = !string.IsNullOrEmpty(cstm);

            // {0} is the product filter and {1} the customer filter; with both empty, only the
            // date range applies.
            sql = string.Format(sql, isEnablePrdCode ? " AND (B.PrdCode = @prdCode)" : string.Empty,
                                 isEnableCstm ? " AND (X.Customer = @cstm)" : string.Empty);

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                db.AddInParameter(cmd, "@end", DbType.DateTime, to);

                if (isEnablePrdCode)
                {
                    db.AddInParameter(cmd, "@prdCode", DbType.String, prdCode);
                }
                
                if (isEnableCstm)
                {
                    db.AddInParameter(cmd, "@cstm", DbType.String, cstm);
                }
                using (var reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        var obj = new StockOutDetailQueryWrapper();
                        obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        // Qty is read as int, so the SUM result is expected to fit that type.
                        obj.Qty = ReaderHelper.GetValue<int>(reader, "Qty");
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

    }
}

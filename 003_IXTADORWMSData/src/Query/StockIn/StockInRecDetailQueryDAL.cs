/*
 * Serves the stock-in query screens with two views of StockInRec. Get returns one flattened row
 * per scanned box, joined with its receipt header and the receiving user's name. GetSummary totals
 * received quantity per product over the same kind of time and user filters. Both build optional
 * WHERE clauses the same way as StockInRecDAL.Get.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Query.StockIn;

namespace IXTADOR.WMS.Data.Query.StockIn
{
    public class StockInRecDetailQueryDAL : BaseDAL
    {
        /// <summary>
        /// The inner join to T_User drops receipts whose UserID has no matching user. Because rows
        /// are per box, a header's TotalQty repeats on every box row of that receipt and must not
        /// be summed across these rows.
        /// </summary>
        public IList<StockInRecDetailQueryWrapper> Get(DateTime from, DateTime to, string billNo, string prdCode, string userID)
        {
            List<StockInRecDetailQueryWrapper> result = new List<StockInRecDetailQueryWrapper>();

            string commandText = @"SELECT     B.RowID, A.RecID, A.BillNo, A.TotalQty, D.UserName, A.ModifyTime, A.PrdCode, B.Qty, B.CurrentStockPos, A.ConfirmStatus, A.ConfirmUserID, A.ConfirmTime, 
                      B.PosChangedTime, B.BoxNo
FROM         StockInRec AS A INNER JOIN
                      StockInRecBoxDetail AS B ON A.RecID = B.RecID INNER JOIN
                      T_User AS D ON A.UserID = D.UserID
WHERE     (A.ModifyTime BETWEEN @start AND @end){0}{1}{2}
ORDER BY A.ModifyTime DESC";
            bool hasBillNo = !string.IsNullOrEmpty(billNo);
            bool hasPrdCode = !string.IsNullOrEmpty(prdCode);
            bool hasUserID = !string.IsNullOrEmpty(userID);

            // The placeholders are filled with an AND clause or an empty string, and each
            // parameter is added under the same flag as its clause. The clause and its parameter
            // must stay paired.
            commandText = string.Format(commandText, hasBillNo ? " AND (A.BillNo = @billNo)" : string.Empty,
                hasPrdCode ? " AND (A.PrdCode = @prdCode)" : string.Empty,
                hasUserID ? " AND (A.UserID = @usr)" : string.Empty);

            using (DbCommand upStd = this.db.GetSqlStringCommand(commandText))
            {
                this.db.AddInParameter(upStd, "@start", DbType.DateTime, from);
                this.db.AddInParameter(upStd, "@end", DbType.DateTime, to);
                if (hasBillNo)
                {
                    this.db.AddInParameter(upStd, "@billNo", DbType.String, billNo);
                }
                if (hasPrdCode)
                {
                    this.db.AddInParameter(upStd, "@prdCode", DbType.String, prdCode);
                }
                if (hasUserID)
                {
                    this.db.AddInParameter(upStd, "@usr", DbType.String, userID);
                }

                using (IDataReader rd = this.db.ExecuteReader(upStd))
                {
                    while (rd.Read())
                    {
                        var item = new StockInRecDetailQueryWrapper();
                        item.RowID = ReaderHelper.GetValue<Guid>(rd, "RowID");
                        item.RecID = ReaderHelper.GetValue<Guid>(rd, "RecID");
                        item.BillNo = ReaderHelper.GetValue<string>(rd, "BillNo");
                        item.TotalQty = ReaderHelper.GetValue<int>(rd, "TotalQty");
                        item.UserName = ReaderHelper.GetValue<string>(rd, "UserName");
                        item.ModifyTime = ReaderHelper.GetValue<DateTime>(rd, "ModifyTime");
                        item.PrdCode = ReaderHelper.GetValue<string>(rd, "PrdCode");
                        item.BoxNo = ReaderHelper.GetValue<string>(rd, "BoxNo");
                        item.Qty = ReaderHelper.GetValue<int>(rd, "Qty");
                        item.CurrentStockPos = ReaderHelper.GetValue<string>(rd, "CurrentStockPos");
                        item.ConfirmStatus = ReaderHelper.GetValue<bool>(rd, "ConfirmStatus");
                        item.ConfirmUserID = ReaderHelper.GetValue<string>(rd, "ConfirmUserID");
                        item.ConfirmTime = ReaderHelper.GetValue<DateTime>(rd, "ConfirmTime");
                        item.PosChangedTime = ReaderHelper.GetValue<DateTime>(rd, "PosChangedTime");

                        result.Add(item);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sums TotalQty from receipt headers rather than box rows, so each receipt counts once;
        /// for example, two P1 receipts of 100 and 50 give P1 = 150. There is no bill-number
        /// filter, and only PrdCode and TotalQty are filled on the returned wrappers.
        /// </summary>
        public IList<StockInRecDetailQueryWrapper> GetSummary(DateTime from, DateTime to, string prdCode, string userID)
        {
            List<StockInRecDetailQueryWrapper> result = new List<StockInRecDetailQueryWrapper>();

            string commandText = @"SELECT     PrdCode, SUM(TotalQty) AS TotalQty
FROM         StockInRec AS A
WHERE     (ModifyTime BETWEEN @start AND @end){0}{1}
GROUP BY PrdCode";
            bool hasPrdCode = !string.IsNullOrEmpty(prdCode);
            bool hasUserID = !string.IsNullOrEmpty(userID);

            // The clauses use the alias A, which the FROM clause declares. The unaliased
            // ModifyTime also resolves because only one table is queried.
            commandText = string.Format(commandText, hasPrdCode ? " AND (A.PrdCode = @prdCode)" : string.Empty,
                hasUserID ? " AND (A.UserID = @usr)" : string.Empty);

            using (DbCommand upStd = this.db.GetSqlStringCommand(commandText))
            {
                this.db.AddInParameter(upStd, "@start", DbType.DateTime, from);
                this.db.AddInParameter(upStd, "@end", DbType.DateTime, to);
                if (hasPrdCode)
                {
                    this.db.AddInParameter(upStd, "@prdCode", DbType.String, prdCode);
                }
                if (hasUserID)
                {
                    this.db.AddInParameter(upStd, "@usr", DbType.String, userID);
                }

                using (IDataReader rd = this.db.ExecuteReader(upStd))
                {
                    while (rd.Read())
                    {
                        var item = new StockInRecDetailQueryWrapper();
                        item.TotalQty = ReaderHelper.GetValue<int>(rd, "TotalQty");
                        item.PrdCode = ReaderHelper.GetValue<string>(rd, "PrdCode");

                        result.Add(item);
                    }
                }
            }
            return result;
        }
    }
}

/*
 * Reads stock-in receipt headers from StockInRec and the scanned box rows that belong to them.
 * GetByOneBox finds the most recently modified receipt that contains a given box. Get lists
 * receipts modified in a time window, with optional bill, product and user filters. The RecID from
 * either method is the key GetDetail uses to load that receipt's boxes.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Query.StockIn;

namespace IXTADOR.WMS.Data.Query.StockIn
{
    public class StockInRecDAL : BaseDAL
    {

        /// <summary>
        /// 查找最近刷入的箱签收信息
        /// </summary>
        /// <param name="boxNo"></param>
        /// <param name="isExists"></param>
        /// <returns></returns>
        public StockInRec GetByOneBox(string boxNo, out bool isExists)
        {
            StockInRec result = new StockInRec();
            string commandText = @"SELECT     TOP (1) A.RecID, A.BillNo, A.ModifyTime, A.UserID, A.Stock, A.ConfirmStatus, A.ConfirmUserID, A.ConfirmTime, A.FQCStatus, A.FQCUserID, A.FQCTime, A.RecStatus, A.BoxCount, A.TotalQty, 
                      A.PrdCode
FROM         StockInRec AS A INNER JOIN
                      StockInRecBoxDetail AS B ON A.RecID = B.RecID
WHERE     (B.BoxNo = @boxNo)
ORDER BY A.ModifyTime DESC";
            using (DbCommand upStd = this.db.GetSqlStringCommand(commandText))
            {
                this.db.AddInParameter(upStd, "@boxNo", DbType.String, boxNo);

                using (IDataReader rd = this.db.ExecuteReader(upStd))
                {
                    // Read() is called once, and its result both sets the out flag and decides
                    // whether the fields are filled.
                    isExists = rd.Read();
                    if (isExists)
                    {
                        result.RecID = ReaderHelper.GetValue<Guid>(rd, "RecID");
                        result.BillNo = ReaderHelper.GetValue<string>(rd, "BillNo");
                        result.ModifyTime = ReaderHelper.GetValue<DateTime>(rd, "ModifyTime");
                        result.UserID = ReaderHelper.GetValue<string>(rd, "UserID");
                        result.Stock = ReaderHelper.GetValue<string>(rd, "Stock");
                        result.ConfirmStatus = ReaderHelper.GetValue<bool>(rd, "ConfirmStatus");
                        result.ConfirmUserID = ReaderHelper.GetValue<string>(rd, "ConfirmUserID");
                        result.ConfirmTime = ReaderHelper.GetValue<DateTime>(rd, "ConfirmTime");
                        result.FQCStatus = ReaderHelper.GetValue<int>(rd, "FQCStatus");
                        result.FQCUserID = ReaderHelper.GetValue<string>(rd, "FQCUserID");
                        result.RecStatus = ReaderHelper.GetValue<bool>(rd, "RecStatus");
                        result.BoxCount = ReaderHelper.GetValue<int>(rd, "BoxCount");
                        result.TotalQty = ReaderHelper.GetValue<int>(rd, "TotalQty");
                        result.PrdCode = ReaderHelper.GetValue<string>(rd, "PrdCode");
                    }
                }
            }
            return result;
        }

        public IList<StockInRec> Get(DateTime from, DateTime to, string billNo, string prdCode, string opUserID)
        {
            List<StockInRec> result = new List<StockInRec>();
            string commandText = @"DECLARE @startTMP datetime = @start, @endTMP datetime = @end;
SELECT     A.RecID, A.BillNo, A.ModifyTime, A.UserID, A.Stock, A.ConfirmStatus, A.ConfirmUserID, A.ConfirmTime, A.FQCStatus, A.FQCUserID, A.FQCTime, A.RecStatus, A.BoxCount, A.TotalQty, 
                      A.PrdCode
FROM         StockInRec AS A
WHERE     (A.ModifyTime BETWEEN @startTMP AND @endTMP){0}{1}{2}
ORDER BY A.ModifyTime DESC";

            bool hasBillNo = !string.IsNullOrEmpty(billNo);
            bool hasPrdCode = !string.IsNullOrEmpty(prdCode);
            bool hasOpUserID = !string.IsNullOrEmpty(opUserID);

            // Each filter clause and its parameter below share one flag. A clause without its
            // parameter would fail at execution, so the two must be changed together.
            commandText = string.Format(commandText, hasBillNo ? " AND (BillNo = @billNo)" : string.Empty, 
                hasPrdCode ? " AND (PrdCode = @prdCode)" : string.Empty,
                hasOpUserID ? " AND (UserID = @usr)" : string.Empty);

            using (DbCommand upStd = this.db.GetSqlStringCommand(commandText))
            {
                // These fill @start and @end, which the SQL copies into @startTMP and @endTMP
                // before the WHERE clause uses them.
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
                if (hasOpUserID)
                {
                    this.db.AddInParameter(upStd, "@usr", DbType.String, opUserID);
                }

                using (IDataReader rd = this.db.ExecuteReader(upStd))
                {
                    while (rd.Read())
                    {
                        var item = new StockInRec();
                        item.RecID = ReaderHelper.GetValue<Guid>(rd, "RecID");
                        item.BillNo = ReaderHelper.GetValue<string>(rd, "BillNo");
                        item.ModifyTime = ReaderHelper.GetValue<DateTime>(rd, "ModifyTime");
                        item.UserID = ReaderHelper.GetValue<string>(rd, "UserID");
                        item.Stock = ReaderHelper.GetValue<string>(rd, "Stock");
                        item.ConfirmStatus = ReaderHelper.GetValue<bool>(rd, "ConfirmStatus");
                        item.ConfirmUserID = ReaderHelper.GetValue<string>(rd, "ConfirmUserID");
                        item.ConfirmTime = ReaderHelper.GetValue<DateTime>(rd, "ConfirmTime");
                        item.FQCStatus = ReaderHelper.GetValue<int>(rd, "FQCStatus");
                        item.FQCUserID = ReaderHelper.GetValue<string>(rd, "FQCUserID");
                        item.RecStatus = ReaderHelper.GetValue<bool>(rd, "RecStatus");
                        item.BoxCount = ReaderHelper.GetValue<int>(rd, "BoxCount");
                        item.TotalQty = ReaderHelper.GetValue<int>(rd, "TotalQty");
                        item.PrdCode = ReaderHelper.GetValue<string>(rd, "PrdCode");

                        result.Add(item);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns one row per box scanned into the receipt. There is no ORDER BY, so row order is
        /// not guaranteed; ScanIdx is available for callers that need scan order.
        /// </summary>
        public IList<StockInRecBoxDetail> GetDetail(Guid recID)
        {
            List<StockInRecBoxDetail> result = new List<StockInRecBoxDetail>();
            string commandText = @"SELECT     RowID, RecID, BoxNo, ScanIdx, Qty, CurrentStockPos, PosChangedTime
FROM         StockInRecBoxDetail
WHERE     (RecID = @recID)";

            using (DbCommand upStd = this.db.GetSqlStringCommand(commandText))
            {
                this.db.AddInParameter(upStd, "@recID", DbType.Guid, recID);

                using (IDataReader rd = this.db.ExecuteReader(upStd))
                {
                    while (rd.Read())
                    {
                        var item = new StockInRecBoxDetail();
                        item.RowID = ReaderHelper.GetValue<Guid>(rd, "RowID");
                        item.RecID = ReaderHelper.GetValue<Guid>(rd, "RecID");
                        item.BoxNo = ReaderHelper.GetValue<string>(rd, "BoxNo");
                        item.ScanIdx = ReaderHelper.GetValue<int>(rd, "ScanIdx");
                        item.Qty = ReaderHelper.GetValue<int>(rd, "Qty");
                        item.CurrentStockPos = ReaderHelper.GetValue<string>(rd, "CurrentStockPos");
                        item.PosChangedTime = ReaderHelper.GetValue<DateTime>(rd, "PosChangedTime");

                        result.Add(item);
                    }
                }
            }

            return result;
        }
    }
}

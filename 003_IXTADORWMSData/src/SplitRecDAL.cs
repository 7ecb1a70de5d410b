/*
 * Reads and writes split records and their details in the M2 schema, and also looks up printed
 * flow cards, builds summary counts and hands out running index values. Add and AddDetail work on
 * a SqlTransaction the caller supplies, so a record and its details can commit or roll back
 * together. Every other method builds its own command through the shared db object. The order a
 * record or detail belongs to is not passed in: SQL looks it up in M2.FlowCardPrintRec, matching
 * the flow card's RecID against a detail's RowID. GetMaxIdx keeps a running index per order and
 * process in M2.SettingIndex.
 */
using IXTADOR.WMS.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data
{
    public class SplitRecDAL : BaseDAL
    {
        public int GetMaxIdx( string orderNo, string processName, int idxCount)
        {
            // The first call for an order and process inserts idxCount itself, so starting from
            // nothing a count of 3 returns 3. The existence check and the write are separate
            // statements in one transaction, and the check holds an update lock until commit, so
            // two callers running at once are taken one after the other.
            string sqlString = @"SET XACT_ABORT ON;
DECLARE @idx INT;
BEGIN TRAN;
IF EXISTS (SELECT Idx FROM M2.SettingIndex WITH (UPDLOCK, HOLDLOCK) WHERE OrderNo = @orderNo AND ProcessName = @prsName)
	UPDATE M2.SettingIndex SET Idx=Idx+@count WHERE OrderNo = @orderNo AND ProcessName = @prsName
ELSE
	INSERT INTO M2.SettingIndex(ProcessName, OrderNo, Idx) VALUES(@prsName, @orderNo, @count);
SELECT @idx = Idx FROM M2.SettingIndex WHERE OrderNo = @orderNo AND ProcessName = @prsName;
COMMIT TRAN;
SELECT @idx AS Idx WHERE @idx IS NOT NULL;";
            // Stays 0 if the batch returns no row, which happens only when the last SELECT finds
            // @idx null.
            int idx = 0;
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@orderNo", DbType.String, orderNo);
                db.AddInParameter(cmd, "@prsName", DbType.String, processName);
                db.AddInParameter(cmd, "@count", DbType.Int32, idxCount);

                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        if (reader.Read())
                        {
                            // The value returned is the stored total after the addition: a stored
                            // Idx of 5 with idxCount 3 gives 8.
                            idx = (int)ReaderHelper.GetValue<int>(reader, "Idx");
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return idx;
        }
        /// <summary>
        /// 添加一条拆分记录
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Add(SqlTransaction trans, SplitRec obj)
        {
            // OrderID is not taken from obj. The subquery finds it on the flow card whose RecID
            // equals the first detail's RowID, and it is NULL when no flow card matches.
            string sqlString = @"INSERT INTO  M2.SplitRec
                (RecID, LotNo, OpUserID, EqNo, TotalQty, BizDate, ModifyTime, ModifyUserID, RecStatus,OrderID,PrdIdx)
VALUES   (@RecID,@LotNo,@OpUserID,@EqNo,@TotalQty,@BizDate,@ModifyTime,@ModifyUserID,@RecStatus,(select orderid from m2.FlowCardPrintRec where RecID=@rowId),@idx);";

            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sqlString;
                cmd.Transaction = trans;

                #region 输入参数
                db.AddInParameter(cmd, "@RecID", DbType.Guid, obj.RecID);
                db.AddInParameter(cmd, "@LotNo", DbType.String, obj.LotNO);
                db.AddInParameter(cmd, "@OpUserID", DbType.String, obj.OpUserID);
                db.AddInParameter(cmd, "@EqNo", DbType.String, obj.EqNO);
                db.AddInParameter(cmd, "@TotalQty", DbType.Decimal, obj.TotalQty);
                db.AddInParameter(cmd, "@BizDate", DbType.DateTime, obj.BizDate);
                db.AddInParameter(cmd, "@ModifyTime", DbType.DateTime, obj.ModifyTime);
                db.AddInParameter(cmd, "@ModifyUserID", DbType.String, obj.ModifyUserID);
                db.AddInParameter(cmd, "@RecStatus", DbType.Boolean, obj.RecStatus);
                // DetailList must hold at least one item, because indexing an empty list throws.
                // Only the first detail decides the order.
                db.AddInParameter(cmd, "@rowId", DbType.Guid, obj.DetailList[0].RowID);
                db.AddInParameter(cmd, "@idx", DbType.Int32, obj.PrdIdx);
                #endregion
                try
                {
                    // True when the row was inserted. The row only becomes permanent when the
                    // caller commits the transaction.
                    return cmd.ExecuteNonQuery() > 0;
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// 添加详细信息记录
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool AddDetail(SqlTransaction trans, SplitRecDetail obj)
        {
            // The server creates SID with NEWID(). OrderID is looked up from the flow card whose
            // RecID equals the detail's RowID, the same link Add uses for the parent record.
            string sqlString = @"INSERT INTO M2.SplitRecDetail(SID, RowID, RecID,OrderID) VALUES(NEWID(),@RowID,@RecID,(select orderid from m2.FlowCardPrintRec where RecID=@rowId));";

            // The command runs on the transaction's own connection, so this insert belongs to the
            // same unit of work as Add.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sqlString;
                cmd.Transaction = trans;

                #region 输入参数
                db.AddInParameter(cmd, "@RowID", DbType.Guid, obj.RowID);
                db.AddInParameter(cmd, "@RecID", DbType.Guid, obj.RecID);
                #endregion
                try
                {
                    return cmd.ExecuteNonQuery() > 0;
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <returns>实体</returns>
        public IList<SplitRec> Get(DateTime from, DateTime to, string UserName, string EqNo, string LotNo, string OrderNo)
        {
            // Only records with RecStatus 1 are returned. The inner joins drop any record that has
            // no matching task or user.
            string sqlString = @"SELECT   A.RecID, A.LotNo, A.OpUserID, A.EqNo, A.TotalQty, A.BizDate, A.ModifyTime, A.ModifyUserID,C.UserName, A.RecStatus,A.ModifyTime,A.OrderID,A.Remark,B.ProductType,B.OrderNO,PrdIdx
FROM      M2.SplitRec A INNER JOIN UT_PrdTask B ON A.OrderID = B.OrderID 
INNER JOIN T_User as C ON A.OpUserID=C.UserID
WHERE  A.RecStatus =1 and (A.ModifyTime BETWEEN @start AND @end)";

            IList<SplitRec> list = new List<SplitRec>();
            // Each filter is appended only when its argument is non-empty, and the same flag later
            // decides whether its parameter is bound, so the SQL text and the parameters stay in
            // step.
            bool bln = !string.IsNullOrEmpty(UserName);
            if (bln)
            {
                sqlString += " AND (C.UserName = @UserName)";
            }
            bool bln1 = !string.IsNullOrEmpty(EqNo);
            if (bln1)
            {
                sqlString += " AND (A.EqNo = @EqNo)";
            }
            bool bln2 = !string.IsNullOrEmpty(LotNo);
            if (bln2)
            {
                sqlString += " AND (A.LotNo = @LotNo)";
            }
            bool bln3 = !string.IsNullOrEmpty(OrderNo);
            if (bln3)
            {
                sqlString += " AND B.OrderNo=@OrderNo";
            }
            sqlString += "\nORDER BY A.ModifyTime DESC;";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                // One day is added to the end bound, so a 'to' value at midnight still covers
                // records modified during that day. BETWEEN includes both bounds.
                db.AddInParameter(cmd, "@end", DbType.DateTime, to.AddDays(1));
                if (bln)
                {
                    db.AddInParameter(cmd, "@UserName", DbType.String, UserName);
                }
                if (bln1)
                {
                    db.AddInParameter(cmd, "@EqNo", DbType.String, EqNo);
                }
                if (bln2)
                {
                    db.AddInParameter(cmd, "@LotNo", DbType.String, LotNo);
                }
                if (bln3)
                {
                    db.AddInParameter(cmd, "@OrderNo", DbType.String, OrderNo);
                }
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            SplitRec splitRec = new SplitRec();
                            splitRec.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                            splitRec.OrderID = ReaderHelper.GetValue<Guid>(reader, "OrderID");//任务单id
                            splitRec.LotNO = ReaderHelper.GetValue<string>(reader, "LotNo");
                            splitRec.OpUserID = ReaderHelper.GetValue<string>(reader, "OpUserID");
                            splitRec.UserName = ReaderHelper.GetValue<string>(reader, "UserName"); //操作员名称
                            splitRec.EqNO = ReaderHelper.GetValue<string>(reader, "EqNo");
                            splitRec.TotalQty = ReaderHelper.GetValue<decimal>(reader, "TotalQty");
                            splitRec.BizDate = ReaderHelper.GetValue<DateTime>(reader, "BizDate");
                            splitRec.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                            splitRec.ModifyUserID = ReaderHelper.GetValue<string>(reader, "ModifyUserID");
                            splitRec.ProductType = ReaderHelper.GetValue<string>(reader, "ProductType");
                            splitRec.RecStatus = ReaderHelper.GetValue<Boolean>(reader, "RecStatus");
                            splitRec.OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo");
                            splitRec.PrdIdx = ReaderHelper.GetValue<int>(reader, "PrdIdx");
                            // Details are not loaded here, so the list starts empty.
                            // GetDetail(Guid) reads the details for a record.
                            splitRec.DetailList = new List<SplitRecDetail>();
                            list.Add(splitRec);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return list;
        }
        public List<SplitRecDetail> GetDetail(Guid vRecID)
        {
            string sqlString = @"SELECT c.MagazineID,c.RecNo,c.Qty,b.RowID,a.* FROM M2.SplitRec as a
                        INNER JOIN M2.SplitRecDetail as b on a.RecID = b.RecID
                        INNER JOIN MagazineBindingRec_All AS c on c.RecID = b.RowID WHERE 1=1";

            List<SplitRecDetail> list = new List<SplitRecDetail>();
            // An empty Guid drops the filter, so the query returns every detail of every split
            // record.
            bool bln = vRecID != Guid.Empty;
            if (bln)
            {
                sqlString += " AND (a.RecID = @RecID)";
            }
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                if (bln)
                {
                    db.AddInParameter(cmd, "@RecID", DbType.Guid, vRecID);
                }
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            SplitRecDetail SRDetail = new SplitRecDetail();
                            SRDetail.RowID = ReaderHelper.GetValue<Guid>(reader, "RowID");
                            SRDetail.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                            // RecID and OrderID come from the SplitRec columns picked up by a.*,
                            // not from the detail table.
                            SRDetail.OrderID = ReaderHelper.GetValue<Guid>(reader, "OrderID");
                            SRDetail.FlowCardNo = ReaderHelper.GetValue<string>(reader, "RecNo"); //流程卡号
                            // Qty is read as an int and widened to decimal.
                            SRDetail.Qty = (decimal)ReaderHelper.GetValue<int>(reader, "Qty"); //拆分数量
                            SRDetail.MagazineID = ReaderHelper.GetValue<string>(reader, "MagazineID"); //转盘号
                            list.Add(SRDetail);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return list;
        }
        public bool IsExistRowId(Guid vRowId)
        {
            // count(*) always yields exactly one row, so the loop returns on its first read. The
            // result is true when this RowID already appears in some split detail.
            string sqlString = @"SELECT   count(*) FROM M2.SplitRecDetail WHERE  RowId=@RowId";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@RowId", DbType.Guid, vRowId);
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            return ReaderHelper.GetValue<int>(reader, 0) > 0;
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return true;
        }
        public string GetUT_PrdTask(string vFlowCardNo)
        {
            string sqlString = @"select a.ProductType from UT_PrdTask a join m2.FlowCardPrintRec b
 on a.OrderID=b.OrderID 
 where b.FlowCardNo=@FlowCardNo";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                // The flow card number is trimmed before matching, so a null argument throws
                // before any query runs.
                db.AddInParameter(cmd, "@FlowCardNo", DbType.String, vFlowCardNo.Trim());
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            // Returns the ProductType of the first matching row. The method
                            // returns an empty string when no flow card matches.
                            return ReaderHelper.GetValue<string>(reader, 0);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// 通过流程卡号查找RowId
        /// </summary>
        /// <param name="vRecDetail"></param>
        /// <returns></returns>
        public SplitRecDetail GetDetail(SplitRecDetail vRecDetail, out bool IsExist)
        {
            // Sets RowID on the object passed in to the RecID of the first flow card with a
            // matching number, and returns that same object. When there is no match, IsExist is
            // false and RowID keeps its old value.
            string sqlString = @"select RecID,OrderID from m2.FlowCardPrintRec where FlowCardNo=@FlowCardNo";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@FlowCardNo", DbType.String, vRecDetail.FlowCardNo);
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    IsExist = reader.Read();
                    if (IsExist)
                    {
                        vRecDetail.RowID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                    }
                }
            }
            return vRecDetail;
        }

        public IList<FlowCardPrintRec> GetFlowCardPrintRec(string vFlowCardNo)
        {
            // Returns every printed flow card row with exactly this number, in no fixed order. The
            // list is empty when none match.
            string sqlString = @"SELECT   RecID, OrderID, FlowCardNo, Qty, PrintUserID, PrintTime, BizDate";
            sqlString += " FROM M2.FlowCardPrintRec";
            sqlString += " WHERE  (FlowCardNo = @FlowCardNo)";

            IList<FlowCardPrintRec> list = new List<FlowCardPrintRec>();
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@FlowCardNo", DbType.String, vFlowCardNo);
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            FlowCardPrintRec flowCard = new FlowCardPrintRec();
                            flowCard.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                            flowCard.OrderID = ReaderHelper.GetValue<Guid>(reader, "OrderID");
                            flowCard.FlowCardNo = ReaderHelper.GetValue<string>(reader, "FlowCardNo");
                            flowCard.Qty = (decimal)ReaderHelper.GetValue<decimal>(reader, "Qty");
                            flowCard.PrintUserID = ReaderHelper.GetValue<string>(reader, "PrintUserID");
                            flowCard.PrintTime = ReaderHelper.GetValue<DateTime>(reader, "PrintTime");
                            flowCard.BizDate = ReaderHelper.GetValue<DateTime>(reader, "BizDate");
                            list.Add(flowCard);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return list;
        }
        public bool IsExistByFlowCardNo(string vFlowCardNo)
        {
            // True when at least one printed flow card has this number.
            string sqlString = @"select count(*) from m2.FlowCardPrintRec where FlowCardNo=@FlowCardNo;";

            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@FlowCardNo", DbType.String, vFlowCardNo);
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        if (ReaderHelper.GetValue<int>(reader, 0) > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="OpUserID"></param>
        /// <param name="EqNo"></param>
        public void Delete(string OpUserID, string EqNo)
        {
            // Deletes rows from M2.PrinterSvr, not from the split tables. The filters are joined
            // with AND, and when both arguments are null or empty only WHERE 1=1 remains, so every
            // row of that table is deleted.
            string sqlString = @"Delete From  M2.PrinterSvr Where 1=1 ";
            bool bln = !string.IsNullOrEmpty(OpUserID);
            if (bln)
            {
                sqlString += " AND (OpUserID = @OpUserID)";
            }

            bool bln1 = !string.IsNullOrEmpty(EqNo);
            if (bln1)
            {
                sqlString += " AND (EqNo = @EqNo)";
            }


            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                if (bln)
                {
                    db.AddInParameter(cmd, "@OpUserID", DbType.String, OpUserID);
                }
                if (bln1)
                {
                    db.AddInParameter(cmd, "@EqNo", DbType.String, EqNo);
                }
                try
                {
                    db.ExecuteNonQuery(cmd);
                }
                catch
                {
                    throw;
                }
            }
        }
        //获取拆分数量统计表[BY HR]
        public List<SplitCountByHr> GetCountByHr(DateTime from, DateTime to, string vOpUserID, string vOrderNo, string vProductType)
        {
            // Sums split quantities and counts records per operator, order and product type
            // between inclusive ModifyTime bounds, without filtering on RecStatus. The task join
            // is LEFT, so records without a task still count with a null order and product type.
            // The user join is inner and drops records without a user.
            string sqlString = @"select ModifyTime,OpUserID,UserName,OrderNo,ProductType,sum(qty) as TatolQty,COUNT(RecId) as RecCount 
 from (select a.RecID, a.OpUserID as OpUserID,c.UserName,a.TotalQty as qty,b.OrderNo as OrderNo,b.ProductType as ProductType,a.ModifyTime
from  M2.SplitRec a Left join UT_PrdTask b on a.orderid=b.orderid inner join T_User as c on a.OpUserID=c.UserID where a.ModifyTime BETWEEN @start AND @end ";
            if (!string.IsNullOrEmpty(vOrderNo))
            {
                sqlString += " AND (b.OrderNo = @OrderNo)";
            }
            if (!string.IsNullOrEmpty(vProductType))
            {
                sqlString += " AND (b.ProductType = @ProductType)";
            }
            bool bln1 = !string.IsNullOrEmpty(vOpUserID);
            if (bln1)
            {
                sqlString += " AND (a.OpUserID = @OpUserID)";
            }
            sqlString += ") temp";
            // Grouping includes the exact ModifyTime, so each distinct timestamp forms its own
            // row: two records by one operator a second apart give two rows with RecCount 1.
            sqlString += " group by ModifyTime,OpUserID,UserName,OrderNo,ProductType";
            var list = new List<SplitCountByHr>();
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                // Unlike Get, the end bound is used as given, so a 'to' at midnight leaves out the
                // rest of that day.
                db.AddInParameter(cmd, "@end", DbType.DateTime, to);
                if (!string.IsNullOrEmpty(vOrderNo))
                {
                    db.AddInParameter(cmd, "@OrderNo", DbType.String, vOrderNo);
                }
                if (!string.IsNullOrEmpty(vProductType))
                {
                    db.AddInParameter(cmd, "@ProductType", DbType.String, vProductType);
                }
                if (bln1)
                {
                    db.AddInParameter(cmd, "@OpUserID", DbType.String, vOpUserID);
                }

                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            SplitCountByHr s = new SplitCountByHr();
                            s.OpUserID = ReaderHelper.GetValue<string>(reader, "OpUserID");
                            s.UserName = ReaderHelper.GetValue<string>(reader, "UserName");
                            s.TatolQty = ReaderHelper.GetValue<decimal>(reader, "TatolQty");
                            s.ProductType = ReaderHelper.GetValue<string>(reader, "ProductType");
                            s.OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo");
                            s.RecCount = ReaderHelper.GetValue<int>(reader, "RecCount");
                            // BizDate here carries the grouped ModifyTime.
                            s.BizDate = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                            list.Add(s);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return list;
        }
        //获取拆分数量统计表[BY EqNo]
        public List<SplitCountByEqNO> GetCountByEqNO(DateTime from, DateTime to, string vEqNo, string vOrderNo, string vProductType)
        {
            // Works like GetCountByHr but groups per equipment number and filters and groups on
            // BizDate instead of ModifyTime. There is no user join, so records without a matching
            // user are kept.
            string sqlString = @"select BizDate,EqNo,OrderNo,ProductType,sum(qty) as TatolQty,COUNT(RecId) as RecCount 
 from (select a.RecID, a.EqNo as EqNo,a.TotalQty as qty,b.OrderNo as OrderNo,b.ProductType as ProductType,a.BizDate
from  M2.SplitRec a Left join UT_PrdTask b on a.orderid=b.orderid where a.BizDate BETWEEN @start AND @end ";
            if (!string.IsNullOrEmpty(vOrderNo))
            {
                sqlString += " AND (b.OrderNo = @OrderNo)";
            }
            if (!string.IsNullOrEmpty(vProductType))
            {
                sqlString += " AND (b.ProductType = @ProductType)";
            }
            bool bln1 = !string.IsNullOrEmpty(vEqNo);
            if (bln1)
            {
                sqlString += " AND (a.EqNo = @EqNo)";
            }
            sqlString += ") temp";
            sqlString += " group by BizDate,EqNo,OrderNo,ProductType";
            var list = new List<SplitCountByEqNO>();
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                db.AddInParameter(cmd, "@end", DbType.DateTime, to);
                if (!string.IsNullOrEmpty(vOrderNo))
                {
                    db.AddInParameter(cmd, "@OrderNo", DbType.String, vOrderNo);
                }
                if (!string.IsNullOrEmpty(vProductType))
                {
                    db.AddInParameter(cmd, "@ProductType", DbType.String, vProductType);
                }
                if (bln1)
                {
                    db.AddInParameter(cmd, "@EqNo", DbType.String, vEqNo);
                }

                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            SplitCountByEqNO s = new SplitCountByEqNO();
                            s.EqNO = ReaderHelper.GetValue<string>(reader, "EqNo");
                            s.TatolQty = ReaderHelper.GetValue<decimal>(reader, "TatolQty");
                            s.ProductType = ReaderHelper.GetValue<string>(reader, "ProductType");
                            s.OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo");
                            s.RecCount = ReaderHelper.GetValue<int>(reader, "RecCount");
                            s.BizDate = ReaderHelper.GetValue<DateTime>(reader, "BizDate");
                            list.Add(s);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return list;
        }

        public decimal GetQty(Guid orderID)
        {
            // Stays 0 if the reader returns no row.
            decimal qty = 0;
            // Adds up the printed Qty of each flow card linked to a split detail of the order, not
            // the SplitRec totals. A flow card that appears in two details is counted twice.
            string sqlString = @"SELECT   SUM(B.Qty) AS Qty
FROM      M2.SplitRecDetail AS A INNER JOIN
                M2.FlowCardPrintRec AS B ON A.RowID = B.RecID
WHERE   (B.OrderID = @orderID)";

            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@orderID", DbType.Guid, orderID);

                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    if (reader.Read())
                    {
                        qty = ReaderHelper.GetValue<decimal>(reader, "Qty");
                    }
                }
            }
            return qty;
        }
    }
}

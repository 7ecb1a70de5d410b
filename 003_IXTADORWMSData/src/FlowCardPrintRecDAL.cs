/*
 * Stores and reads flow card print records in M2.FlowCardPrintRec, and keeps a numbering counter
 * in M2.SettingIndex for each pair of order number and process name. GetMaxIdx reserves numbers by
 * raising that counter and returns its new value. Add and UpdateQty write whole lists inside a
 * SqlTransaction the caller passes in, and report success only when the rows affected match the
 * list length. The query methods run SQL through the inherited db object, often joining UT_PrdTask
 * for order details, and map each column with ReaderHelper.GetValue, which turns NULL into the
 * type's default. Every catch block only rethrows, so callers see the original exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;

using IXTADOR.WMS.Entity;

namespace IXTADOR.WMS.Data
{
    /// <summary>
    /// Data access for print records; every method builds its own command and reader, so no state
    /// is kept between calls.
    /// </summary>
    public class FlowCardPrintRecDAL : BaseDAL
    {
        /// <summary>
        /// 取当前调度单号的流程卡号(如订单号更新Index索引做最大值用)
        /// </summary>
        /// <param name="orderNo">调度单号</param>
        /// <param name="processName">过程名称(调度/过帐,用于隔离记录不会编号混乱)</param>
        /// <returns>new流程卡号</returns>
        public int GetMaxIdx(string orderNo, string processName, int idxCount)
        {
            // Builds one batch that either adds idxCount to the existing counter row or creates
            // the row with idxCount as its first value, then selects the result. For example, a
            // stored Idx of 5 with idxCount 3 becomes 8 and 8 is returned, while a first call with
            // idxCount 3 inserts 3 and returns 3.
            StringBuilder sb = new StringBuilder();
            sb.Append("IF EXISTS (SELECT Idx FROM M2.SettingIndex WHERE OrderNo = @orderNo AND ProcessName = @prsName)\r\n");
            sb.Append("	UPDATE M2.SettingIndex SET Idx=Idx+@count WHERE OrderNo = @orderNo AND ProcessName = @prsName\r\n");
            sb.Append("ELSE\r\n");
            sb.Append("	INSERT INTO M2.SettingIndex(ProcessName, OrderNo, Idx) VALUES(@prsName, @orderNo, @count);\r\n");
            // Only this trailing SELECT produces a result set; the UPDATE and INSERT before it
            // return none, so the reader's first row is the counter after the change.
            sb.Append("SELECT Idx FROM M2.SettingIndex WHERE OrderNo = @orderNo AND ProcessName = @prsName;");
            // Stays 0 when the SELECT returns no row.
            int maxIdx = 0;
            using (DbCommand cmd = db.GetSqlStringCommand(sb.ToString()))
            {
                db.AddInParameter(cmd, "@orderNo", DbType.String, orderNo);
                db.AddInParameter(cmd, "@prsName", DbType.String, processName);
                // idxCount is added as given: 0 leaves an existing counter unchanged, or creates
                // the row at 0, and a negative count lowers the counter.
                db.AddInParameter(cmd, "@count", DbType.Int32, idxCount);
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        // Only the first returned row is read.
                        if (reader.Read())
                        {
                            //逻辑上Idx>0
                            maxIdx = ReaderHelper.GetValue<int>(reader, "Idx");
                        }
                    }
                }
                catch
                {
                    // A bare throw keeps the original stack trace.
                    throw;
                }
            }
            return maxIdx;
        }

        /// <summary>
        /// 增加了印刷单记录
        /// </summary>
        public bool Add(SqlTransaction trans, IList<FlowCardPrintRec> list)
        {
            // A single parameterised INSERT; the entity's Remark property is written to the
            // FCRemark column.
            string sql = "INSERT INTO M2.FlowCardPrintRec\r\n                (RecID, OrderID, FlowCardNo, Qty, PrintUserID, PrintTime, BizDate, FCRemark)\r\nVALUES   (@RecID,@OrderID,@FlowCardNo,@Qty,@PrintUserID,@PrintTime,@BizDate,@rmk);";
            // The command is created on the transaction's connection and enlisted in it, because
            // SqlClient refuses to run a command on a connection with a pending local transaction
            // unless Transaction is set.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;

                // The parameters are declared once, and only their values change for each item, so
                // the same command object is run once per record.
                SqlParameterCollection pc = cmd.Parameters;
                var p1 = pc.Add("@RecID", SqlDbType.UniqueIdentifier);
                var p2 = pc.Add("@OrderID", SqlDbType.UniqueIdentifier);
                var p3 = pc.Add("@FlowCardNo", SqlDbType.VarChar);
                var p4 = pc.Add("@Qty", SqlDbType.Decimal);
                var p5 = pc.Add("@PrintUserID", SqlDbType.VarChar);
                var p6 = pc.Add("@PrintTime", SqlDbType.DateTime);
                var p7 = pc.Add("@BizDate", SqlDbType.DateTime);
                var p8 = pc.Add("@rmk", SqlDbType.VarChar);

                int effect = 0;
                try
                {
                    // If one insert throws, the rows inserted before it remain pending in the
                    // transaction; committing or rolling back is left to whoever owns trans.
                    foreach (FlowCardPrintRec o in list)
                    {
                        p1.SqlValue = o.RecID;
                        p2.SqlValue = o.OrderID;
                        p3.SqlValue = o.FlowCardNo;
                        p4.SqlValue = o.Qty;
                        p5.SqlValue = o.PrintUserID;
                        p6.SqlValue = o.PrintTime;
                        p7.SqlValue = o.BizDate;
                        p8.SqlValue = o.Remark;

                        // ExecuteNonQuery returns the rows affected, which is 1 for each
                        // successful insert.
                        effect += cmd.ExecuteNonQuery();
                    }
                }
                catch
                {
                    throw;
                }
                // Success means one affected row per record; for example, 3 records give 3 == 3.
                // An empty list gives 0 == 0 and so returns true.
                return effect == list.Count;
            }
        }
        /// <summary>
        /// Lists records printed between two days, with order details, sorted by flow card number,
        /// highest first. Passing Guid.Empty as vOrderID returns all orders.
        /// </summary>
        public IList<FlowCardPrintRec> Get(DateTime from, DateTime to, Guid vOrderID)
        {
            // {0} receives the optional order filter. Chip joins three task columns with a
            // backslash between each, and Holder joins two columns. If any part of a join is NULL,
            // the SQL concatenation yields NULL, which becomes a null string. The INNER JOIN
            // leaves out records whose OrderID has no UT_PrdTask row.
            string sql = "SELECT   REC.RecID, REC.OrderID, REC.FlowCardNo, REC.Qty, REC.PrintUserID, REC.PrintTime, REC.BizDate, TSK.OrderNo,TSK.OrderType, \r\n                TSK.ProductType, TSK.InputCount, TSK.ChipType + '\\' + TSK.ChipSize + '\\' + TSK.ChipProperty AS Chip, TSK.HolderType + TSK.HolderSize AS Holder, \r\n                TSK.JingXianSize AS JingXian,TSK.GuJingJiao, TSK.GuJingDrawing, TSK.HanXianDrawing, REC.FCRemark\r\nFROM      M2.FlowCardPrintRec AS REC INNER JOIN\r\n                UT_PrdTask AS TSK ON REC.OrderID = TSK.OrderID\r\nWHERE   (REC.PrintTime BETWEEN @start AND @end){0}\r\nORDER BY REC.FlowCardNo DESC;";
            IList<FlowCardPrintRec> resultList = new List<FlowCardPrintRec>();
            bool searchByLot = vOrderID != Guid.Empty;
            // Only fixed text is formatted into the SQL; the order id itself stays a parameter.
            sql = string.Format(sql, searchByLot ? " AND (REC.OrderID = @OrderID)" : string.Empty);
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                // The end is moved one day later so that, when to is a midnight value, prints made
                // during the day of to are included. BETWEEN is inclusive, so a print exactly at
                // the following midnight also matches.
                db.AddInParameter(cmd, "@end", DbType.DateTime, to.AddDays(1));
                if (searchByLot)
                {
                    db.AddInParameter(cmd, "@OrderID", DbType.Guid, vOrderID);
                }
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        // Each row becomes one entity; NULL columns come back as null strings,
                        // zero numbers or Guid.Empty.
                        while (reader.Read())
                        {
                            FlowCardPrintRec o = new FlowCardPrintRec();
                            o.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                            o.OrderID = ReaderHelper.GetValue<Guid>(reader, "OrderID");
                            o.FlowCardNo = ReaderHelper.GetValue<string>(reader, "FlowCardNo");
                            o.Qty = ReaderHelper.GetValue<decimal>(reader, "Qty");
                            o.PrintUserID = ReaderHelper.GetValue<string>(reader, "PrintUserID");
                            o.PrintTime = ReaderHelper.GetValue<DateTime>(reader, "PrintTime");
                            o.BizDate = ReaderHelper.GetValue<DateTime>(reader, "BizDate");
                            o.ProductType = ReaderHelper.GetValue<string>(reader, "ProductType");
                            o.OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo");
                            o.Chip = ReaderHelper.GetValue<string>(reader, "Chip");
                            o.InputCount = ReaderHelper.GetValue<decimal>(reader, "InputCount");
                            o.Holder = ReaderHelper.GetValue<string>(reader, "Holder");
                            o.JingXian = ReaderHelper.GetValue<string>(reader, "JingXian");
                            o.GuJingJiao = ReaderHelper.GetValue<string>(reader, "GuJingJiao");
                            o.GuJingDrawing = ReaderHelper.GetValue<string>(reader, "GuJingDrawing");
                            o.HanXianDrawing = ReaderHelper.GetValue<string>(reader, "HanXianDrawing");
                            o.Remark = ReaderHelper.GetValue<string>(reader, "FCRemark");
                            o.OrderType = ReaderHelper.GetValue<string>(reader, "OrderType");
                            resultList.Add(o);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return resultList;
        }
        /// <summary>
        /// Reads only the table's own columns, with no join and no ORDER BY, so the row order is
        /// not fixed. Guid.Empty returns every record in the table.
        /// </summary>
        public IList<FlowCardPrintRec> Get(Guid vOrderID)
        {
            string sql = "SELECT   RecID, OrderID, FlowCardNo, Qty, PrintUserID, PrintTime, BizDate";
            sql += " FROM M2.FlowCardPrintRec";
            // WHERE 1=1 lets the optional condition be appended with a plain AND.
            sql += " WHERE 1=1";

            IList<FlowCardPrintRec> resultList = new List<FlowCardPrintRec>();
            bool searchByLot = vOrderID != Guid.Empty;
            if (searchByLot)
            {
                sql += " AND (OrderID = @OrderID)";
            }
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                if (searchByLot)
                {
                    db.AddInParameter(cmd, "@OrderID", DbType.Guid, vOrderID);
                }
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            FlowCardPrintRec o = new FlowCardPrintRec();
                            o.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                            o.OrderID = ReaderHelper.GetValue<Guid>(reader, "OrderID");
                            o.FlowCardNo = ReaderHelper.GetValue<string>(reader, "FlowCardNo");
                            o.Qty = ReaderHelper.GetValue<decimal>(reader, "Qty");
                            o.PrintUserID = ReaderHelper.GetValue<string>(reader, "PrintUserID");
                            o.PrintTime = ReaderHelper.GetValue<DateTime>(reader, "PrintTime");
                            o.BizDate = ReaderHelper.GetValue<DateTime>(reader, "BizDate");
                            resultList.Add(o);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return resultList;
        }
        public bool IsExistByGuid(Guid vRecID)
        {
            // COUNT(*) always yields exactly one row, so the method returns true only when at
            // least one record has this RecID.
            string sql = "select count(*) from m2.FlowCardPrintRec where RecID=@RecID;";

            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@RecID", DbType.Guid, vRecID);
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        // Column 0 is read as Int32, which matches the int type that SQL Server
                        // gives COUNT(*).
                        if (ReaderHelper.GetValue<Int32>(reader, 0) > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Totals quantity and counts records for each order printed between from and to,
        /// optionally filtered by order number and product type. Unlike the listing query, to is
        /// passed unchanged, so with midnight values only prints exactly at that moment on the to
        /// day are counted.
        /// </summary>
        public List<FlowCardPrintCountRec> GetCount(DateTime from, DateTime to, string vOrderNo, string vProductType)
        {
            string sql = "select OrderID, sum(Qty) as TatolQty,COUNT(OrderID) as RecCount ,OrderNo,ProductType,OrderType";
            sql += " from (select a.OrderID as OrderID,a.qty as qty,b.OrderNo as OrderNo,b.ProductType as ProductType,b.OrderType as OrderType";
            // The LEFT JOIN keeps records with no task row; their OrderNo, ProductType and
            // OrderType are NULL and become null strings.
            sql += " from  M2.FlowCardPrintRec a Left join UT_PrdTask b on a.orderid=b.orderid where a.PrintTime BETWEEN @start AND @end ";
            bool searchByOrderNo = !string.IsNullOrEmpty(vOrderNo);
            if (searchByOrderNo)
            {
                // With this filter, records that have no task row drop out, because a NULL OrderNo
                // never equals the parameter; the same holds for the product type filter below.
                sql += " AND (OrderNo = @OrderNo)";
            }
            bool searchByProductType = !string.IsNullOrEmpty(vProductType);
            if (searchByProductType)
            {
                sql += " AND (ProductType = @ProductType)";
            }
            // The outer query groups the derived table by order, so each order yields one row.
            // RecCount counts rows with a non-null OrderID.
            sql += ") temp";
            sql += " group by OrderID,OrderNo,ProductType,OrderType";
            List<FlowCardPrintCountRec> resultList = new List<FlowCardPrintCountRec>();
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                db.AddInParameter(cmd, "@end", DbType.DateTime, to);
                if (searchByOrderNo)
                {
                    db.AddInParameter(cmd, "@OrderNo", DbType.String, vOrderNo);
                }
                if (searchByProductType)
                {
                    db.AddInParameter(cmd, "@ProductType", DbType.String, vProductType);
                }
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            FlowCardPrintCountRec o = new FlowCardPrintCountRec();
                            o.OrderID = ReaderHelper.GetValue<Guid>(reader, "OrderID");
                            // The column alias is TatolQty, so that exact name must be used when
                            // reading it.
                            o.TatolQty = ReaderHelper.GetValue<decimal>(reader, "TatolQty");
                            o.ProductType = ReaderHelper.GetValue<string>(reader, "ProductType");
                            o.OrderNo = ReaderHelper.GetValue<String>(reader, "OrderNo");
                            o.RecCount = ReaderHelper.GetValue<int>(reader, "RecCount");
                            o.OrderType = ReaderHelper.GetValue<string>(reader, "OrderType");
                            // DetailList starts empty; this method never fills it.
                            o.DetailList = new List<FlowCardPrintRec>();

                            resultList.Add(o);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return resultList;

        }
        /// <summary>
        /// Totals records by business date, print user, order number and product type, newest date
        /// first, with optional filters on order, product type and user. For example, two prints by
        /// the same user on one BizDate for one order, with Qty 10 and 15, give one row with
        /// TotalQty 25 and RecCount 2.
        /// </summary>
        public List<FlowCardPrintCountByHrRec> GetCountByHr(DateTime from, DateTime to,
            string vPrintUserID, string vOrderNo, string vProductType)
        {
            // The filters added below name their table alias, a or b, explicitly. As in GetCount,
            // the end is not extended by a day.
            string sql = "select BizDate,PrintUserID,OrderNo,ProductType,sum(Qty) as TatolQty,COUNT(OrderID) as RecCount \r\n from (select a.PrintUserID,a.OrderID as OrderID,a.qty as qty,b.OrderNo as OrderNo,b.ProductType as ProductType,a.BizDate\r\n from  M2.FlowCardPrintRec a Left join UT_PrdTask b on a.orderid=b.orderid where a.PrintTime BETWEEN @start AND @end ";
            bool searchByOrderNo = !string.IsNullOrEmpty(vOrderNo);
            if (searchByOrderNo)
            {
                sql += " AND (b.OrderNo = @OrderNo)";
            }
            bool searchByProductType = !string.IsNullOrEmpty(vProductType);
            if (searchByProductType)
            {
                sql += " AND (b.ProductType = @ProductType)";
            }
            bool searchByPrintUserID = !string.IsNullOrEmpty(vPrintUserID);
            if (searchByPrintUserID)
            {
                sql += " AND (a.PrintUserID = @PrintUserID)";
            }
            sql += ") temp";
            sql += " group by BizDate,PrintUserID,OrderNo,ProductType";

            List<FlowCardPrintCountByHrRec> resultList = new List<FlowCardPrintCountByHrRec>();
            // ORDER BY must follow the GROUP BY appended above, so it is added last.
            sql += "\nORDER BY BizDate DESC;";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                db.AddInParameter(cmd, "@end", DbType.DateTime, to);
                if (searchByOrderNo)
                {
                    db.AddInParameter(cmd, "@OrderNo", DbType.String, vOrderNo);
                }
                if (searchByProductType)
                {
                    db.AddInParameter(cmd, "@ProductType", DbType.String, vProductType);
                }
                if (searchByPrintUserID)
                {
                    db.AddInParameter(cmd, "@PrintUserID", DbType.String, vPrintUserID);
                }
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            FlowCardPrintCountByHrRec o = new FlowCardPrintCountByHrRec();
                            o.PrintUserID = ReaderHelper.GetValue<string>(reader, "PrintUserID");
                            // The SQL alias TatolQty is stored in the entity's TotalQty property.
                            o.TotalQty = ReaderHelper.GetValue<decimal>(reader, "TatolQty");
                            o.ProductType = ReaderHelper.GetValue<string>(reader, "ProductType");
                            o.OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo");
                            o.RecCount = ReaderHelper.GetValue<int>(reader, "RecCount");
                            o.BizDate = ReaderHelper.GetValue<DateTime>(reader, "BizDate");
                            resultList.Add(o);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return resultList;
        }
        public void Delete(string OpUserID, string EqNo)
        {

        }

        /// <summary>
        /// Sets Qty by RecID for each record, inside the caller's transaction. The method returns
        /// false when any RecID matches no row, because that update affects 0 rows, while the other
        /// updates stay pending in the transaction. An empty list returns true.
        /// </summary>
        public bool UpdateQty(SqlTransaction trans, IList<FlowCardPrintRec> list)
        {
            string sql = "UPDATE M2.FlowCardPrintRec SET Qty = @Qty WHERE RecID = @RecID;";
            // The command is enlisted in trans for the same reason as in Add.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;

                SqlParameterCollection pc = cmd.Parameters;
                var p1 = pc.Add("@RecID", SqlDbType.UniqueIdentifier);
                var p2 = pc.Add("@Qty", SqlDbType.Decimal);

                int effect = 0;
                try
                {
                    foreach (FlowCardPrintRec o in list)
                    {
                        p1.SqlValue = o.RecID;
                        p2.SqlValue = o.Qty;
                        effect += cmd.ExecuteNonQuery();
                    }
                }
                catch
                {
                    throw;
                }
                return effect == list.Count;
            }
        }

        /// <summary>
        /// Looks up a row in MagazineBindingRec by RecNo, joined to UT_PrdTask, and maps it into a
        /// FlowCardPrintRec. RecNo goes to FlowCardNo, UserID to PrintUserID and CreateTime to
        /// PrintTime. Here Chip joins only type and size, with no separator.
        /// </summary>
        public FlowCardPrintRec GetRecNo(string flowcardNo, out bool isExists)
        {
            string sql = "SELECT   REC.RecID, REC.OrderID, REC.RecNo, REC.Qty, REC.UserID, REC.CreateTime, REC.BizDate, TSK.OrderNo, \r\n                TSK.ProductType, TSK.InputCount, TSK.ChipType + TSK.ChipSize AS Chip, TSK.HolderType + TSK.HolderSize AS Holder, \r\n                TSK.JingXianSize AS JingXian,TSK.GuJingJiao\r\nFROM      MagazineBindingRec AS REC INNER JOIN\r\n                UT_PrdTask AS TSK ON REC.OrderID = TSK.OrderID\r\nWHERE   (REC.RecNo = @no);";
            FlowCardPrintRec o = new FlowCardPrintRec();
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@no", DbType.String, flowcardNo);
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        // isExists is taken from the first Read. When nothing matches, the method
                        // returns a new, unfilled entity and isExists is false. Only the first
                        // match is mapped.
                        isExists = reader.Read();
                        if (isExists)
                        {
                            o.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                            o.OrderID = ReaderHelper.GetValue<Guid>(reader, "OrderID");
                            o.FlowCardNo = ReaderHelper.GetValue<string>(reader, "RecNo");
                            o.Qty = ReaderHelper.GetValue<int>(reader, "Qty");
                            o.PrintUserID = ReaderHelper.GetValue<string>(reader, "UserID");
                            o.PrintTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");
                            o.BizDate = ReaderHelper.GetValue<DateTime>(reader, "BizDate");
                            o.ProductType = ReaderHelper.GetValue<string>(reader, "ProductType");
                            o.OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo");
                            o.Chip = ReaderHelper.GetValue<string>(reader, "Chip");
                            o.InputCount = ReaderHelper.GetValue<decimal>(reader, "InputCount");
                            o.Holder = ReaderHelper.GetValue<string>(reader, "Holder");
                            o.JingXian = ReaderHelper.GetValue<string>(reader, "JingXian");
                            o.GuJingJiao = ReaderHelper.GetValue<string>(reader, "GuJingJiao");
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return o;
        }
        /// <summary>
        /// Same lookup shape as GetRecNo, but against M2.FlowCardPrintRec by FlowCardNo. Remark,
        /// OrderType and the drawing fields are not read, so they keep their defaults.
        /// </summary>
        public FlowCardPrintRec GetByNo(string flowcardNo, out bool isExists)
        {
            string sql = "SELECT   REC.RecID, REC.OrderID, REC.FlowCardNo, REC.Qty, REC.PrintUserID, REC.PrintTime, REC.BizDate, TSK.OrderNo, \r\n                TSK.ProductType, TSK.InputCount, TSK.ChipType + TSK.ChipSize AS Chip, TSK.HolderType + TSK.HolderSize AS Holder, \r\n                TSK.JingXianSize AS JingXian,TSK.GuJingJiao\r\nFROM      M2.FlowCardPrintRec AS REC INNER JOIN\r\n                UT_PrdTask AS TSK ON REC.OrderID = TSK.OrderID\r\nWHERE   (REC.FlowCardNo = @no);";
            FlowCardPrintRec o = new FlowCardPrintRec();
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@no", DbType.String, flowcardNo);
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        // A missing flow card number gives isExists false and an entity with
                        // default values; if several rows share the number, only the first is
                        // used.
                        isExists = reader.Read();
                        if (isExists)
                        {
                            o.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                            o.OrderID = ReaderHelper.GetValue<Guid>(reader, "OrderID");
                            o.FlowCardNo = ReaderHelper.GetValue<string>(reader, "FlowCardNo");
                            o.Qty = ReaderHelper.GetValue<decimal>(reader, "Qty");
                            o.PrintUserID = ReaderHelper.GetValue<string>(reader, "PrintUserID");
                            o.PrintTime = ReaderHelper.GetValue<DateTime>(reader, "PrintTime");
                            o.BizDate = ReaderHelper.GetValue<DateTime>(reader, "BizDate");
                            o.ProductType = ReaderHelper.GetValue<string>(reader, "ProductType");
                            o.OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo");
                            o.Chip = ReaderHelper.GetValue<string>(reader, "Chip");
                            o.InputCount = ReaderHelper.GetValue<decimal>(reader, "InputCount");
                            o.Holder = ReaderHelper.GetValue<string>(reader, "Holder");
                            o.JingXian = ReaderHelper.GetValue<string>(reader, "JingXian");
                            o.GuJingJiao = ReaderHelper.GetValue<string>(reader, "GuJingJiao");
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return o;
        }
    }
}

/*
 * Reads and writes rows of the T_Log operation log table through the inherited db object. Add
 * inserts one entry and writes the new key back onto the Log it was given. Get reads entries in a
 * time window, with optional exact-match filters. Delete purges entries older than one month. Each
 * method builds its own command and shares nothing but db with the others, so they can be called
 * in any order.
 */
using IXTADOR.WMS.Entity;
using System.Data.Common;
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class LogDAL:BaseDAL
    {
        /// <summary>
        /// 新增日志
        /// </summary>
        /// <param name="obj"></param>
        public void Add(Log obj)
        {
            // OperTime is stamped by the server's GETDATE(), so any OperTime already set on obj is
            // ignored. The trailing SELECT @@identity returns the new row's key in the same batch.
            string cmdText = @"INSERT INTO T_Log
                (UserID, UserName, OperDetail, OperTime, OrderNo)
VALUES   (@userID,@userName,@detail,GETDATE(),@ord);
SELECT @@identity;";

            using (DbCommand cmd = db.GetSqlStringCommand(cmdText))
            {
                db.AddInParameter(cmd, "@userID", System.Data.DbType.String, obj.UserID);
                db.AddInParameter(cmd, "@userName", System.Data.DbType.String, obj.UserName);
                db.AddInParameter(cmd, "@detail", System.Data.DbType.String, obj.OperDetail);
                db.AddInParameter(cmd, "@ord", System.Data.DbType.String, obj.OrderNo);

                try
                {
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        if (reader.Read())
                            obj.ID = (int)Data.ReaderHelper.GetValue<decimal>(reader, 0);
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 查询日志
        /// </summary>
        /// <param name="from">开始时间</param>
        /// <param name="to">结束时间</param>
        /// <returns></returns>
        public IList<Log> Get(DateTime from, DateTime to, 
            string userID,string userName,string orderNo)
        {
            // BETWEEN includes both ends, so entries stamped exactly at from or exactly at to are
            // returned.
            string cmdText = @"SELECT   ID, UserID, UserName, OperDetail, OperTime, OrderNo
FROM      T_Log
WHERE   (OperTime BETWEEN @start AND @end)";

            IList<Log> lst = new List<Log>();

            // A filter is appended only for a non-null, non-empty argument, and its parameter is
            // added below under the same flag, so the SQL text and the parameter set stay matched.
            // Passing null or "" means no filter on that column.
            bool bIsuserID = !string.IsNullOrEmpty(userID);
            if (bIsuserID) cmdText += " AND (UserID = @userID)";

            bool bIsuserName = !string.IsNullOrEmpty(userName);
            if (bIsuserName) cmdText += " AND (UserName = @userName)";

            bool bIsOrderNo = !string.IsNullOrEmpty(orderNo);
            if (bIsOrderNo) cmdText += " AND (OrderNo = @ord)";

            // Newest entries come first by identity, e.g. IDs 7, 6, 5.
            cmdText += "\nORDER BY ID DESC;";
            using (DbCommand cmd = db.GetSqlStringCommand(cmdText))
            {
                db.AddInParameter(cmd, "@start", System.Data.DbType.DateTime, from);
                db.AddInParameter(cmd, "@end", System.Data.DbType.DateTime, to);

                if (bIsuserID) db.AddInParameter(cmd, "@userID", System.Data.DbType.String, userID);
                if (bIsuserName) db.AddInParameter(cmd, "@userName", System.Data.DbType.String, userName);
                if (bIsOrderNo) db.AddInParameter(cmd, "@ord", System.Data.DbType.String, orderNo);
                
                try
                {
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        // When nothing matches, the loop never runs and an empty list is returned,
                        // not null.
                        while (reader.Read())
                        {
                            Log obj = new Log();
                            obj.ID = Data.ReaderHelper.GetValue<int>(reader, "ID");
                            obj.UserID = Data.ReaderHelper.GetValue<string>(reader, "UserID");
                            obj.UserName = Data.ReaderHelper.GetValue<string>(reader, "UserName");
                            obj.UserID = Data.ReaderHelper.GetValue<string>(reader, "UserID");
                            obj.OperDetail = Data.ReaderHelper.GetValue<string>(reader, "OperDetail");
                            obj.OrderNo = Data.ReaderHelper.GetValue<string>(reader, "OrderNo");
                            obj.OperTime = Data.ReaderHelper.GetValue<DateTime>(reader, "OperTime");
                            lst.Add(obj);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return lst;
        }


        /// <summary>
        /// 删除日志
        /// </summary>
        public void Delete()
        {
            string cmdText = @"Delete From T_Log Where OperTime < @tm;";

            using (DbCommand cmd = db.GetSqlStringCommand(cmdText))
            {
                // The cutoff is midnight today minus one month: a run on 15 March at 10:00 deletes
                // entries before 15 February 00:00. AddMonths clamps the day, so a run on 31 March
                // gives 28 or 29 February.
                DateTime tm = DateTime.Now.Date.AddMonths(-1);
                db.AddInParameter(cmd, "@tm", System.Data.DbType.DateTime, tm);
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
    }
}

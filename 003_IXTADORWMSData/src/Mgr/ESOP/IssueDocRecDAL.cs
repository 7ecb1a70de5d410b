/*
 * Records and queries the history of product codes sent to kanban units. Reads join each
 * IssueDocRec row to KanbanInfo so results carry the unit's IP address and name, with optional
 * exact-match filters appended as AND clauses and bound as parameters. Writes run on a connection
 * and transaction the caller already owns, inserting a batch through one reused command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.Mgr.ESOP;

namespace IXTADOR.WMS.Data.Mgr.ESOP
{
    public class IssueDocRecDAL:BaseDAL
    {
        /// <summary>
        /// Returns records whose BizTime lies in [start, end] inclusive at both ends, newest first;
        /// records whose KBID has no matching KanbanInfo row are dropped by the inner join.
        /// </summary>
        public IList<IssueDocRec> Get(DateTime start, DateTime end,string ipAddr,string kbName,string userID)
        {
            var list = new List<IssueDocRec>();

            var sql = @"SELECT     A.RecID, A.PrdCode, A.KBID, B.IPAddr, B.KBName, A.UserID, A.BizTime
FROM         IssueDocRec A INNER JOIN KanbanInfo B ON A.KBID = B.KBID
WHERE     (A.BizTime BETWEEN @start AND @end){0}{1}{2}
ORDER BY A.BizTime DESC";

            var isEnableIP = !string.IsNullOrEmpty(ipAddr);
            var isEnableKbName = !string.IsNullOrEmpty(kbName);
            var isEnableUser = !string.IsNullOrEmpty(userID);

            // Each null or empty filter turns its placeholder into an empty string; with only
            // kbName set, the clause is "... AND @end) AND (B.KBName = @kbName)".
            sql = string.Format(sql, isEnableIP ? " AND (B.IPAddr = @ip)" : string.Empty,
                               isEnableKbName ? " AND (B.KBName = @kbName)" : string.Empty,
                               isEnableUser ? " AND (A.UserID = @usr)" : string.Empty);

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@start", DbType.DateTime, start);
                db.AddInParameter(cmd, "@end", DbType.DateTime, end);

                if (isEnableIP)
                {
                    db.AddInParameter(cmd, "@ip", DbType.String, ipAddr);
                }

                if (isEnableKbName)
                {
                    db.AddInParameter(cmd, "@kbName", DbType.String, kbName);
                }

                if(isEnableUser)
                {
                    db.AddInParameter(cmd, "@usr", DbType.String, userID);
                }

                using (var reader = db.ExecuteReader(cmd))
                {
                    while(reader.Read())
                    {
                        var obj = new IssueDocRec();

                        obj.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                        obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.KBID = ReaderHelper.GetValue<Guid>(reader, "KBID");
                        obj.IPAddr = ReaderHelper.GetValue<string>(reader, "IPAddr");
                        obj.KBName = ReaderHelper.GetValue<string>(reader, "KBName");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.BizTime = ReaderHelper.GetValue<DateTime>(reader, "BizTime");
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Inserts every item inside the caller's transaction; commit or rollback is left to the
        /// caller, and BizTime comes from the server clock.
        /// </summary>
        public bool Add(SqlTransaction trans,IList<IssueDocRec> list)
        {
            var sql = @"INSERT INTO IssueDocRec
                      (RecID, PrdCode, KBID, UserID, BizTime)
VALUES     (@recID,@prdCode,@kbID,@usr,GETDATE())";
            using (var cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                // Binding the transaction is needed because a command on a connection with an open
                // transaction must be enlisted in it before it can execute.
                cmd.Transaction = trans;

                int count = 0;

                foreach(var obj in list)
                {
                    // Clearing before re-adding stops the same parameter names piling up across
                    // iterations, which would make the second execution fail.
                    cmd.Parameters.Clear();

                    cmd.Parameters.AddWithValue("@recID", obj.RecID);
                    cmd.Parameters.AddWithValue("@prdCode", obj.PrdCode);
                    cmd.Parameters.AddWithValue("@kbID", obj.KBID);
                    cmd.Parameters.AddWithValue("@usr", obj.UserID);

                    count += cmd.ExecuteNonQuery();
                }
                // True when the summed affected-row counts equal the item count, e.g. 3 items each
                // inserting one row gives 3 == 3; an empty list gives 0 == 0 and returns true.
                return count == list.Count;
            }
        }

    }
}

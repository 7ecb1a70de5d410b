/*
 * Reads and writes warning notices, each a header row in BL.WarningNotice with detail rows in
 * BL.WarningNoticeDetail linked by WarnID. Both queries insert optional filters into a format
 * string, add a parameter only for each filter used, and run through the inherited db helper. The
 * static Add and AddDetail need no instance and run on the connection of the caller's
 * SqlTransaction, so a header and its details can commit together. Delete runs on its own
 * connection.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity;
namespace IXTADOR.WMS.Data.Mgr
{
   public class WarningNoticeDAL:BaseDAL
    {
        public IList<WarningNotice> Get(string UserID)
        {
            var resPro = new List<WarningNotice>();
            // The inner join gives one row per detail. A notice with two details is returned
            // twice, and a notice with no details is not returned.
            string sql = @"SELECT A.WarnID,A.WarningName,A.WarningDetail,A.UserID, A.ModifyTime
FROM  BL.WarningNotice AS A INNER JOIN 
BL.WarningNoticeDetail AS B ON A.WarnID=B.WarnID 
WHERE     (1 = 1){0}
ORDER BY ModifyTime DESC";
            //------加载方式的条件
            bool b_UserID = !string.IsNullOrEmpty(UserID);
            // A null or empty UserID drops the filter, so notices of every user are returned.
            sql = string.Format(sql, (b_UserID ? " and  A.UserID=@UserID" : string.Empty)

                );
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                if (b_UserID)
                {
                    db.AddInParameter(cmd, "@UserID", DbType.AnsiString, UserID);
                }
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        WarningNotice res = new WarningNotice();
                        res.WarnID = ReaderHelper.GetValue<Guid>(reader, "WarnID");
                        res.WarningName = ReaderHelper.GetValue<string>(reader, "WarningName");
                        res.WarningDetail = ReaderHelper.GetValue<string>(reader, "WarningDetail");
                        res.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        res.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        resPro.Add(res);
                    }
                }
            }
            return resPro;
        }

        public IList<WarningNoticeDetail> GetDetail(string UserID,Guid WarnID)
        {
            var resPro = new List<WarningNoticeDetail>();
            string sql = @"SELECT DetailID, A.WarnID, A.UserName
FROM     BL.WarningNoticeDetail AS A  INNER JOIN
BL.WarningNotice AS B ON B.WarnID = A.WarnID
WHERE     (1 = 1){0}{1}";
            //------加载方式的条件
            bool b_UserID = !string.IsNullOrEmpty(UserID);
            // Guid.Empty counts as no WarnID, so passing default(Guid) returns details of every
            // notice that passes the user filter.
            bool b_WarnID = !WarnID.Equals(default(Guid));
            // Each filter fills its own slot, {0} for the user and {1} for the notice. A matching
            // parameter is added below only when its clause is present.
            sql = string.Format(sql, (b_UserID ? " and  UserID=@UserID" : string.Empty), (b_WarnID ? " and A.WarnID=@WarnID" : string.Empty)

                );
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                if (b_UserID)
                {
                    db.AddInParameter(cmd, "@UserID", DbType.AnsiString, UserID);
                }
                if (b_WarnID)
                {
                    db.AddInParameter(cmd, "@WarnID", DbType.Guid, WarnID);
                }
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        WarningNoticeDetail res = new WarningNoticeDetail();
                        res.DetailID = ReaderHelper.GetValue<Guid>(reader, "DetailID");
                        res.WarnID = ReaderHelper.GetValue<Guid>(reader, "WarnID");
                        res.UserName = ReaderHelper.GetValue<string>(reader, "UserName");
                        resPro.Add(res);
                    }
                }
            }
            return resPro;
        }

        public static bool Add(SqlTransaction trans, WarningNotice obj) {
            // ModifyTime comes from the server clock; the other values come from obj.
            string sql = @"INSERT INTO  BL.WarningNotice
                      (WarnID, WarningName, WarningDetail,UserID, ModifyTime)
VALUES     (@WarnID,@WarningName,@WarningDetail,@UserID,GETDATE())";
            using (var cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@WarnID", obj.WarnID);
                cmd.Parameters.AddWithValue("@WarningName", obj.WarningName);
                cmd.Parameters.AddWithValue("@WarningDetail", obj.WarningDetail);
                cmd.Parameters.AddWithValue("@UserID", obj.UserID);
                // Returns true when the insert affected a row.
                return cmd.ExecuteNonQuery() > 0;                
            }       
        }

        public static bool AddDetail(SqlTransaction trans, IList<WarningNoticeDetail> list)
        {
            string sql = @"INSERT INTO  BL.WarningNoticeDetail
                      (DetailID,WarnID, UserName)
VALUES     (@DetailID,@WarnID,@UserName)";
            using (var cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                int i = 0;
                foreach (WarningNoticeDetail obj in list)
                {
                    // The command is reused, so its parameters are cleared and rebuilt for each
                    // detail.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@DetailID", obj.DetailID);
                    cmd.Parameters.AddWithValue("@WarnID", obj.WarnID);
                    cmd.Parameters.AddWithValue("@UserName", obj.UserName);
                    i += cmd.ExecuteNonQuery(); 
                }
                // Returns true only when every detail inserted a row; an empty list returns true.
                return i == list.Count;
            }
        }

        public bool Delete(WarningNotice obj)
        {
            // Only the header row in BL.WarningNotice is named; this statement does not delete
            // rows in BL.WarningNoticeDetail.
            string sql = "DELETE FROM BL.WarningNotice WHERE (WarnID = @ID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@ID", DbType.Guid, obj.WarnID);
                // Returns false when no notice has that WarnID.
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }

    }
}

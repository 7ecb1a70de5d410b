/*
 * Stores and reads user message notices, their per-user read state and warning records. Notices
 * reach a user through joins on FuncID into the user tables. Read state sits in a separate table
 * keyed by notice and user. A notice shows warning text when its RecID equals a WarnID. The two
 * read queries open their own commands through the inherited db object. The write methods build
 * commands on the caller's SqlTransaction connection, so their effects commit or roll back with
 * the caller's other work, and nothing here commits.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using IXTADOR.WMS.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.Data
{
    /// <summary>
    /// 消息提示DAL
    /// </summary>
    public class MsgNoticeInfoDAL : BaseDAL
    {
        /// <summary>
        /// 得到当前用户需要要提示的消息 
        /// </summary>
        public List<MsgNoticeInfo> GetCurrMsgNoticeList(string userID)
        {
            List<MsgNoticeInfo> list = new List<MsgNoticeInfo>();

            // Each notice yields one row per matching pair of MsgNoticeUserRec and
            // MsgNoticeUserRecDetail rows for its FuncID, filtered to the user. Warning and
            // read-status columns come from left joins, so they can be null when no warning or
            // read row matches.
            const string cmdText = @"select a.RecID,a.FuncID,b.FuncCode,b.FuncDesc,
c.WarnName,c.WarnDesc,a.CreateTime,a.CreateUserID,e.IsRead 
from CurrMsgNoticeRec as a 
inner join MsgNoticeUserRec as b 
on a.FuncID=b.FuncID 
inner join MsgNoticeUserRecDetail as d 
on a.FuncID=d.FuncID
left join WarningNoticeRec as c 
on a.RecID=c.WarnID
left join MsgNoticeReadStatusRec as e
on a.RecID=e.NoticeRecID and d.NoticeUserID=e.UserID
where d.NoticeUserID=@userID
order by a.CreateTime desc";

            using (DbCommand cmd = db.GetSqlStringCommand(cmdText))
            {
                db.AddInParameter(cmd, "@userID", DbType.String, userID);
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            var s = new MsgNoticeInfo();
                            s.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                            s.FuncID = ReaderHelper.GetValue<Guid>(reader, "FuncID");
                            s.FuncCode = ReaderHelper.GetValue<string>(reader, "FuncCode");
                            s.FuncDesc = ReaderHelper.GetValue<string>(reader, "FuncDesc");
                            s.WarnName= ReaderHelper.GetValue<string>(reader, "WarnName");
                            s.WarnDesc = ReaderHelper.GetValue<string>(reader, "WarnDesc");
                            s.CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");
                            s.CreateUserID= ReaderHelper.GetValue<string>(reader, "CreateUserID");
                            s.IsRead = ReaderHelper.GetValue<bool>(reader, "IsRead");
                            // Only rows whose IsRead value reads as false are returned. How a null
                            // IsRead from the left join is treated depends on
                            // ReaderHelper.GetValue<bool>. Rows stay newest first, as the query
                            // orders them.
                            if (s.IsRead == false)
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


        /// <summary>
        /// 得到预警通知信息
        /// </summary>
        public  List<WarningNoticeRec>  GetWarningNoticeList(DateTime start, DateTime end)
        {
            List<WarningNoticeRec> list = new List<WarningNoticeRec>();

            // BETWEEN includes both ends, so a record created exactly at start or at end is
            // returned.
            const string cmdText = @"
select WarnID,WarnName,WarnDesc,CreateTime,
CreateUserID,ReleaseTime,ReleaseUserID 
from WarningNoticeRec
where CreateTime between @start and @end 
order by CreateTime desc
";

            using (DbCommand cmd = db.GetSqlStringCommand(cmdText))
            {
                db.AddInParameter(cmd, "@start", DbType.DateTime, start);
                db.AddInParameter(cmd, "@end", DbType.DateTime, end);
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            var s = new WarningNoticeRec();
                            s.WarnID = ReaderHelper.GetValue<Guid>(reader, "WarnID");
                            s.WarnName= ReaderHelper.GetValue<string>(reader, "WarnName");
                            s.WarnDesc = ReaderHelper.GetValue<string>(reader, "WarnDesc");
                            s.CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");
                            s.CreateUserID = ReaderHelper.GetValue<string>(reader, "CreateUserID");
                            // ReleaseTime and ReleaseUserID are only filled after ReleaseWarn has
                            // run for the warning, so unreleased warnings carry whatever
                            // ReaderHelper yields for a null column.
                            s.ReleaseTime = ReaderHelper.GetValue<DateTime>(reader, "ReleaseTime");
                            s.ReleaseUserID = ReaderHelper.GetValue<string>(reader, "ReleaseUserID");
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


        /// <summary>
        ///添加当前消息提示
        /// </summary>
        public bool AddCurrNoticeList(SqlTransaction trans, IList<MsgNoticeInfo>  list)
        {
            // CreateTime comes from the server's getdate(), so any CreateTime on the passed
            // objects is ignored.
            const string cmdText = @"INSERT INTO CurrMsgNoticeRec
(RecID, FuncID, CreateTime,CreateUserID)
VALUES     (@RecID,@FuncID,getdate(),@CreateUserID);";

            using (SqlCommand sqlcmd = trans.Connection.CreateCommand())
            {
                sqlcmd.CommandText = cmdText;
                sqlcmd.Transaction = trans;
                int ext = 0;
                foreach (var obj in list)
                {
                    // One command is reused for every item, so its parameters are cleared before
                    // each insert; otherwise AddWithValue would add duplicate names.
                    sqlcmd.Parameters.Clear();
                    sqlcmd.Parameters.AddWithValue("@RecID", obj.RecID);
                    sqlcmd.Parameters.AddWithValue("@FuncID", obj.FuncID);
                    sqlcmd.Parameters.AddWithValue("@CreateUserID", obj.CreateUserID);
                    ext += sqlcmd.ExecuteNonQuery();
                }
                // True only when the summed affected rows equal the item count, e.g. 3 items each
                // inserting 1 row gives 3 == 3. An empty list gives 0 == 0 and returns true
                // without touching the database.
                return ext== list.Count;
            }

        }


        /// <summary>
        /// 添加预警记录
        /// </summary>
        public bool AddWarn(SqlTransaction trans, WarningNoticeRec obj)
        {
            
            // The server's GETDATE() sets CreateTime. The release columns are left for ReleaseWarn
            // to fill.
            const string cmdText = @"INSERT INTO  WarningNoticeRec
(WarnID,WarnName,WarnDesc,CreateTime,CreateUserID)
VALUES     (@WarnID,@WarnName,@WarnDesc,GETDATE(),@CreateUserID)";

            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = cmdText;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@WarnID", obj.WarnID);
                cmd.Parameters.AddWithValue("@WarnName", obj.WarnName);
                cmd.Parameters.AddWithValue("@WarnDesc", obj.WarnDesc);
                cmd.Parameters.AddWithValue("@CreateUserID", obj.CreateUserID);
                return cmd.ExecuteNonQuery()>0;
            }
        }


        /// <summary>
        /// 发布预警信息
        /// </summary>
        public bool ReleaseWarn(SqlTransaction trans, Guid warnID, string userID)
        {
            // Calling this again for the same warning overwrites the earlier release time and
            // user.
            const string cmdText = @"
update  WarningNoticeRec set 
ReleaseTime=GETDATE(),ReleaseUserID=@ReleaseUserID
where WarnID=@WarnID ";

            try
            {
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = cmdText;
                    cmd.Transaction = trans;
                    // db.AddInParameter is applied to a plain SqlCommand, which works because
                    // SqlCommand derives from DbCommand.
                    db.AddInParameter(cmd, "@WarnID", DbType.Guid, warnID);
                    db.AddInParameter(cmd, "@ReleaseUserID", DbType.AnsiString, userID);
                    // False when no warning has this WarnID.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 删除一条通知 
        /// </summary>
        public bool DeleteCurrNotice(SqlTransaction trans, Guid recID)
        {
            const string cmdText = " delete CurrMsgNoticeRec where RecID=@RecID  ";

            try
            {
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = cmdText;
                    cmd.Transaction = trans;
                    db.AddInParameter(cmd, "@RecID", DbType.Guid, recID);
                    // False when no notice has this RecID.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 添加已阅读消息提示
        /// </summary>
        public bool AddReadRec(SqlTransaction trans, string userID)
        {
            // Inserts one read row, with a new ID and the current server time, for every notice
            // the user reaches through the same joins as GetCurrMsgNoticeList. Existing read rows
            // are not checked first.
            const string cmdText = @"
insert into MsgNoticeReadStatusRec
(RecID,NoticeRecID,UserID,IsRead,ReadTime)
select NEWID(),a.RecID,d.NoticeUserID,1,GETDATE() from CurrMsgNoticeRec as a 
inner join MsgNoticeUserRec as b 
on a.FuncID=b.FuncID 
inner join MsgNoticeUserRecDetail as d 
on a.FuncID=d.FuncID
where d.NoticeUserID=@user";
            try
            {
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = cmdText;
                    cmd.Transaction = trans;
                    db.AddInParameter(cmd, "@user", DbType.String, userID);
                    // False when the user has no notices to mark.
                    return cmd.ExecuteNonQuery()>0;
                } 
            }
            catch
            {
                throw;
            }
        }


    }
}

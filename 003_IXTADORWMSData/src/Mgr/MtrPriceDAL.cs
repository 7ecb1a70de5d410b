/*
 * Reads and writes material price rows in MD.MtrPrice and their history rows in MD.MtrPriceHistory
 * on SQL Server. The three read methods share one pattern. Each builds a query whose optional
 * filters are spliced into a {0} or {1} placeholder only when the matching argument is present,
 * adds a parameter for each spliced filter, and maps every reader row into a new entity. Add,
 * AddHistory, Update and UnAudit run on the caller's SqlTransaction, so the caller decides commit
 * or rollback and can pair a price write with its history row. UpdateIsAudit and Delete run on
 * their own through db. Every write method returns true only when more than zero rows were
 * affected.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data.Mgr
{
    /// <summary>
    /// Uses the db object inherited from BaseDAL to build and run the commands that are not tied to
    /// a caller transaction.
    /// </summary>
    public class MtrPriceDAL : BaseDAL
    {
        /// <summary>
        /// 获取多笔数据
        /// </summary>
        /// <returns></returns>
        public IList<IXTADOR.WMS.Entity.Mgr.MtrPrice> Get(string MtrName)
        {
            // Starts empty and is returned as is when no row matches, so callers get an empty list
            // rather than null.
            List<IXTADOR.WMS.Entity.Mgr.MtrPrice> objList = new List<IXTADOR.WMS.Entity.Mgr.MtrPrice>();
            // WHERE (1 = 1) lets the optional clause begin with "and" whether or not it is added,
            // and rows come back newest ModifyTime first.
            string sqlText =
@"SELECT PID,A.MtrID, B.MtrName, B.MtrCode,A.Price,A.MtReason,SName,C.Currency,A.UserID, A.ModifyTime
FROM       MD.MtrPrice AS A INNER JOIN MD.Material AS B ON A.MtrID = B.MtrID INNER JOIN
MD.Supplier AS C ON B.SID = C.SID
WHERE     (1 = 1){0}
ORDER BY ModifyTime DESC";

            // A null or empty name, or one containing 所有 ("all"), turns the name filter off; for
            // example "所有物料" returns every price row, while "Resin" keeps only rows whose material
            // name equals it exactly.
            bool Condition = !string.IsNullOrEmpty(MtrName) && !MtrName.Contains("所有");
            // Fills {0} with the name clause or an empty string, so the text and the parameter
            // added below stay in step.
            sqlText = string.Format(sqlText,
               Condition ? " and  B.MtrName=@MtrName" : string.Empty);

            using (DbCommand cmd = db.GetSqlStringCommand(sqlText))
            {
                // The parameter is bound only when its clause was spliced in, so a query without
                // the clause never carries an unused @MtrName.
                if (Condition) { db.AddInParameter(cmd, "@MtrName", DbType.AnsiString, MtrName); }

                // The reader is disposed before the command, closing the read once every row is
                // mapped.
                using (IDataReader sdr = db.ExecuteReader(cmd))
                {
                    while (sdr.Read())
                    {
                        IXTADOR.WMS.Entity.Mgr.MtrPrice info = new IXTADOR.WMS.Entity.Mgr.MtrPrice();
                        // Each value is read by column name, so these names must match the column
                        // names or aliases in the SELECT above.
                        info.PID = ReaderHelper.GetValue<Guid>(sdr, "PID");
                        info.MtrID = ReaderHelper.GetValue<Guid>(sdr, "MtrID");
                        info.MtrName = ReaderHelper.GetValue<string>(sdr, "MtrName");
                        info.MtrCode = ReaderHelper.GetValue<string>(sdr, "MtrCode");
                        info.Price = ReaderHelper.GetValue<decimal>(sdr, "Price");
                        info.MtReason = ReaderHelper.GetValue<string>(sdr, "MtReason");
                        info.UserID = ReaderHelper.GetValue<string>(sdr, "UserID");
                        info.ModifyTime = ReaderHelper.GetValue<DateTime>(sdr, "ModifyTime");
                        info.SName = ReaderHelper.GetValue<string>(sdr, "SName");
                        info.Currency = ReaderHelper.GetValue<string>(sdr, "Currency");
                        objList.Add(info);
                    }
                }
            }
            return objList;
        }
        /// <summary>
        /// 获取多笔数据(物料状态)
        /// </summary>
        /// <returns></returns>
        public IList<IXTADOR.WMS.Entity.Mgr.MtrPrice> GetD(DateTime from, DateTime to, string mtrName, string type)
        {
            // Collects one entity per returned row; empty, never null, when the range holds no
            // rows.
            List<IXTADOR.WMS.Entity.Mgr.MtrPrice> objList = new List<IXTADOR.WMS.Entity.Mgr.MtrPrice>();
            // The ModifyTime range is always applied, and BETWEEN includes both ends. This query
            // has no ORDER BY, so row order is left to the server.
            string sqlText =
@"SELECT PID,A.MtrID, B.MtrName, B.MtrCode,B.MaterialType,B.MtrSpec,B.Color,A.Price,A.MtReason,
SName,C.Currency,A.UserID, A.ModifyTime,A.IsAudit,
A.AuditUserID,A.AuditTime
FROM  MD.MtrPrice AS A INNER JOIN MD.Material AS B ON A.MtrID = B.MtrID INNER JOIN
MD.Supplier AS C ON B.SID = C.SID
WHERE     (A.ModifyTime BETWEEN @start AND @end){0}{1}";

            // Here only a null or empty name turns the name filter off; the 所有 text handled in Get
            // gets no special treatment.
            bool Condition = !string.IsNullOrEmpty(mtrName);
            bool Condition1 = !string.IsNullOrEmpty(type);
            // {0} takes the name clause and {1} the type clause. With both set, the WHERE becomes
            // "(A.ModifyTime BETWEEN @start AND @end) and B.MtrName=@MtrName and
            // B.MaterialType=@MaterialType".
            sqlText = string.Format(sqlText,
               Condition ? " and  B.MtrName=@MtrName" : string.Empty,
               Condition1 ? " and B.MaterialType=@MaterialType" : string.Empty);

            using (DbCommand cmd = db.GetSqlStringCommand(sqlText))
            {
                // @start and @end are bound on every call because the range condition is never
                // left out of the text.
                db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                db.AddInParameter(cmd, "@end", DbType.DateTime, to);
                if (Condition) { db.AddInParameter(cmd, "@MtrName", DbType.AnsiString, mtrName); }
                if (Condition1) { db.AddInParameter(cmd, "@MaterialType", DbType.AnsiString, type); }


                using (IDataReader sdr = db.ExecuteReader(cmd))
                {
                    while (sdr.Read())
                    {
                        IXTADOR.WMS.Entity.Mgr.MtrPrice info = new IXTADOR.WMS.Entity.Mgr.MtrPrice();
                        info.PID = ReaderHelper.GetValue<Guid>(sdr, "PID");
                        info.MtrID = ReaderHelper.GetValue<Guid>(sdr, "MtrID");
                        info.MtrName = ReaderHelper.GetValue<string>(sdr, "MtrName");
                        info.MtrCode = ReaderHelper.GetValue<string>(sdr, "MtrCode");
                        info.Price = ReaderHelper.GetValue<decimal>(sdr, "Price");
                        info.MaterialType = ReaderHelper.GetValue<string>(sdr, "MaterialType");
                        info.MtrSpec = ReaderHelper.GetValue<string>(sdr, "MtrSpec");
                        info.Color = ReaderHelper.GetValue<string>(sdr, "Color");
                        info.MtReason = ReaderHelper.GetValue<string>(sdr, "MtReason");
                        info.UserID = ReaderHelper.GetValue<string>(sdr, "UserID");
                        info.ModifyTime = ReaderHelper.GetValue<DateTime>(sdr, "ModifyTime");
                        info.SName = ReaderHelper.GetValue<string>(sdr, "SName");
                        info.Currency = ReaderHelper.GetValue<string>(sdr, "Currency");
                        // The audit columns read here are the ones written by UpdateIsAudit and
                        // cleared by UnAudit.
                        info.IsAudit = ReaderHelper.GetValue<bool>(sdr, "IsAudit");
                        info.AuditUserID = ReaderHelper.GetValue<string>(sdr, "AuditUserID");
                        info.AuditTime = ReaderHelper.GetValue<DateTime>(sdr, "AuditTime");
                        objList.Add(info);
                    }
                }
            }
            return objList;
        }
        /// <summary>
        /// 获取物料价格异动多笔历史数据
        /// </summary>
        /// <returns></returns>
        public IList<IXTADOR.WMS.Entity.Mgr.MtrPriceHistory> GetHistoryList(string MtrName, Guid MtrID)
        {
            List<IXTADOR.WMS.Entity.Mgr.MtrPriceHistory> objList = new List<IXTADOR.WMS.Entity.Mgr.MtrPriceHistory>();
            string sqlText =
@"SELECT A.PID, A.VersionID, A.MtrID, B.MtrName, A.Price,A.MtReason,A.UserID, A.ModifyTime, C.SName, C.Currency
FROM         MD.MtrPriceHistory AS A INNER JOIN MD.Material AS B ON A.MtrID = B.MtrID INNER JOIN
MD.Supplier AS C ON B.SID = C.SID 
WHERE     (1 = 1){0}{1}
ORDER BY ModifyTime DESC";

            // Name and ID filters are independent; when both are given they combine with AND.
            bool Condition = !string.IsNullOrEmpty(MtrName);
            // Guid.Empty, the default, means no ID filter, so passing it with an empty name
            // returns the whole history.
            bool Condition1 = !MtrID.Equals(default(Guid));
            sqlText = string.Format(sqlText,
               Condition ? " and  B.MtrName=@MtrName" : string.Empty,
                Condition1 ? " and A.MtrID=@MtrID" : string.Empty);

            using (DbCommand cmd = db.GetSqlStringCommand(sqlText))
            {
                if (Condition) { db.AddInParameter(cmd, "@MtrName", DbType.AnsiString, MtrName); }
                if (Condition1) { db.AddInParameter(cmd, "@MtrID", DbType.Guid, MtrID); }

                using (IDataReader sdr = db.ExecuteReader(cmd))
                {
                    while (sdr.Read())
                    {
                        IXTADOR.WMS.Entity.Mgr.MtrPriceHistory info = new IXTADOR.WMS.Entity.Mgr.MtrPriceHistory();
                        info.PID = ReaderHelper.GetValue<Guid>(sdr, "PID");
                        info.MtrID = ReaderHelper.GetValue<Guid>(sdr, "MtrID");
                        info.Price = ReaderHelper.GetValue<decimal>(sdr, "Price");
                        info.MtrName = ReaderHelper.GetValue<string>(sdr, "MtrName");
                        info.MtReason = ReaderHelper.GetValue<string>(sdr, "MtReason");
                        info.UserID = ReaderHelper.GetValue<string>(sdr, "UserID");
                        info.ModifyTime = ReaderHelper.GetValue<DateTime>(sdr, "ModifyTime");
                        info.SName = ReaderHelper.GetValue<string>(sdr, "SName");
                        info.Currency = ReaderHelper.GetValue<string>(sdr, "Currency");
                        objList.Add(info);
                    }
                }
            }
            return objList;
        }
        /// <summary>
        /// 新增一笔数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Add(SqlTransaction trans, IXTADOR.WMS.Entity.Mgr.MtrPrice obj)
        {
            // ModifyTime is set by the server with GETDATE(), so any ModifyTime on obj is not
            // written.
            string sqlText =
@"INSERT INTO  MD.MtrPrice
                      (PID, MtrID,Price,Type,MtReason,UserID, ModifyTime)
VALUES     (@PID,@MtrID,@Price,@Type,@MtReason,@UserID,GETDATE())";

            // The command is created on the transaction's connection and enlisted in it, so the
            // caller must keep that connection open and commit or roll back afterwards.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sqlText;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@PID", obj.PID);
                cmd.Parameters.AddWithValue("@MtrID", obj.MtrID);
                cmd.Parameters.AddWithValue("@MtrName", obj.MtrName);
                // The Type column is filled from the entity's MaterialType.
                cmd.Parameters.AddWithValue("@Type", obj.MaterialType);
                cmd.Parameters.AddWithValue("@Price", obj.Price);
                cmd.Parameters.AddWithValue("@MtReason", obj.MtReason);
                cmd.Parameters.AddWithValue("@UserID", obj.UserID);
                return cmd.ExecuteNonQuery() > 0;
            }
        }
        /// <summary>
        /// Writes one history row whose VersionID is supplied by the caller; it runs in the same
        /// transaction passed to Add or Update so both rows commit or roll back together.
        /// </summary>
        public bool AddHistory(SqlTransaction trans, IXTADOR.WMS.Entity.Mgr.MtrPriceHistory obj)
        {
            string sqlText =
@"INSERT INTO  MD.MtrPriceHistory
                      (VersionID,PID, MtrID, Price,MtReason,UserID, ModifyTime)
VALUES     (@VersionID,@PID,@MtrID,@Price,@MtReason,@UserID,GETDATE())";

            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sqlText;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@VersionID", obj.VersionID);
                cmd.Parameters.AddWithValue("@PID", obj.PID);
                cmd.Parameters.AddWithValue("@MtrID", obj.MtrID);
                cmd.Parameters.AddWithValue("@Price", obj.Price);
                cmd.Parameters.AddWithValue("@MtReason", obj.MtReason);
                cmd.Parameters.AddWithValue("@UserID", obj.UserID);
                return cmd.ExecuteNonQuery() > 0;
            }
        }
        /// <summary>
        /// 更新一笔数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Update(SqlTransaction trans, IXTADOR.WMS.Entity.Mgr.MtrPrice obj)
        {
            // Rewrites the row with the given PID and refreshes ModifyTime; the audit columns are
            // left unchanged. It returns false when no row has that PID.
            string sqlText =
@"UPDATE    MD.MtrPrice
SET            MtrID = @MtrID, Price = @Price,MtReason=@MtReason, UserID = @UserID, ModifyTime = GETDATE()
WHERE     (PID = @PID)";

            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sqlText;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@PID", obj.PID);
                cmd.Parameters.AddWithValue("@MtrID", obj.MtrID);
                cmd.Parameters.AddWithValue("@Price", obj.Price);
                cmd.Parameters.AddWithValue("@MtReason", obj.MtReason);
                cmd.Parameters.AddWithValue("@UserID", obj.UserID);
                //当受影响笔数大于零表高更新成功
                return cmd.ExecuteNonQuery() > 0;
            }
        }
        /// <summary>
        /// 审核更新状态
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateIsAudit(IXTADOR.WMS.Entity.Mgr.MtrPrice obj)
        {
            // Records the audit flag and who audited, with the server time as AuditTime.
            string sqlText =
@"UPDATE MD.MtrPrice
SET IsAudit=@IsAudit,AuditTime=GETDATE(),AuditUserID=@AuditUserID
where PID=@PID";
            // Unlike Update, this runs through db outside any caller transaction, so it commits on
            // its own.
            using (DbCommand cmd = db.GetSqlStringCommand(sqlText))
            {
                db.AddInParameter(cmd, "@PID", DbType.Guid, obj.PID);
                db.AddInParameter(cmd, "@IsAudit", DbType.Boolean, obj.IsAudit);
                db.AddInParameter(cmd, "@AuditUserID", DbType.AnsiString, obj.AuditUserID);
                try
                {
                    //当受影响笔数大于零表高更新成功
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }
        public bool UnAudit(SqlTransaction trans, IXTADOR.WMS.Entity.Mgr.MtrPrice obj)
        {
            // Clears the audit user and time and records who withdrew the audit and when. IsAudit
            // takes whatever value the caller placed on obj.
            string sqlText = @"
	update MD.MtrPrice
	set IsAudit=@IsAudit, AuditUserID=null,AuditTime=null,UnAuditUserID=@UnAuditUserID,UnAuditTime=GETDATE()
	where PID=@PID";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sqlText;
                cmd.Transaction = trans;
                try
                {
                    // The parameters are attached through db.AddInParameter, which takes the
                    // SqlCommand as a DbCommand.
                    db.AddInParameter(cmd, "@PID", DbType.Guid, obj.PID);
                    db.AddInParameter(cmd, "@UnAuditUserID", DbType.AnsiString, obj.UnAuditUserID);
                    db.AddInParameter(cmd, "@IsAudit", DbType.Boolean, obj.IsAudit);
                    //当受影响笔数大于零表高更新成功
                    return cmd.ExecuteNonQuery() > 0;
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// 给定ID删除一笔数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(IXTADOR.WMS.Entity.Mgr.MtrPrice obj)
        {
            // Removes only the MD.MtrPrice row with this PID; the statement does not touch
            // MD.MtrPriceHistory.
            string sqlText = "DELETE FROM MD.MtrPrice WHERE (PID = @ID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlText))
            {
                db.AddInParameter(cmd, "@ID", DbType.Guid, obj.PID);

                //当受影响笔数大于零表高删除成功
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }
    }
}

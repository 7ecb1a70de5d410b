/*
 * Reads and writes product prices in MD.PrdPrice, keyed by PID, and their history in
 * MD.PrdPriceHistory, following the same pattern as the material price layer. Get joins each price
 * to product standard info, customer currency and PBOM rows. The history read joins back through
 * MD.PrdPrice to reach the currency. Optional filters go into {0} or {1} placeholders only when
 * their argument is present, each with a matching parameter. Add, AddHistory, Update and UnAudit
 * run inside the caller's SqlTransaction, while UpdateIsAudit and Delete run alone through db.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using IXTADOR.WMS.Entity.Mgr;


namespace IXTADOR.WMS.Data.Mgr
{
    /// <summary>
    /// Builds and runs its non-transactional commands through the db object from BaseDAL.
    /// </summary>
    public class PrdPriceDAL : BaseDAL
    {
        /// <summary>
        /// 获取多笔数据
        /// </summary>
        /// <returns></returns>
        public IList<PrdPrice> Get(string PrdCode)
        {
            // Returned empty, not null, when nothing matches.
            List<PrdPrice> objList = new List<PrdPrice>();
            // The LEFT JOINs keep a price even when it has no PrdStdInfo or customer row; those
            // fields then come back as NULL. The WHERE keeps prices that have an enabled PBOM row
            // or no PBOM row at all, and each matching PBOM row produces its own copy of the price
            // row.
            string sqlText =
@"select A.PID,A.PrdCode,A.Price,A.MtReason,A.UserID,A.ModifyTime,A.IsAudit,A.AuditTime,
A.AuditUserID,A.UnAuditUserID,A.UnAuditTime,B.ModelName,B.PrdName,B.Profile,B.Gate,B.Access,B.FormingMachineTons,
B.PrdPriceWeight,B.RunnerQuoteWeight,B.FormingMachineTons,B.RecyclingRatio,
B.PackagingMaterialPrice,B.FormingPriceCycle,C.Currency,B.SName,B.Spec,B.Color,B.ModelingPrice
FROM MD.PrdPrice AS A LEFT JOIN PrdStdInfo AS B ON A.PrdCode=B.PrdCode
LEFT JOIN MD.Customer AS C ON C.SName=B.SName left JOIN MD.PBOM AS D ON D.PrdCode = A.PrdCode
WHERE (D.IsAble=1 OR D.IsAble IS NULL){0}
ORDER BY ModifyTime DESC";

            // Only a null or empty code turns the filter off; any other value must equal A.PrdCode
            // exactly.
            bool Condition = !string.IsNullOrEmpty(PrdCode);
            // Puts the code clause into {0}, after the IsAble condition, so the two are joined by
            // AND.
            sqlText = string.Format(sqlText,
               Condition ? " and  A.PrdCode=@PrdCode" : string.Empty);

            using (DbCommand cmd = db.GetSqlStringCommand(sqlText))
            {
                if (Condition) { db.AddInParameter(cmd, "@PrdCode", DbType.AnsiString, PrdCode); }

                using (IDataReader sdr = db.ExecuteReader(cmd))
                {
                    while (sdr.Read())
                    {
                        PrdPrice info = new PrdPrice();
                        // Columns are read by name, so each name here must match one selected in
                        // the query above.
                        info.PID = ReaderHelper.GetValue<Guid>(sdr, "PID");
                        info.PrdCode = ReaderHelper.GetValue<string>(sdr, "PrdCode");
                        info.Price = ReaderHelper.GetValue<decimal>(sdr, "Price");
                        info.ModelName = ReaderHelper.GetValue<string>(sdr, "ModelName");
                        info.PrdName = ReaderHelper.GetValue<string>(sdr, "PrdName");
                        info.SName = ReaderHelper.GetValue<string>(sdr, "SName");
                        info.IsAudit = ReaderHelper.GetValue<bool>(sdr, "IsAudit");
                        info.AuditTime = ReaderHelper.GetValue<DateTime>(sdr, "AuditTime");
                        info.AuditUserID = ReaderHelper.GetValue<string>(sdr, "AuditUserID");
                        info.UnAuditUserID = ReaderHelper.GetValue<string>(sdr, "UnAuditUserID");
                        info.UnAuditTime = ReaderHelper.GetValue<DateTime>(sdr, "UnAuditTime");
                        info.Profile = ReaderHelper.GetValue<string>(sdr, "Profile");
                        info.Gate = ReaderHelper.GetValue<string>(sdr, "Gate");
                        info.Access = ReaderHelper.GetValue<string>(sdr, "Access");
                        info.FormingMachineTons = ReaderHelper.GetValue<decimal>(sdr, "FormingMachineTons");
                        info.PrdPriceWeight = ReaderHelper.GetValue<decimal>(sdr, "PrdPriceWeight");
                        info.RunnerQuoteWeight = ReaderHelper.GetValue<decimal>(sdr, "RunnerQuoteWeight");
                        info.RecyclingRatio = ReaderHelper.GetValue<decimal>(sdr, "RecyclingRatio");
                        info.PackagingMaterialPrice = ReaderHelper.GetValue<decimal>(sdr, "PackagingMaterialPrice");
                        info.FormingPriceCycle = ReaderHelper.GetValue<string>(sdr, "FormingPriceCycle");
                        info.Currency = ReaderHelper.GetValue<string>(sdr, "Currency");
                        info.MtReason = ReaderHelper.GetValue<string>(sdr, "MtReason");
                        info.UserID = ReaderHelper.GetValue<string>(sdr, "UserID");
                        info.ModifyTime = ReaderHelper.GetValue<DateTime>(sdr, "ModifyTime");
                        info.Spec = ReaderHelper.GetValue<string>(sdr, "Spec");
                        info.Color = ReaderHelper.GetValue<string>(sdr, "Color");
                        info.ModelingPrice = ReaderHelper.GetValue<decimal>(sdr, "ModelingPrice");
                        objList.Add(info);
                    }
                }
            }
            // Rows are in descending ModifyTime order, as set by the query.
            return objList;
        }
        /// <summary>
        /// 获取多笔历史数据
        /// </summary>
        /// <returns></returns>
        public IList<PrdPriceHistory> GetHistoryList(string PrdCode, Guid PID)
        {
            List<PrdPriceHistory> objList = new List<PrdPriceHistory>();
            // The INNER JOIN to MD.PrdPrice returns only history rows whose price row still
            // exists. Currency is reached through PrdStdInfo and Customer, so it is NULL when
            // either link is missing.
            string sqlText =
@"SELECT A.VersionID,A.PID,A.PrdCode, A.Price,A.MtReason,A.UserID, A.ModifyTime,D.Currency
FROM         MD.PrdPriceHistory  AS A INNER JOIN MD.PrdPrice
AS C ON C.PID=A.PID Left JOIN dbo.PrdStdInfo AS E ON E.PrdCode=C.PrdCode
Left JOIN MD.Customer AS D ON D.SName=E.SName
WHERE     (1 = 1){0}{1}
ORDER BY ModifyTime DESC";

            // Filtering is on the history row's own PrdCode.
            bool Condition = !string.IsNullOrEmpty(PrdCode);
            // Guid.Empty means "any PID". For example, passing an empty code and Guid.Empty lists
            // every history row of every surviving price.
            bool Condition1 = !PID.Equals(default(Guid));
            sqlText = string.Format(sqlText,
               Condition ? " and  A.PrdCode=@PrdCode" : string.Empty,
                Condition1 ? " and A.PID=@PID" : string.Empty);

            using (DbCommand cmd = db.GetSqlStringCommand(sqlText))
            {
                if (Condition) { db.AddInParameter(cmd, "@PrdCode", DbType.AnsiString, PrdCode); }
                // Each parameter is added only together with its clause, so the text and the
                // parameters match.
                if (Condition1) { db.AddInParameter(cmd, "@PID", DbType.Guid, PID); }

                using (IDataReader sdr = db.ExecuteReader(cmd))
                {
                    while (sdr.Read())
                    {
                        PrdPriceHistory info = new PrdPriceHistory();
                        info.PID = ReaderHelper.GetValue<Guid>(sdr, "PID");
                        info.PrdCode = ReaderHelper.GetValue<string>(sdr, "PrdCode");
                        info.Price = ReaderHelper.GetValue<decimal>(sdr, "Price");
                        info.MtReason = ReaderHelper.GetValue<string>(sdr, "MtReason");
                        info.UserID = ReaderHelper.GetValue<string>(sdr, "UserID");
                        info.Currency = ReaderHelper.GetValue<string>(sdr, "Currency");
                        info.ModifyTime = ReaderHelper.GetValue<DateTime>(sdr, "ModifyTime");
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
        public bool Add(SqlTransaction trans, PrdPrice obj)
        {
            // ModifyTime comes from the server clock, and the audit columns are not set by this
            // insert.
            string sqlText =
@"INSERT INTO  MD.PrdPrice
                      (PID,PrdCode,Price, MtReason,UserID, ModifyTime)
VALUES     (@PID,@PrdCode,@Price,@MtReason,@UserID,GETDATE())";

            // The command joins the caller's transaction on that transaction's connection, so
            // nothing is visible to others until the caller commits.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sqlText;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@PID", obj.PID);
                cmd.Parameters.AddWithValue("@PrdCode", obj.PrdCode);
                cmd.Parameters.AddWithValue("@Price", obj.Price);
                cmd.Parameters.AddWithValue("@MtReason", obj.MtReason);
                cmd.Parameters.AddWithValue("@UserID", obj.UserID);
                return cmd.ExecuteNonQuery() > 0;
            }
        }
        /// <summary>
        /// Stores one history version, with the VersionID chosen by the caller, in the same
        /// transaction as the price write it records.
        /// </summary>
        public bool AddHistory(SqlTransaction trans, PrdPriceHistory obj)
        {
            string sqlText =
@"INSERT INTO  MD.PrdPriceHistory
                      (VersionID,PID, PrdCode, Price,MtReason,UserID, ModifyTime)
VALUES     (@VersionID,@PID,@PrdCode,@Price,@MtReason,@UserID,GETDATE())";

            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sqlText;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@VersionID", obj.VersionID);
                cmd.Parameters.AddWithValue("@PID", obj.PID);
                cmd.Parameters.AddWithValue("@PrdCode", obj.PrdCode);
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
        public bool Update(SqlTransaction trans, PrdPrice obj)
        {
            // Matches by PID, so PrdCode itself can be changed. Returns false when the PID is not
            // found.
            string sqlText =
@"UPDATE    MD.PrdPrice
SET            PrdCode = @PrdCode, Price = @Price,MtReason=@MtReason, UserID = @UserID, ModifyTime = GETDATE()
WHERE     (PID = @PID)";

            // Enlisted in the caller's transaction, like Add.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sqlText;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@PID", obj.PID);
                cmd.Parameters.AddWithValue("@PrdCode", obj.PrdCode);
                cmd.Parameters.AddWithValue("@Price", obj.Price);
                cmd.Parameters.AddWithValue("@MtReason", obj.MtReason);
                cmd.Parameters.AddWithValue("@UserID", obj.UserID);
                //当受影响笔数大于零表高更新成功
                return cmd.ExecuteNonQuery() > 0;
            }
        }
        //更新审核数据
        public bool UpdateIsAudit(PrdPrice obj)
        {
            // Unlike the material version, this also clears the un-audit user and time, so a
            // re-audited row does not keep a stale withdrawal record.
            string sqlText = "UPDATE MD.PrdPrice\r\nSET IsAudit=@IsAudit,AuditTime=GETDATE(),AuditUserID=@AuditUserID,UnAuditUserID=null,UnAuditTime=null\r\nWHERE (PID=@PID)";
            // Runs through db and commits on its own, outside any caller transaction.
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
        public bool UnAudit(SqlTransaction trans, PrdPrice obj)
        {
            // Clears the audit user and time and stamps who withdrew the audit, using the server
            // clock. IsAudit is taken from obj.
            string sqlText = @"
	update MD.PrdPrice
	set IsAudit=@IsAudit, AuditUserID=null,AuditTime=null,UnAuditUserID=@UnAuditUserID,UnAuditTime=GETDATE()
	where PID=@PID";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sqlText;
                cmd.Transaction = trans;
                try
                {
                    // The parameters are added with db.AddInParameter on the SqlCommand, which the
                    // helper accepts as a DbCommand.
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
        public bool Delete(PrdPrice obj)
        {
            // Deletes only the price row with this PID. Any history rows stay, but GetHistoryList
            // stops returning them because of its INNER JOIN.
            string sqlText = "DELETE FROM MD.PrdPrice WHERE (PID = @ID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlText))
            {
                db.AddInParameter(cmd, "@ID", DbType.Guid, obj.PID);

                //当受影响笔数大于零表高删除成功
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }
    }
}

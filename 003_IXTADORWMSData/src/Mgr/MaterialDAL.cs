/*
 * Reads and writes rows of MD.Material through the inherited db object, one SQL statement per
 * method. GetList and Get build their query text by splicing optional filter clauses into {0} and
 * {1}. They add the matching parameters only when a filter is active, then map each reader row to
 * a Material entity. Add, Update, UpdateIsAudit and Delete each run a single statement and report
 * success as more than zero affected rows. UnAudit instead runs on the connection of a
 * SqlTransaction the caller supplies, so its change commits or rolls back with the caller's other
 * work.
 */
#region 引用
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using IXTADOR.WMS.Entity.Mgr;
#endregion
namespace IXTADOR.WMS.Data.Mgr
{
    /// <summary>
    /// 物料DAL
    /// </summary>
    public class MaterialDAL : BaseDAL
    {
        /// <summary>
        /// Lists materials where both the material and its supplier are audited, with supplier
        /// name, currency, payment cycle and the price from MD.MtrPrice. A null or empty MtrCode
        /// and a Guid.Empty SID each mean no filter on that column, so GetList(null, Guid.Empty)
        /// returns every audited material, newest ModifyTime first.
        /// </summary>
        public IList<IXTADOR.WMS.Entity.Mgr.Material> GetList(string MtrCode,Guid SID)
        {
            List<IXTADOR.WMS.Entity.Mgr.Material> list = new List<IXTADOR.WMS.Entity.Mgr.Material>();

            // The inner join drops materials whose SID matches no supplier. The left join to
            // MD.MtrPrice keeps materials without a price but yields one row per price row, so a
            // material with two price rows appears twice in the list.
            var sql = @"SELECT    A.MtrID, MtrCode, MtrName, MtrSpec,MaterialType,Color,A.SID, A.UserID, 
A.ModifyTime,A.IsAudit,A.AuditTime,A.AuditUserID, B.SName,B.Currency,C.Price,b.PaymentCycle
FROM         MD.Material AS A INNER JOIN MD.Supplier AS B ON A.SID = B.SID
left join MD.MtrPrice AS C ON A.MtrID=C.MtrID
WHERE  B.IsAudit=1 AND   (A.IsAudit = 1){0}{1}
ORDER BY A.ModifyTime DESC";

            var b1 = !string.IsNullOrEmpty(MtrCode);
            var b2 = !SID.Equals(Guid.Empty);
           // Filter clauses are spliced in as fixed text and the values travel as parameters; for
           // example MtrCode "M01" with SID Guid.Empty gives "(A.IsAudit = 1) and
           // A.MtrCode=@MtrCode", and only @MtrCode is added below.
           sql = string.Format(sql, b1 ? " and  A.MtrCode=@MtrCode" : string.Empty, b2 ? " and A.SID=@SID" : string.Empty);
            using(DbCommand cmd= db.GetSqlStringCommand(sql))
            {
                // Each parameter is added under the same flag that put its placeholder into the
                // text, so the two must change together.
                if(b1)
                {
                    db.AddInParameter(cmd, "@MtrCode", System.Data.DbType.AnsiString, MtrCode);
                }
                if(b2)
                {
                    db.AddInParameter(cmd, "@SID", System.Data.DbType.Guid, SID);
                }
                using(IDataReader reader=db.ExecuteReader(cmd))
                {
                    while(reader.Read ())
                    {
                        IXTADOR.WMS.Entity.Mgr.Material obj = new IXTADOR.WMS.Entity.Mgr.Material();
                        obj.MtrID = ReaderHelper.GetValue<Guid>(reader, "MtrID");
                        obj.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                        obj.MtrName = ReaderHelper.GetValue<string>(reader, "MtrName");
                        obj.MtrSpec = ReaderHelper.GetValue<string>(reader, "MtrSpec");
                        obj.MaterialType = ReaderHelper.GetValue<string>(reader, "MaterialType");
                        obj.Currency = ReaderHelper.GetValue<string>(reader, "Currency");
                        obj.SID = ReaderHelper.GetValue<Guid>(reader, "SID");
                        obj.SName= ReaderHelper.GetValue<string>(reader, "SName");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit");
                        obj.AuditTime = ReaderHelper.GetValue<DateTime>(reader, "AuditTime");
                        obj.AuditUserID = ReaderHelper.GetValue<string>(reader, "AuditUserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.Price = ReaderHelper.GetValue<decimal>(reader, "Price");
                        obj.PaymentCycle= ReaderHelper.GetValue<int>(reader, "PaymentCycle");
                        obj.Color= ReaderHelper.GetValue<string>(reader, "Color");
                        list.Add(obj);
                    }


                    return list;
                }

            }
        }

        /// <summary>
        /// Lists materials with no audit condition, using the same optional MtrCode and SID filters
        /// as GetList. The supplier join is a left join here, so materials whose SID matches no
        /// supplier are still returned with SName and Currency NULL in the result.
        /// </summary>
        public IList<IXTADOR.WMS.Entity.Mgr.Material> Get(string mtrCode,Guid SID)
        {
            List<IXTADOR.WMS.Entity.Mgr.Material> list = new List<IXTADOR.WMS.Entity.Mgr.Material>();
            // The subquery attaches PrdCode from enabled BOMs that contain the material. A
            // material in several such BOMs appears once per BOM, and a material in none still
            // appears.
            var sql = @"SELECT  A.MtrID, MtrCode, MtrName,Color, MtrSpec,MaterialType,A.SID, A.UserID, 
A.ModifyTime,A.IsAudit,A.AuditTime,A.AuditUserID, B.SName,B.Currency,PrdCode
FROM  MD.Material AS A left JOIN MD.Supplier AS B ON A.SID = B.SID 
left join (select A.BID,A.MtrID,D.PrdCode from MD.PBOMDetail as A left join MD.PBOM 
AS D ON A.BID=D.BID WHERE D.IsAble=1) AS C ON C.MtrID=A.MtrID 
WHERE     (1 = 1){0}{1}
ORDER BY A.ModifyTime DESC";
            var b1 = !string.IsNullOrEmpty(mtrCode);
            var b2 = !SID.Equals(Guid.Empty);
            // The (1 = 1) base condition lets the spliced clauses, which begin with "and", follow
            // it whether or not any filter is active.
            sql = string.Format(sql, b1 ? " and  A.MtrCode=@MtrCode" : string.Empty, b2 ? " and A.SID=@SID" : string.Empty);
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                if (b1)
                {
                    db.AddInParameter(cmd, "@MtrCode", System.Data.DbType.AnsiString, mtrCode);
                }
                if (b2)
                {
                    db.AddInParameter(cmd, "@SID", System.Data.DbType.Guid, SID);
                }
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Mgr.Material obj = new IXTADOR.WMS.Entity.Mgr.Material();
                        obj.MtrID = ReaderHelper.GetValue<Guid>(reader, "MtrID");
                        obj.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                        obj.MtrName = ReaderHelper.GetValue<string>(reader, "MtrName");
                        obj.MtrSpec = ReaderHelper.GetValue<string>(reader, "MtrSpec");
                        obj.Color= ReaderHelper.GetValue<string>(reader, "Color");
                        obj.MaterialType = ReaderHelper.GetValue<string>(reader, "MaterialType");
                        obj.Currency = ReaderHelper.GetValue<string>(reader, "Currency");
                        obj.SID = ReaderHelper.GetValue<Guid>(reader, "SID");
                        obj.SName = ReaderHelper.GetValue<string>(reader, "SName");
                        obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit");
                        obj.AuditTime = ReaderHelper.GetValue<DateTime>(reader, "AuditTime");
                        obj.AuditUserID = ReaderHelper.GetValue<string>(reader, "AuditUserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        list.Add(obj);
                    }


                    return list;
                }

            }
        }


        /// <summary>
        /// Inserts one material row from obj, with ModifyTime taken from the server's GETDATE() and
        /// the audit columns not written. Database errors propagate as exceptions rather than as a
        /// false result.
        /// </summary>
        public bool Add(IXTADOR.WMS.Entity.Mgr.Material obj)
        {
            string sqlStr = @"INSERT INTO MD.Material
                      ( MtrID,MtrCode, MtrName, Color,MtrSpec,MaterialType,SID, UserID, ModifyTime)
VALUES     (@MtrID,@MtrCode, @MtrName,@color, @MtrSpec,@MaterialType,@SID,@UserID, GETDATE())";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlStr))
            {
                db.AddInParameter(cmd, "@MtrID", DbType.Guid,obj.MtrID);
                db.AddInParameter(cmd, "@MtrCode", DbType.AnsiString, obj.MtrCode);
                db.AddInParameter(cmd, "@MtrName", DbType.AnsiString, obj.MtrName);
                db.AddInParameter(cmd, "@MtrSpec", DbType.AnsiString, obj.MtrSpec);
                db.AddInParameter(cmd, "@Color", DbType.AnsiString, obj.Color);
                db.AddInParameter(cmd, "@MaterialType", DbType.AnsiString, obj.MaterialType);
                db.AddInParameter(cmd, "@SID", DbType.Guid, obj.SID);
                db.AddInParameter(cmd, "@UserID", DbType.AnsiString, obj.UserID);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }
        /// <summary>
        /// Sets IsAudit and AuditUserID from obj on the row with obj.MtrID, stamps AuditTime with
        /// server time and clears both UnAudit columns. Returns false when no material has that id.
        /// </summary>
        public bool UpdateIsAudit(IXTADOR.WMS.Entity.Mgr.Material obj)
        {
            var sqlStr = @"UPDATE MD.Material
SET IsAudit=@IsAudit,AuditTime=GETDATE(),AuditUserID=@AuditUserID,UnAuditUserID=NULL,UnAuditTime=NULL
where (MtrID=@MtrID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlStr))
            {
                db.AddInParameter(cmd, "@MtrID", System.Data.DbType.Guid, obj.MtrID);
                db.AddInParameter(cmd, "@IsAudit", System.Data.DbType.Boolean, obj.IsAudit);
                db.AddInParameter(cmd, "@AuditUserID", System.Data.DbType.AnsiString, obj.AuditUserID);
                try
                {
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch (Exception ex)
                {
                    throw;
                }

            }


        }
        /// <summary>
        /// Reverses an audit inside the caller's transaction by writing obj.IsAudit, clearing
        /// AuditUserID and AuditTime, and recording UnAuditUserID with server time. Committing or
        /// rolling back is left to the caller.
        /// </summary>
        public bool UnAudit(SqlTransaction trans, IXTADOR.WMS.Entity.Mgr.Material obj)
        {
            string sql = @"
	update MD.Material
	set IsAudit=@IsAudit, AuditUserID=null,AuditTime=null,UnAuditUserID=@UnAuditUserID,UnAuditTime=GETDATE()
	where MtrID=@MtrID";
            using (SqlCommand comm = trans.Connection.CreateCommand())
            {
                comm.CommandText = sql;
                // SqlClient will not execute a command on a connection with a pending local
                // transaction unless the command is enlisted in it, so this must precede
                // ExecuteNonQuery.
                comm.Transaction = trans;
                try
                {

                    // The inherited db helper only attaches parameters, and the SqlCommand itself
                    // executes so the command stays on the transaction's connection.
                    db.AddInParameter(comm, "@MtrID", System.Data.DbType.Guid, obj.MtrID);
                    db.AddInParameter(comm, "@UnAuditUserID", System.Data.DbType.AnsiString, obj.UnAuditUserID);
                    db.AddInParameter(comm, "@IsAudit", System.Data.DbType.Boolean, obj.IsAudit);
                    return comm.ExecuteNonQuery() > 0;
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Update(IXTADOR.WMS.Entity.Mgr.Material obj)
        {
            // Overwrites name, colour, spec, type, supplier and user of the row matched by
            // obj.MtrID and refreshes ModifyTime. The stored MtrCode is not in the SET list and
            // keeps its value. Returns false when no row has that MtrID.
            string sqlStr = @"UPDATE    MD.Material
SET              MtrID = @MtrID, MtrName = @MtrName, Color=@Color,MtrSpec = @MtrSpec,MaterialType=@MaterialType, SID = @SID,UserID = @UserID, ModifyTime = GETDATE()
WHERE     ( MtrID = @MtrID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlStr))
            {
                db.AddInParameter(cmd, "@MtrID", DbType.Guid,obj.MtrID);
                db.AddInParameter(cmd, "@MtrCode", DbType.AnsiString, obj.MtrCode);
                db.AddInParameter(cmd, "@MtrName", DbType.AnsiString, obj.MtrName);
                db.AddInParameter(cmd, "@MtrSpec", DbType.AnsiString, obj.MtrSpec);
                db.AddInParameter(cmd, "@Color", DbType.AnsiString, obj.Color);
                db.AddInParameter(cmd, "@MaterialType", DbType.AnsiString, obj.MaterialType);
                db.AddInParameter(cmd, "@SID", DbType.Guid, obj.SID);
                db.AddInParameter(cmd, "@UserID", DbType.AnsiString, obj.UserID);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(IXTADOR.WMS.Entity.Mgr.Material obj)
        {
            // Deletes by MtrID alone, reading nothing else from obj, and returns false when no
            // such row exists.
            string sqlStr = @"DELETE FROM MD.Material WHERE (MtrID = @ID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlStr))
            {
                db.AddInParameter(cmd, "@ID", DbType.Guid,obj.MtrID );
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }
       
    }//end Class
}

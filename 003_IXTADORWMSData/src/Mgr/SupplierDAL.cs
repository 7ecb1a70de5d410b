/*
 * Reads and writes MD.Supplier rows through the inherited db object. Get lists every supplier and
 * GetA only audited ones, both with an optional SCode filter spliced into {0} and newest
 * ModifyTime first. GetPaymentCycle fetches just the payment cycle and currency of one supplier.
 * Add, Update, UpdateIsAudit and Delete run one statement each and report success as at least one
 * affected row. UnAudit runs on the caller's SqlTransaction so the change commits or rolls back
 * with the caller's other work.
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
    /// 供应商DAL
    /// </summary>
    public class SupplierDAL:BaseDAL 
    {
        /// <summary>
        /// 列表
        /// </summary>
        /// <returns></returns>
        public  IList<IXTADOR.WMS.Entity.Mgr.Supplier> Get(string sCode)
        {
            // Returns suppliers of any audit state: all of them for a null or empty sCode,
            // otherwise only rows whose SCode equals it.
            List<IXTADOR.WMS.Entity.Mgr.Supplier> list=new List<IXTADOR.WMS.Entity.Mgr.Supplier >();
            string  sql=@"SELECT    SID, SCode, SName, ContractUser, ContractPhoneNo, Addr, UserID, ModifyTime, PaymentCycle,TaxRate,Currency,IsAudit,AuditUserID,AuditTime,UnAuditUserID,UnAuditTime
FROM         MD.Supplier
WHERE     (1 = 1){0}
ORDER BY ModifyTime DESC";
            
            bool b1 = !string.IsNullOrEmpty(sCode);
            // The clause text is fixed and sCode travels as @SCode, added below under the same
            // flag b1. With sCode "S01" the condition becomes "(1 = 1) AND (SCode = @SCode)", and
            // with no code it stays "(1 = 1)".
            sql = string.Format(sql, b1 ? " AND (SCode = @SCode)" : string.Empty);
            using(DbCommand cmd=db.GetSqlStringCommand(sql))
            {
                if (b1 )
                {
                    db.AddInParameter(cmd, "@SCode", DbType.AnsiString,sCode );
                }
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Mgr.Supplier obj = new IXTADOR.WMS.Entity.Mgr.Supplier();
                        obj.SID = ReaderHelper.GetValue<Guid>(reader, "SID");
                        obj.SCode = ReaderHelper.GetValue<string>(reader, "SCode");
                        obj.SName= ReaderHelper.GetValue<string>(reader, "SName");
                        obj.ContractUser = ReaderHelper.GetValue<string>(reader, "ContractUser");
                        obj.ContractPhoneNo = ReaderHelper.GetValue<string>(reader, "ContractPhoneNo");
                        obj.Addr = ReaderHelper.GetValue<string>(reader, "Addr");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.PaymentCycle= ReaderHelper.GetValue<int>(reader, "PaymentCycle");
                        obj.TaxRate= ReaderHelper.GetValue<decimal>(reader, "TaxRate");
                        obj.Currency= ReaderHelper.GetValue<string>(reader, "Currency");
                        obj.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit");
                        obj.AuditUserID= ReaderHelper.GetValue<string>(reader, "AuditUserID");
                        // Either audit pair can be NULL, since Add writes neither and
                        // UpdateIsAudit and UnAudit each clear the other pair. The value stored in
                        // the entity then depends on ReaderHelper.GetValue.
                        obj.AuditTime= ReaderHelper.GetValue<DateTime>(reader, "AuditTime");
                        obj.UnAuditUserID= ReaderHelper.GetValue<string>(reader, "UnAuditUserID");
                        obj.UnAuditTime = ReaderHelper.GetValue<DateTime>(reader, "UnAuditTime");
                       
                        list.Add(obj);
                    }

                    return list;
                }

            }
        }
        /// <summary>
        /// Same query and mapping as Get except that the base condition is IsAudit = 1, so
        /// unaudited suppliers never appear. MaterialDAL.GetList applies the same supplier audit
        /// condition through its join.
        /// </summary>
        public IList<IXTADOR.WMS.Entity.Mgr.Supplier> GetA(string sCode)
        {
            List<IXTADOR.WMS.Entity.Mgr.Supplier> list = new List<IXTADOR.WMS.Entity.Mgr.Supplier>();
            string sql = @"SELECT    SID, SCode, SName, ContractUser, ContractPhoneNo, Addr, UserID, ModifyTime, PaymentCycle,TaxRate,Currency,IsAudit,AuditUserID,AuditTime,UnAuditUserID,UnAuditTime
FROM         MD.Supplier
WHERE     (IsAudit = 1){0}
ORDER BY ModifyTime DESC";

            bool b1 = !string.IsNullOrEmpty(sCode);
            sql = string.Format(sql, b1 ? " AND (SCode = @SCode)" : string.Empty);
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                if (b1)
                {
                    db.AddInParameter(cmd, "@SCode", DbType.AnsiString, sCode);
                }
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Mgr.Supplier obj = new IXTADOR.WMS.Entity.Mgr.Supplier();
                        obj.SID = ReaderHelper.GetValue<Guid>(reader, "SID");
                        obj.SCode = ReaderHelper.GetValue<string>(reader, "SCode");
                        obj.SName = ReaderHelper.GetValue<string>(reader, "SName");
                        obj.ContractUser = ReaderHelper.GetValue<string>(reader, "ContractUser");
                        obj.ContractPhoneNo = ReaderHelper.GetValue<string>(reader, "ContractPhoneNo");
                        obj.Addr = ReaderHelper.GetValue<string>(reader, "Addr");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.PaymentCycle = ReaderHelper.GetValue<int>(reader, "PaymentCycle");
                        obj.TaxRate = ReaderHelper.GetValue<decimal>(reader, "TaxRate");
                        obj.Currency = ReaderHelper.GetValue<string>(reader, "Currency");
                        obj.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit");
                        obj.AuditUserID = ReaderHelper.GetValue<string>(reader, "AuditUserID");
                        obj.AuditTime = ReaderHelper.GetValue<DateTime>(reader, "AuditTime");
                        obj.UnAuditUserID = ReaderHelper.GetValue<string>(reader, "UnAuditUserID");
                        obj.UnAuditTime = ReaderHelper.GetValue<DateTime>(reader, "UnAuditTime");

                        list.Add(obj);
                    }

                    return list;
                }

            }
        }
        /// <summary>
        /// 修改审核状态
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateIsAudit(IXTADOR.WMS.Entity.Mgr.Supplier obj)
        {
            // Sets IsAudit and AuditUserID from obj on the supplier with obj.SID, stamps AuditTime
            // with server time and clears the UnAudit pair. Returns false when no supplier has
            // that SID.
            var sqlStr = @"UPDATE MD.Supplier
SET IsAudit=@IsAudit,AuditTime=GETDATE(),AuditUserID=@AuditUserID,UnAuditUserID=null,UnAuditTime=null
WHERE (SID=@SID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlStr))
            {
                db.AddInParameter(cmd, "@SID", System.Data.DbType.Guid, obj.SID);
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
        /// 增加
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Add(IXTADOR.WMS.Entity.Mgr.Supplier obj)
        {
            // Inserts a supplier with ModifyTime from the server clock and leaves the audit
            // columns unwritten. Database errors propagate as exceptions rather than as a false
            // result.
            string sqlStr = @"INSERT INTO MD.Supplier
                      ( SID,SCode, SName, ContractUser, ContractPhoneNo, Addr,UserID, ModifyTime, PaymentCycle,TaxRate,Currency)
VALUES     (@SID,@SCode, @SName, @ContractUser, @ContractPhoneNo,@Addr,  @UserID, GETDATE(), @PaymentCycle,@TaxRate,@Currency)";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlStr))
            {
                db.AddInParameter(cmd, "@SID", DbType.Guid, obj.SID);
                db.AddInParameter(cmd, "@SCode", DbType.AnsiString, obj.SCode);
                db.AddInParameter(cmd, "@SName", DbType.AnsiString, obj.SName);
                db.AddInParameter(cmd, "@ContractUser", DbType.AnsiString, obj.ContractUser);
                db.AddInParameter(cmd, "@ContractPhoneNo", DbType.AnsiString, obj.ContractPhoneNo);
                db.AddInParameter(cmd, "@Addr", DbType.AnsiString, obj.Addr);
                db.AddInParameter(cmd, "@Currency", DbType.AnsiString, obj.Currency);
                db.AddInParameter(cmd, "@UserID", DbType.AnsiString, obj.UserID);
                db.AddInParameter(cmd, "@PaymentCycle", DbType.Int32, obj.PaymentCycle);
                db.AddInParameter(cmd, "@TaxRate", DbType.AnsiString, obj.TaxRate);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Update(IXTADOR.WMS.Entity.Mgr.Supplier obj)
        {
            // Rewrites every editable column of the supplier matched by obj.SID, including its
            // code, and refreshes ModifyTime. Audit columns are not touched, so an edited supplier
            // keeps its audit state.
            string sqlStr = @"UPDATE    MD.Supplier
SET              Scode = @Scode, SName = @SName, ContractUser = @ContractUser, ContractPhoneNo = @ContractPhoneNo,Addr = @Addr, UserID = @UserID, ModifyTime = GETDATE(), PaymentCycle=@PaymentCycle,Currency=@Currency,TaxRate=@TaxRate
WHERE     (SID = @SID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlStr))
            {
                db.AddInParameter(cmd, "@SID", DbType.Guid, obj.SID);
                db.AddInParameter(cmd, "@SCode",DbType.AnsiString, obj.SCode);
                db.AddInParameter(cmd, "@SName",DbType.AnsiString, obj.SName);
                db.AddInParameter(cmd, "@ContractUser",DbType.AnsiString,obj.ContractUser);
                db.AddInParameter(cmd, "@ContractPhoneNo",DbType.AnsiString,obj.ContractPhoneNo);
                db.AddInParameter(cmd, "@Currency",DbType.AnsiString,obj.Currency);
                db.AddInParameter(cmd, "@Addr",DbType.AnsiString,obj.Addr);
                db.AddInParameter(cmd, "@UserID",DbType.AnsiString,obj.UserID);
                db.AddInParameter(cmd, "@PaymentCycle", DbType.Int32, obj.PaymentCycle);
                db.AddInParameter(cmd, "@TaxRate",DbType.AnsiString,obj.TaxRate);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(IXTADOR.WMS.Entity.Mgr.Supplier obj)
        {
            // Deletes by SID alone, and only obj.SID is read.
            string sqlStr = @"DELETE FROM MD.Supplier WHERE (SID = @ID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlStr))
            {
                db.AddInParameter(cmd, "@ID", DbType.Guid, obj.SID);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }
        /// <summary>
        /// 付款周期
        /// </summary>
        /// <param name="sID">供应商ID</param>
        /// <returns></returns>
        public IXTADOR.WMS.Entity.Mgr.Supplier GetPaymentCycle(Guid sID)
        {
            // Stays null when no supplier has sID, so callers must check for null before reading
            // the result.
            IXTADOR.WMS.Entity.Mgr.Supplier p = null;
            string sql = @"select * FROM MD.Supplier WHERE (SID = @SID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@SID", DbType.Guid, sID);
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    // Only the first row is read, and only PaymentCycle and Currency are copied;
                    // every other property keeps its default.
                    if (reader.Read())
                    {
                        p = new IXTADOR.WMS.Entity.Mgr.Supplier();
                        p.PaymentCycle = ReaderHelper.GetValue<int>(reader, "PaymentCycle");
                        p.Currency= ReaderHelper.GetValue<string>(reader, "Currency");
                    }
                    return p;
                }
            }
        }
        /// <summary>
        /// Reverses a supplier's audit inside the caller's transaction by writing obj.IsAudit,
        /// clearing AuditUserID and AuditTime, and stamping UnAuditUserID with server time.
        /// Committing or rolling back is left to the caller.
        /// </summary>
        public bool UnAudit(SqlTransaction trans, IXTADOR.WMS.Entity.Mgr.Supplier obj)
        {
            string sql = @"
	update MD.Supplier
	set IsAudit=@IsAudit, AuditUserID=null,AuditTime=null,UnAuditUserID=@UnAuditUserID,UnAuditTime=GETDATE()
	where SID=@SID";
            using (SqlCommand comm = trans.Connection.CreateCommand())
            {
                comm.CommandText = sql;
                // Enlisting the command is required because SqlClient will not execute on a
                // connection with a pending local transaction otherwise.
                comm.Transaction = trans;
                try
                {

                    // db only attaches the parameters, and the SqlCommand itself executes so it
                    // stays on the transaction's connection.
                    db.AddInParameter(comm, "@SID", System.Data.DbType.Guid, obj.SID);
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
    }//end Class
}

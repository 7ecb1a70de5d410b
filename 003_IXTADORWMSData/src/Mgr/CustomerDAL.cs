/*
 * Data access for customer master records in MD.Customer, plus insert and delete of rows in
 * CurrMsgNoticeRec. Get and GetA build their SQL from a template whose {n} slots are filled with
 * optional conditions, and they add the matching parameters under the same flags. Each reader row
 * maps column by column onto a new Customer. Writes run as single statements through the db object
 * from BaseDAL. UnAudit is the exception: it runs on a caller-supplied SqlTransaction, so the
 * caller must open, commit or roll back that transaction.
 */
using System; 
using System.Collections.Generic; 
using System.Data; 
using System.Data.SqlClient;
using System.Data.Common; 
using Microsoft.Practices.EnterpriseLibrary.Data; 
using IXTADOR.WMS.Entity; 
using IXTADOR.WMS.Entity.Mgr; 
 
namespace IXTADOR.WMS.Data.Mgr 
{ 
    public class CustomerDAL:BaseDAL 
    { 
        /// <summary>
        /// Lists customers filtered by exact code and/or exact name, most recently modified first.
        /// A null or empty argument drops that condition, so two empty arguments return every
        /// customer.
        /// </summary>
        public IList<Customer> Get(string sCode,string sName) 
        { 
            List<Customer> list = new List<Customer>(); 
 
            string cmdText = @"SELECT    SID, SCode, SName, ContractUser, ContractPhoneNo, ReceiveUser, ReceiveAddr, ReceivePhoneNo, Currency,TaxRate,PaymentCycle,IsAudit,UserID, ModifyTime
FROM         MD.Customer
WHERE     (1 = 1){0}{1}
ORDER BY ModifyTime DESC"; 
            var w1 = !string.IsNullOrEmpty(sCode);
            var w2 = !string.IsNullOrEmpty(sName);
            // Slot {0} takes the code condition and {1} the name condition. For example, code
            // "C01" with an empty name yields WHERE (1 = 1) AND (SCode = @SCode).
            cmdText = string.Format(cmdText, 
                w1?" AND (SCode = @SCode)":string.Empty, 
                w2 ? " AND(SName=@SName)" : string.Empty); 
 
            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText)) 
            { 
                if (w1) 
                { 
                    db.AddInParameter(dbCommand, "@SCode", DbType.AnsiString, sCode);
                } 

                if (w2)
                {
                    db.AddInParameter(dbCommand, "@SName", DbType.AnsiString, sName);
                }
 
                using (IDataReader reader = db.ExecuteReader(dbCommand)) 
                { 
                    while (reader.Read()) 
                    { 
                        Customer item = new Customer(); 
 
                        item.SID = ReaderHelper.GetValue<Guid>(reader, "SID"); 
                        item.SCode = ReaderHelper.GetValue<string>(reader, "SCode");
                        item.SName = ReaderHelper.GetValue<string>(reader, "SName");
                        item.ContractUser = ReaderHelper.GetValue<string>(reader, "ContractUser");
                        item.ContractPhoneNo = ReaderHelper.GetValue<string>(reader, "ContractPhoneNo");
                        item.ReceiveUser = ReaderHelper.GetValue<string>(reader, "ReceiveUser");
                        item.ReceiveAddr = ReaderHelper.GetValue<string>(reader, "ReceiveAddr");
                        item.Currency= ReaderHelper.GetValue<string>(reader, "Currency");
                        item.TaxRate = ReaderHelper.GetValue<decimal>(reader, "TaxRate");
                        item.PaymentCycle = ReaderHelper.GetValue<int>(reader, "PaymentCycle");
                        item.ReceivePhoneNo = ReaderHelper.GetValue<string>(reader, "ReceivePhoneNo"); 
                        item.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit"); 
                        item.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        item.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime"); 
 
                        list.Add(item); 
                    } 
                } 
            } 
 
            return list; 
        }

        /// <summary>
        /// Like Get, but it only returns customers with IsAudit = 1 and filters on code alone. A
        /// null or empty code returns all audited customers.
        /// </summary>
        public IList<Customer> GetA(string sCode)
        {
            List<Customer> list = new List<Customer>();

            string cmdText = @"SELECT    SID, SCode, SName, ContractUser, ContractPhoneNo, ReceiveUser, ReceiveAddr, ReceivePhoneNo, Currency,TaxRate,PaymentCycle,IsAudit,UserID, ModifyTime
FROM         MD.Customer
WHERE     (IsAudit = 1){0}
ORDER BY ModifyTime DESC";
            var w1 = !string.IsNullOrEmpty(sCode);
            cmdText = string.Format(cmdText,
                w1 ? " AND (SCode = @SCode)" : string.Empty);

            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText))
            {
                if (w1)
                {
                    db.AddInParameter(dbCommand, "@SCode", DbType.AnsiString, sCode);
                }

                using (IDataReader reader = db.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        Customer item = new Customer();

                        item.SID = ReaderHelper.GetValue<Guid>(reader, "SID");
                        item.SCode = ReaderHelper.GetValue<string>(reader, "SCode");
                        item.SName = ReaderHelper.GetValue<string>(reader, "SName");
                        item.ContractUser = ReaderHelper.GetValue<string>(reader, "ContractUser");
                        item.ContractPhoneNo = ReaderHelper.GetValue<string>(reader, "ContractPhoneNo");
                        item.ReceiveUser = ReaderHelper.GetValue<string>(reader, "ReceiveUser");
                        item.ReceiveAddr = ReaderHelper.GetValue<string>(reader, "ReceiveAddr");
                        item.Currency = ReaderHelper.GetValue<string>(reader, "Currency");
                        item.TaxRate = ReaderHelper.GetValue<decimal>(reader, "TaxRate");
                        item.PaymentCycle = ReaderHelper.GetValue<int>(reader, "PaymentCycle");
                        item.ReceivePhoneNo = ReaderHelper.GetValue<string>(reader, "ReceivePhoneNo");
                        item.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit");
                        item.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        item.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");

                        list.Add(item);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Sets the audit flag and audit user for one customer by SID. The audit time comes from
        /// the database clock (GETDATE()), not from the caller. It returns false when no row has
        /// that SID.
        /// </summary>
        public bool UpdateIsAudit(Customer obj)
        {
            const string cmdText =
@"UPDATE MD.Customer
SET IsAudit=@IsAudit,AuditTime=GETDATE(),AuditUserID=@AuditUserID
WHERE (SID=@SID)";

            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText))
            {
                db.AddInParameter(dbCommand, "@SID", DbType.Guid, obj.SID);
                db.AddInParameter(dbCommand, "@IsAudit", DbType.Boolean, obj.IsAudit);
                db.AddInParameter(dbCommand, "@AuditUserID", DbType.AnsiString, obj.AuditUserID);


                // Any database exception is rethrown unchanged, so callers see the original error.
                try
                {
                    return db.ExecuteNonQuery(dbCommand) > 0;
                }
                catch
                {
                    throw;
                }
            }
        } 
 
        /// <summary>
        /// Inserts a new customer. The caller must supply SID, since the statement does not
        /// generate one. ModifyTime is taken from GETDATE(). IsAudit and the audit columns are not
        /// written, so the new row gets whatever the table assigns.
        /// </summary>
        public bool Add(Customer obj) 
        { 
            const string cmdText = 
@"INSERT INTO MD.Customer
                      ( SID,SCode, SName, ContractUser, ContractPhoneNo, ReceiveUser, ReceiveAddr, ReceivePhoneNo, Currency,TaxRate,PaymentCycle,UserID, ModifyTime)
VALUES     (@SID,@SCode, @SName, @ContractUser, @ContractPhoneNo, @ReceiveUser, @ReceiveAddr, @ReceivePhoneNo, @Currency,@TaxRate,@PaymentCycle,@UserID, GETDATE())"; 
             
            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText)) 
            {
                db.AddInParameter(dbCommand, "@SID", DbType.Guid, obj.SID); 
                db.AddInParameter(dbCommand, "@SCode", DbType.AnsiString, obj.SCode);
                db.AddInParameter(dbCommand, "@SName", DbType.AnsiString, obj.SName);
                db.AddInParameter(dbCommand, "@ContractUser", DbType.AnsiString, obj.ContractUser);
                db.AddInParameter(dbCommand, "@ContractPhoneNo", DbType.AnsiString, obj.ContractPhoneNo);
                db.AddInParameter(dbCommand, "@ReceiveUser", DbType.AnsiString, obj.ReceiveUser);
                db.AddInParameter(dbCommand, "@ReceiveAddr", DbType.AnsiString, obj.ReceiveAddr);
                db.AddInParameter(dbCommand, "@ReceivePhoneNo", DbType.AnsiString, obj.ReceivePhoneNo);
                db.AddInParameter(dbCommand, "@Currency", DbType.AnsiString, obj.Currency);
                // TaxRate and PaymentCycle are bound as AnsiString parameters. The server converts
                // them to the column types on insert.
                db.AddInParameter(dbCommand, "@TaxRate", DbType.AnsiString, obj.TaxRate);
                db.AddInParameter(dbCommand, "@PaymentCycle", DbType.AnsiString, obj.PaymentCycle);
                db.AddInParameter(dbCommand, "@UserID", DbType.AnsiString, obj.UserID); 
                return db.ExecuteNonQuery(dbCommand)>0; 
            } 
        }

        /// <summary>
        /// Records a message-notice row tied to RecID and FuncID, stamped with the server time.
        /// DeleteCurrNotice removes such rows by RecID.
        /// </summary>
        public bool AddCurrNotice(MsgNoticeInfo obj)
        {
            const string cmdText =
@"INSERT INTO CurrMsgNoticeRec
(RecID, FuncID, CreateTime,CreateUserID)
VALUES     (@RecID,@FuncID,getdate(),@CreateUserID);";

            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText))
            {
                db.AddInParameter(dbCommand, "@RecID", DbType.Guid, obj.RecID);
                db.AddInParameter(dbCommand, "@FuncID", DbType.Guid, obj.FuncID);
                db.AddInParameter(dbCommand, "@CreateUserID", DbType.AnsiString, obj.CreateUserID);
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }
 
        /// <summary>
        /// Overwrites all editable customer fields for the row matching SID and refreshes
        /// ModifyTime. IsAudit and the audit columns are left untouched. It returns false when no
        /// row has that SID.
        /// </summary>
        public bool Update(Customer obj) 
        { 
            const string cmdText = 
@"UPDATE    MD.Customer
SET              SID=@SID,Scode = @Scode, SName = @SName, ContractUser = @ContractUser, ContractPhoneNo = @ContractPhoneNo,ReceiveUser=@ReceiveUser, ReceiveAddr = @ReceiveAddr,Currency=@Currency,TaxRate=@TaxRate, PaymentCycle=@PaymentCycle,ReceivePhoneNo=@ReceivePhoneNo,UserID = @UserID, ModifyTime = GETDATE()
WHERE     (SID = @SID)"; 
 
            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText)) 
            { 
                db.AddInParameter(dbCommand, "@SID", DbType.Guid, obj.SID); 
                db.AddInParameter(dbCommand, "@SCode", DbType.AnsiString, obj.SCode);
                db.AddInParameter(dbCommand, "@SName", DbType.AnsiString, obj.SName);
                db.AddInParameter(dbCommand, "@ContractUser", DbType.AnsiString, obj.ContractUser);
                db.AddInParameter(dbCommand, "@ContractPhoneNo", DbType.AnsiString, obj.ContractPhoneNo);
                db.AddInParameter(dbCommand, "@ReceiveUser", DbType.AnsiString, obj.ReceiveUser);
                db.AddInParameter(dbCommand, "@ReceiveAddr", DbType.AnsiString, obj.ReceiveAddr);
                db.AddInParameter(dbCommand, "@ReceivePhoneNo", DbType.AnsiString, obj.ReceivePhoneNo);
                db.AddInParameter(dbCommand, "@Currency", DbType.AnsiString, obj.Currency);
                db.AddInParameter(dbCommand, "@TaxRate", DbType.AnsiString, obj.TaxRate);
                db.AddInParameter(dbCommand, "@PaymentCycle", DbType.AnsiString, obj.PaymentCycle);
                db.AddInParameter(dbCommand, "@UserID", DbType.AnsiString, obj.UserID); 
 
                return db.ExecuteNonQuery(dbCommand) > 0; 
            } 
        } 
 
        /// <summary>
        /// Deletes the customer by SID only. The other fields of obj are ignored.
        /// </summary>
        public bool Delete(Customer obj) 
        { 
            const string cmdText = @"DELETE FROM MD.Customer WHERE (SID = @ID)"; 
            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText)) 
            { 
                db.AddInParameter(dbCommand, "@ID", DbType.Guid, obj.SID); 
                return db.ExecuteNonQuery(dbCommand) > 0; 
            } 
        }

        /// <summary>
        /// Removes every CurrMsgNoticeRec row whose RecID equals obj.RecID. This undoes
        /// AddCurrNotice for that record.
        /// </summary>
        public bool DeleteCurrNotice(Customer obj)
        {
            const string cmdText = @"DELETE FROM CurrMsgNoticeRec WHERE (RecID = @ID)";
            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText))
            {
                db.AddInParameter(dbCommand, "@ID", DbType.Guid, obj.RecID);
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }

        /// <summary>
        /// Reverses an audit inside the caller's transaction. It clears AuditUserID and AuditTime,
        /// records the un-audit user and server time, and writes obj.IsAudit as the new flag value.
        /// </summary>
        public bool UnAudit(SqlTransaction trans, Customer obj)
        {
            string cmdText = @"
	update MD.Customer
	set IsAudit=@IsAudit, AuditUserID=null,AuditTime=null,UnAuditUserID=@UnAuditUserID,UnAuditTime=GETDATE()
	where SID=@SID";

            // The command is created on the transaction's connection and enlisted in it. The
            // update therefore commits or rolls back together with the caller's other work.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = cmdText;
                cmd.Transaction = trans;

                try
                {
                    db.AddInParameter(cmd, "@SID", DbType.Guid, obj.SID); 
                    db.AddInParameter(cmd, "@UnAuditUserID", DbType.AnsiString, obj.UnAuditUserID);
                    db.AddInParameter(cmd, "@IsAudit", DbType.Boolean, obj.IsAudit); 
                    return cmd.ExecuteNonQuery() > 0;
                }
                catch
                {
                    throw;
                }
            }
        }
    } 
}

/*
 * Reads and writes rows of PrdReceivablesInfo, where each row tracks one receivable through a
 * numbered ListStatus stage. GetMtrPayInfoList selects rows by an OpTime range and an optional
 * exact Customer, and turns each ListStatus into display text through CreateLangStr. Add
 * bulk-inserts new rows inside the caller's transaction. The four Update methods each write one
 * stage's user, time and extra info together with a new ListStatus. Each update can only raise a
 * row's status, and each returns false when any item was not updated, so the caller that owns the
 * transaction decides whether to commit or roll back.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.Query.StockOut;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Threading;

namespace IXTADOR.WMS.Data.Query.StockIn
{
    public class PrdReceivablesInfoDAL : BaseDAL
    {
        /// <summary>
        /// Category key passed with every display-text lookup in CreateLangStr.
        /// </summary>
        private string catCode = "MtrPayInfoDAL";
        /// <summary>
        /// Read once, when the instance is constructed. The UI culture of the creating thread
        /// therefore sets the language of every status text this instance produces, even if the
        /// culture changes later or another thread uses the instance.
        /// </summary>
        private string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        /// <summary>
        /// Returns receivables whose OpTime lies between from and to, with both ends included by
        /// SQL BETWEEN. A null or empty Customer applies no customer filter; any other value keeps
        /// only rows whose Customer equals it exactly. When nothing matches, the result is an empty
        /// list, not null.
        /// </summary>
        public IList<PrdReceivablesInfo> GetMtrPayInfoList(DateTime from, DateTime to, string Customer)
        {
            List<PrdReceivablesInfo> lst = new List<PrdReceivablesInfo>();
            var sqlCmd = @"declare @dtFrom datetime,@dtTo datetime;
  set @dtFrom=@dtF;
  set @dtTo=@dtT;
  select * from PrdReceivablesInfo where OpTime between @dtFrom and @dtTo {0}";
            // IsNullOrEmpty treats a whitespace-only Customer as a real value, so "  " filters for
            // that exact string.
            var hasSupporter = !string.IsNullOrEmpty(Customer);
            // The {0} slot receives either the Customer clause or nothing, so the SQL text
            // references @Customer only when the parameter is also added below. The customer value
            // itself is passed as a parameter and is never formatted into the text.
            sqlCmd = string.Format(sqlCmd, hasSupporter ? " AND (Customer = @Customer)" : string.Empty);
            using (DbCommand cmd = db.GetSqlStringCommand(sqlCmd))
            {
                db.AddInParameter(cmd, "@dtF", DbType.DateTime, from);
                db.AddInParameter(cmd, "@dtT", DbType.DateTime, to);
                if (hasSupporter)
                {
                    db.AddInParameter(cmd, "@Customer", DbType.String, Customer);
                }
               
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        // Every column that the Update methods maintain is read back here, so a
                        // row shows which stages have been recorded. ListStatus is read twice:
                        // once as the raw number and once turned into localized text.
                        PrdReceivablesInfo obj = new PrdReceivablesInfo
                        {
                            Currency = ReaderHelper.GetValue<string>(reader, "Currency"),
                            Amount = ReaderHelper.GetValue<decimal>(reader, "Amount"),
                            Customer = ReaderHelper.GetValue<string>(reader, "Customer"),
                            CreditingTime = ReaderHelper.GetValue<DateTime>(reader, "CreditingTime"),
                            OpUserID = ReaderHelper.GetValue<string>(reader, "OpUserID"),
                            OpTime = ReaderHelper.GetValue<DateTime>(reader, "OpTime"),

                            ListStatus = ReaderHelper.GetValue<int>(reader, "ListStatus"),
                            ListStatusStr = CreateLangStr(ReaderHelper.GetValue<int>(reader, "ListStatus")),
                            AuditListUserID = ReaderHelper.GetValue<string>(reader, "AuditListUserID"),
                            AuditListTime = ReaderHelper.GetValue<DateTime>(reader, "AuditListTime"),

                            InvoiceInfo = ReaderHelper.GetValue<string>(reader, "InvoiceInfo"),
                            OpInvoiceUserID = ReaderHelper.GetValue<string>(reader, "OpInvoiceUserID"),
                            OpInvoiceTime = ReaderHelper.GetValue<DateTime>(reader, "OpInvoiceTime"),

                            AuditBillingUserID = ReaderHelper.GetValue<string>(reader, "AuditBillingUserID"),
                            AuditBillingTime = ReaderHelper.GetValue<DateTime>(reader, "AuditBillingTime"),

                            ReceivablesInfo = ReaderHelper.GetValue<string>(reader, "ReceivablesInfo"),
                            OpReceivablesUserID = ReaderHelper.GetValue<string>(reader, "OpReceivablesUserID"),
                            OpReceivablesTime = ReaderHelper.GetValue<DateTime>(reader, "OpReceivablesTime"),

                            RowID= ReaderHelper.GetValue<Guid>(reader, "RowID"),


                        };
                        lst.Add(obj);
                    }
                }
            }
            return lst;
        }
        /// <summary>
        /// Bulk-inserts new receivables through SqlBulkCopy enlisted in the caller's transaction,
        /// so the rows commit or roll back with the caller's other work. The connection is opened
        /// first if it is closed.
        /// </summary>
        public void Add(SqlTransaction trans, IList<PrdReceivablesInfo> list)
        {
            var conn = trans.Connection;
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            using (SqlBulkCopy bcp = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, trans))
            {
                // Only these seven columns are copied. ListStatus and all audit, invoice and
                // receivables columns are not written here; the Update methods set them later and
                // treat a NULL ListStatus as 0. The source names must match columns in the
                // DataTable that ListToDataTable returns.
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping(/*源表列名*/"RowID", /*目前表列名*/"RowID"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Customer", "Customer"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Amount", "Amount"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Currency", "Currency"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("CreditingTime", "CreditingTime"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("OpUserID", "OpUserID"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("OpTime", "OpTime"));

                bcp.DestinationTableName = "dbo.PrdReceivablesInfo";
                DataTable dt = _Collection.ListToDataTable(list);
                try
                {
                    bcp.WriteToServer(dt);
                }
                catch
                {
                    throw;
                }
            }

        }
        /// <summary>
        /// Records the list-audit step. For each item it sets ListStatus, AuditListUserID and
        /// AuditListTime on the row with that RowID, running one statement per item inside the
        /// caller's transaction.
        /// </summary>
        public bool UpdateAuditList(SqlTransaction trans, List<PrdReceivablesInfo> lst)
        {
            int result = 0;
            // The isnull(ListStatus,0)<@ListStatus guard lets a status only increase. A row
            // already at or above the new status affects 0 rows, and so does a RowID that does not
            // exist.
            var strCmd = @"UPDATE PrdReceivablesInfo SET ListStatus=@ListStatus,AuditListUserID=@AuditListUserID,AuditListTime=@AuditListTime  
WHERE RowID = @id and isnull(ListStatus,0)<@ListStatus;";
            // No Open call is made here; the command runs on the transaction's connection, which a
            // live SqlTransaction keeps open.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                cmd.Transaction = trans;
                //添加参数
                db.AddInParameter(cmd, "@id", DbType.Guid);
                db.AddInParameter(cmd, "@ListStatus", DbType.Int32);
                db.AddInParameter(cmd, "@AuditListUserID", DbType.AnsiString);
                db.AddInParameter(cmd, "@AuditListTime", DbType.DateTime);
                //数据库参数列表
                var param = cmd.Parameters;

                // The parameters are created once and only their values are replaced for each
                // item, so one command object runs the update once per list entry.
                foreach (var item in lst)
                {
                    //添加参数     
                    param["@id"].Value = item.RowID;
                    param["@ListStatus"].Value = item.ListStatus;
                    param["@AuditListUserID"].Value = item.AuditListUserID;
                    param["@AuditListTime"].Value = item.AuditListTime;                  
                    result += cmd.ExecuteNonQuery();
                }

                // Returns true only if every item hit exactly one row. Example: three items with
                // new ListStatus 1, where one row already has ListStatus 2, give result 2 and
                // return false. The same RowID listed twice also fails, because on the second pass
                // the status is no longer lower. An empty list returns true. Nothing is rolled
                // back here.
                return lst.Count == result;
            }
        }
        /// <summary>
        /// Records the invoice-registration step by writing InvoiceInfo, OpInvoiceUserID,
        /// OpInvoiceTime and the new ListStatus for each item. It uses the same forward-only status
        /// guard and the same all-or-false count check as UpdateAuditList.
        /// </summary>
        public bool UpdateOpInvoice(SqlTransaction trans, List<PrdReceivablesInfo> lst)
        {
            int result = 0;
            var strCmd = @"UPDATE PrdReceivablesInfo SET ListStatus=@ListStatus,InvoiceInfo=@InvoiceInfo,OpInvoiceUserID=@OpInvoiceUserID,
OpInvoiceTime=@OpInvoiceTime  WHERE RowID = @id and isnull(ListStatus,0)<@ListStatus;";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                cmd.Transaction = trans;
                //添加参数
                db.AddInParameter(cmd, "@id", DbType.Guid);
                db.AddInParameter(cmd, "@ListStatus", DbType.Int32);
                db.AddInParameter(cmd, "@InvoiceInfo", DbType.AnsiString);
                db.AddInParameter(cmd, "@OpInvoiceUserID", DbType.AnsiString);
                db.AddInParameter(cmd, "@OpInvoiceTime", DbType.DateTime);
                //数据库参数列表
                var param = cmd.Parameters;

                foreach (var item in lst)
                {
                    //添加参数     
                    param["@id"].Value = item.RowID;
                    param["@ListStatus"].Value = item.ListStatus;
                    param["@InvoiceInfo"].Value = item.InvoiceInfo;
                    param["@OpInvoiceUserID"].Value = item.OpInvoiceUserID;
                    param["@OpInvoiceTime"].Value = item.OpInvoiceTime;
                    result += cmd.ExecuteNonQuery();
                }

                return lst.Count == result;
            }
        }
        /// <summary>
        /// Records the billing-audit step with AuditBillingUserID and AuditBillingTime. The status
        /// guard, the per-item execution and the count-based return work as in UpdateAuditList.
        /// </summary>
        public bool UpdateAuditBilling(SqlTransaction trans, List<PrdReceivablesInfo> lst)
        {
            int result = 0;
            var strCmd = @"UPDATE PrdReceivablesInfo SET ListStatus=@ListStatus,AuditBillingUserID=@AuditBillingUserID,AuditBillingTime=@AuditBillingTime  
WHERE RowID=@id and isnull(ListStatus,0)<@ListStatus;";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                cmd.Transaction = trans;
                //添加参数
                db.AddInParameter(cmd, "@id", DbType.Guid);
                db.AddInParameter(cmd, "@ListStatus", DbType.Int32);
                db.AddInParameter(cmd, "@AuditBillingUserID", DbType.AnsiString);
                db.AddInParameter(cmd, "@AuditBillingTime", DbType.DateTime);
                //数据库参数列表
                var param = cmd.Parameters;

                foreach (var item in lst)
                {
                    //添加参数     
                    param["@id"].Value = item.RowID;
                    param["@ListStatus"].Value = item.ListStatus;
                    param["@AuditBillingUserID"].Value = item.AuditBillingUserID;
                    param["@AuditBillingTime"].Value = item.AuditBillingTime;
                    result += cmd.ExecuteNonQuery();
                }

                return lst.Count == result;
            }
        }
        /// <summary>
        /// Records the receivables-registration step with ReceivablesInfo, OpReceivablesUserID and
        /// OpReceivablesTime. The status guard and the return value work as in UpdateAuditList, so
        /// an item whose row has already reached this status makes the whole call return false.
        /// </summary>
        public bool UpdateOpReceivablesInfo(SqlTransaction trans, List<PrdReceivablesInfo> lst)
        {
            int result = 0;
            var strCmd = @"UPDATE PrdReceivablesInfo SET ListStatus=@ListStatus,ReceivablesInfo=@ReceivablesInfo,OpReceivablesUserID=@OpReceivablesUserID,
OpReceivablesTime=@OpReceivablesTime  WHERE RowID = @id and isnull(ListStatus,0)<@ListStatus;";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                cmd.Transaction = trans;
                //添加参数
                db.AddInParameter(cmd, "@id", DbType.Guid);
                db.AddInParameter(cmd, "@ListStatus", DbType.Int32);
                db.AddInParameter(cmd, "@ReceivablesInfo", DbType.AnsiString);
                db.AddInParameter(cmd, "@OpReceivablesUserID", DbType.AnsiString);
                db.AddInParameter(cmd, "@OpReceivablesTime", DbType.DateTime);
                //数据库参数列表
                var param = cmd.Parameters;

                foreach (var item in lst)
                {
                    //添加参数     
                    param["@id"].Value = item.RowID;
                    param["@ListStatus"].Value = item.ListStatus;
                    param["@ReceivablesInfo"].Value = item.ReceivablesInfo;
                    param["@OpReceivablesUserID"].Value = item.OpReceivablesUserID;
                    param["@OpReceivablesTime"].Value = item.OpReceivablesTime;
                    result += cmd.ExecuteNonQuery();
                }

                return lst.Count == result;
            }
        }
        /// <summary>
        /// Maps a ListStatus number to display text. Values 0 to 4 each have their own fallback
        /// text, and every other value falls to the default branch.
        /// </summary>
        string CreateLangStr(int status)
        {
            string str;
            // The text chosen here is only the fallback. It is passed to LangConvertHelper
            // together with catCode, lngCode and the key "ListStatus" plus the number, such as
            // "ListStatus3" for status 3, and whatever that call returns is the final text.
            switch (status)
            {
                case 0:
                    str = "待审核对账单";
                    break;
                case 1:
                    str = "待审核开票申请";
                    break;
                case 2:
                    str = "待登记开票信息";
                    break;
                case 3:
                    str = "待登记收款信息";
                    break;
                case 4:
                    str = "已完成收款流程";
                    break;
                // Any status outside 0 to 4, such as -1 or 5, gets this generic text, but its
                // lookup key still carries the actual number, for example "ListStatus5".
                default:
                    str = "待审核单据";
                    break;
            }

            //从后台多语言提示信息表查询相应的语言字符串
            return LangConvertHelper.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ListStatus" + status.ToString(), str);
        }
    }
}

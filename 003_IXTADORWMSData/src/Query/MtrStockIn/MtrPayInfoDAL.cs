/*
 * Reads and updates payment records in the MtrPayInfo table, which pass through numbered status
 * stages 0 to 4. Two query methods filter rows by an inclusive OpTime range plus an optional exact
 * match, one on BillNo and one on SName, and map each row to a MtrPayInfo with a localized status
 * label. Add bulk-inserts new records inside a caller's SqlTransaction. Each of the four Update
 * methods writes one stage's fields row by row in that same transaction, and only when the row's
 * status would move forward. All database access goes through the inherited db object or the
 * transaction's connection.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Query.MtrStockIn;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data.Query.MtrStockIn
{
    public class MtrPayInfoDAL : BaseDAL
    {
        #region 财务订单
        /// <summary>
        /// Category key passed to LangConvertHelper when looking up status labels, so every label
        /// for this class shares one group.
        /// </summary>
        string catCode = "MtrPayInfoDAL";
        /// <summary>
        /// Captured once when the instance is built, so an instance keeps the UI culture of the
        /// thread that created it, even if a later call runs under another culture.
        /// </summary>
        string lngCode = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
        #region 查询
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="from">开始时间</param>
        /// <param name="to">结束时间</param>
        /// <param name="BillNo">订单号</param>
        /// <returns></returns>
        public IList<MtrPayInfo> GetMtrPayInfoList(DateTime from, DateTime to, string BillNo)
        {
            List<MtrPayInfo> result = new List<MtrPayInfo>();
            // The {0} placeholder receives either nothing or a fixed filter clause, while the
            // filter value itself is always sent as a parameter and never pasted into the SQL
            // text.
            string sql = @"declare @dtFrom datetime,@dtTo datetime;
  set @dtFrom=@dtF;
  set @dtTo=@dtT;
  select * from MtrPayInfo where OpTime between @dtFrom and @dtTo {0}";
            bool hasBillNo = !string.IsNullOrEmpty(BillNo);
            // With BillNo "A01" the query ends "... and @dtTo AND (BillNo = @No)". With null or ""
            // the placeholder becomes empty and every row in the range is returned.
            sql = string.Format(sql, hasBillNo ? " AND (BillNo = @No)" : string.Empty);
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                // BETWEEN includes both ends, so a row whose OpTime equals from or to exactly is
                // returned.
                db.AddInParameter(cmd, "@dtF", DbType.DateTime, from);
                db.AddInParameter(cmd, "@dtT", DbType.DateTime, to);
                // @No is added only when the clause that uses it was added above, so the
                // parameters always match the SQL text.
                if (hasBillNo)
                {
                    db.AddInParameter(cmd, "@No", DbType.String, BillNo);
                }
                using (IDataReader rdr = db.ExecuteReader(cmd))
                {
                    while (rdr.Read())
                    {
                        // Each row becomes a new MtrPayInfo. Columns are read by name, so renaming
                        // a table column means changing the matching string here.
                        MtrPayInfo info = new MtrPayInfo();
                        info.Currency = ReaderHelper.GetValue<string>(rdr, "Currency");
                        info.Amount = ReaderHelper.GetValue<decimal>(rdr, "Amount");
                        info.SName = ReaderHelper.GetValue<string>(rdr, "SName");
                        info.PayTime = ReaderHelper.GetValue<DateTime>(rdr, "PayTime");
                        info.OpUserID = ReaderHelper.GetValue<string>(rdr, "OpUserID");
                        info.OpTime = ReaderHelper.GetValue<DateTime>(rdr, "OpTime");
                        info.ListStatus = ReaderHelper.GetValue<int>(rdr, "ListStatus");
                        // The label is derived from the status just read, so it must come after
                        // ListStatus is set.
                        info.ListStatusStr = CreateLangStr(info.ListStatus);
                        info.AuditListUserID= ReaderHelper.GetValue<string>(rdr, "AuditListUserID");
                        info.AuditListTime = ReaderHelper.GetValue<DateTime>(rdr, "AuditListTime");
                        info.InvoiceInfo= ReaderHelper.GetValue<string>(rdr, "InvoiceInfo");
                        info.OpInvoiceUserID = ReaderHelper.GetValue<string>(rdr, "OpInvoiceUserID");
                        info.OpInvoiceTime = ReaderHelper.GetValue<DateTime>(rdr, "OpInvoiceTime");
                        info.AuditPayUserID = ReaderHelper.GetValue<string>(rdr, "AuditPayUserID");
                        info.AuditPayTime = ReaderHelper.GetValue<DateTime>(rdr, "AuditPayTime");
                        info.PayInfo= ReaderHelper.GetValue<string>(rdr, "PayInfo");
                        info.OpPayInfoUserID = ReaderHelper.GetValue<string>(rdr, "OpPayInfoUserID");
                        info.OpPayInfoTime = ReaderHelper.GetValue<DateTime>(rdr, "OpPayInfoTime");
                        info.RowID = ReaderHelper.GetValue<Guid>(rdr, "RowID");
                        result.Add(info);
                    }
                }
            }
            // The query has no ORDER BY, so rows come back in the order the server returns them.
            // An empty list means no matches.
            return result;
        }




        /// <summary>
        /// 获取收款单位订单数据报表数据
        /// </summary>
        /// <param name="from">开始时间</param>
        /// <param name="to">结束时间</param>
        /// <param name="SName">收款单位</param>
        /// <returns></returns>
        public IList<MtrPayInfo> GetMtrPayList(DateTime from, DateTime to, string SName)
        {
            // Runs the same query and row mapping as GetMtrPayInfoList, but the optional exact
            // filter is on SName instead of BillNo.
            List<MtrPayInfo> result = new List<MtrPayInfo>();
            string sql = @"declare @dtFrom datetime,@dtTo datetime;
  set @dtFrom=@dtF;
  set @dtTo=@dtT;
  select * from MtrPayInfo where OpTime between @dtFrom and @dtTo {0}";
            bool hasSName = !string.IsNullOrEmpty(SName);
            // A null or empty SName leaves the placeholder empty, so only the OpTime range
            // applies.
            sql = string.Format(sql, hasSName ? " AND (SName = @SName)" : string.Empty);
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@dtF", DbType.DateTime, from);
                db.AddInParameter(cmd, "@dtT", DbType.DateTime, to);
                if (hasSName)
                {
                    db.AddInParameter(cmd, "@SName", DbType.String, SName);
                }
                using (IDataReader rdr = db.ExecuteReader(cmd))
                {
                    while (rdr.Read())
                    {
                        MtrPayInfo info = new MtrPayInfo();
                        info.Currency = ReaderHelper.GetValue<string>(rdr, "Currency");
                        info.Amount = ReaderHelper.GetValue<decimal>(rdr, "Amount");
                        info.SName = ReaderHelper.GetValue<string>(rdr, "SName");
                        info.PayTime = ReaderHelper.GetValue<DateTime>(rdr, "PayTime");
                        info.OpUserID = ReaderHelper.GetValue<string>(rdr, "OpUserID");
                        info.OpTime = ReaderHelper.GetValue<DateTime>(rdr, "OpTime");
                        info.ListStatus = ReaderHelper.GetValue<int>(rdr, "ListStatus");
                        info.ListStatusStr = CreateLangStr(info.ListStatus);
                        info.AuditListUserID = ReaderHelper.GetValue<string>(rdr, "AuditListUserID");
                        info.AuditListTime = ReaderHelper.GetValue<DateTime>(rdr, "AuditListTime");
                        info.InvoiceInfo = ReaderHelper.GetValue<string>(rdr, "InvoiceInfo");
                        info.OpInvoiceUserID = ReaderHelper.GetValue<string>(rdr, "OpInvoiceUserID");
                        info.OpInvoiceTime = ReaderHelper.GetValue<DateTime>(rdr, "OpInvoiceTime");
                        info.AuditPayUserID = ReaderHelper.GetValue<string>(rdr, "AuditPayUserID");
                        info.AuditPayTime = ReaderHelper.GetValue<DateTime>(rdr, "AuditPayTime");
                        info.PayInfo = ReaderHelper.GetValue<string>(rdr, "PayInfo");
                        info.OpPayInfoUserID = ReaderHelper.GetValue<string>(rdr, "OpPayInfoUserID");
                        info.OpPayInfoTime = ReaderHelper.GetValue<DateTime>(rdr, "OpPayInfoTime");
                        info.RowID = ReaderHelper.GetValue<Guid>(rdr, "RowID");
                        result.Add(info);
                    }
                }
            }
            return result;
        }
        #endregion
        #region 入库
        /// <summary>
        /// 直接入库数据
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="list"></param>
        public void Add(SqlTransaction trans, IList<MtrPayInfo> list)
        {
            // SqlBulkCopy needs an open connection. One that is already open is reused as it is,
            // and this method never closes it.
            SqlConnection conn = trans.Connection;
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            // Passing trans puts the copy inside the caller's transaction, so the inserted rows
            // are committed or rolled back together with the caller's other work.
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, trans))
            {
                // Only these seven columns are copied. The mappings are by name, so the DataTable
                // built below must contain columns with exactly these names. Status, audit,
                // invoice and payment fields are left for the Update methods to fill.
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("RowID", "RowID"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("SName", "SName"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Amount", "Amount"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Currency", "Currency"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PayTime", "PayTime"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("OpUserID", "OpUserID"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("OpTime", "OpTime"));
                bulkCopy.DestinationTableName = "dbo.MtrPayInfo";
                // The whole list is turned into one DataTable and sent in a single WriteToServer
                // call.
                var destDt = _Collection.ListToDataTable(list);
                try
                {
                    bulkCopy.WriteToServer(destDt);
                }
                catch
                {
                    throw;
                }
            }
        }
        #endregion
        #region 更新
        public bool UpdateAuditList(SqlTransaction trans, List<MtrPayInfo> lst)
        {
            // Counts the rows actually changed, to check that every item in the list was applied.
            int counter = 0;
            // The isnull(ListStatus,0) < @ListStatus guard lets a row only move forward. A row
            // stored at status 1 is updated by an item carrying 2, but an item carrying 1 or 0
            // matches nothing, and a NULL status counts as 0.
            string sql = @"UPDATE MtrPayInfo SET ListStatus=@ListStatus,AuditListUserID=@AuditListUserID,AuditListTime=@AuditListTime  
WHERE RowID = @id and isnull(ListStatus,0)<@ListStatus;";
            // The command is built on the transaction's own connection, and its Transaction
            // property is assigned, so each UPDATE runs inside the caller's transaction.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                // The parameters are declared once without values, and each loop pass only sets
                // their values before running the same command again.
                db.AddInParameter(cmd, "@id", DbType.Guid);
                db.AddInParameter(cmd, "@ListStatus", DbType.Int32);
                db.AddInParameter(cmd, "@AuditListUserID", DbType.AnsiString);
                db.AddInParameter(cmd, "@AuditListTime", DbType.DateTime);
                SqlParameterCollection ps = cmd.Parameters;
                foreach (MtrPayInfo info in lst)
                {
                    ps["@id"].Value = info.RowID;
                    ps["@ListStatus"].Value = info.ListStatus;
                    ps["@AuditListUserID"].Value = info.AuditListUserID;
                    ps["@AuditListTime"].Value = info.AuditListTime;
                    counter += cmd.ExecuteNonQuery();
                }
                // Returns true only when each item changed exactly one row. An empty list gives 0
                // == 0 and returns true. A skipped item makes the result false, but earlier
                // updates stay in the transaction for the caller to commit or roll back. If one
                // RowID appears twice with the same status, the second pass fails the guard and
                // the result is false.
                return lst.Count == counter;
            }
        }
        /// <summary>
        /// Same per-row pattern as UpdateAuditList, but it also records InvoiceInfo with its
        /// operator and time, under the same forward-only status guard.
        /// </summary>
        public bool UpdateOpInvoice(SqlTransaction trans, List<MtrPayInfo> lst)
        {
            int counter = 0;
            string sql = @"UPDATE MtrPayInfo SET ListStatus=@ListStatus,InvoiceInfo=@InvoiceInfo,OpInvoiceUserID=@OpInvoiceUserID,
OpInvoiceTime=@OpInvoiceTime  WHERE RowID = @id and isnull(ListStatus,0)<@ListStatus;";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                db.AddInParameter(cmd, "@id", DbType.Guid);
                db.AddInParameter(cmd, "@ListStatus", DbType.Int32);
                db.AddInParameter(cmd, "@InvoiceInfo", DbType.AnsiString);
                db.AddInParameter(cmd, "@OpInvoiceUserID", DbType.AnsiString);
                db.AddInParameter(cmd, "@OpInvoiceTime", DbType.DateTime);
                SqlParameterCollection ps = cmd.Parameters;
                foreach (MtrPayInfo info in lst)
                {
                    ps["@id"].Value = info.RowID;
                    ps["@ListStatus"].Value = info.ListStatus;
                    ps["@InvoiceInfo"].Value = info.InvoiceInfo;
                    ps["@OpInvoiceUserID"].Value = info.OpInvoiceUserID;
                    ps["@OpInvoiceTime"].Value = info.OpInvoiceTime;
                    counter += cmd.ExecuteNonQuery();
                }
                return lst.Count == counter;
            }
        }
        /// <summary>
        /// Same per-row pattern, but it records the payment auditor and audit time.
        /// </summary>
        public bool UpdateAuditPay(SqlTransaction trans, List<MtrPayInfo> lst)
        {
            int counter = 0;
            string sql = @"UPDATE MtrPayInfo SET ListStatus=@ListStatus,AuditPayUserID=@AuditPayUserID,AuditPayTime=@AuditPayTime  
WHERE RowID=@id and isnull(ListStatus,0)<@ListStatus;";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                db.AddInParameter(cmd, "@id", DbType.Guid);
                db.AddInParameter(cmd, "@ListStatus", DbType.Int32);
                db.AddInParameter(cmd, "@AuditPayUserID", DbType.AnsiString);
                db.AddInParameter(cmd, "@AuditPayTime", DbType.DateTime);
                SqlParameterCollection ps = cmd.Parameters;
                foreach (MtrPayInfo info in lst)
                {
                    ps["@id"].Value = info.RowID;
                    ps["@ListStatus"].Value = info.ListStatus;
                    ps["@AuditPayUserID"].Value = info.AuditPayUserID;
                    ps["@AuditPayTime"].Value = info.AuditPayTime;
                    counter += cmd.ExecuteNonQuery();
                }
                return lst.Count == counter;
            }
        }
        /// <summary>
        /// Same per-row pattern, but it records PayInfo with its operator and time.
        /// </summary>
        public bool UpdateOpPayInfo(SqlTransaction trans, List<MtrPayInfo> lst)
        {
            int counter = 0;
            string sql = @"UPDATE MtrPayInfo SET ListStatus=@ListStatus,PayInfo=@PayInfo,OpPayInfoUserID=@OpPayInfoUserID,
OpPayInfoTime=@OpPayInfoTime  WHERE RowID = @id and isnull(ListStatus,0)<@ListStatus;";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                db.AddInParameter(cmd, "@id", DbType.Guid);
                db.AddInParameter(cmd, "@ListStatus", DbType.Int32);
                db.AddInParameter(cmd, "@PayInfo", DbType.AnsiString);
                db.AddInParameter(cmd, "@OpPayInfoUserID", DbType.AnsiString);
                db.AddInParameter(cmd, "@OpPayInfoTime", DbType.DateTime);
                SqlParameterCollection ps = cmd.Parameters;
                foreach (MtrPayInfo info in lst)
                {
                    ps["@id"].Value = info.RowID;
                    ps["@ListStatus"].Value = info.ListStatus;
                    ps["@PayInfo"].Value = info.PayInfo;
                    ps["@OpPayInfoUserID"].Value = info.OpPayInfoUserID;
                    ps["@OpPayInfoTime"].Value = info.OpPayInfoTime;
                    counter += cmd.ExecuteNonQuery();
                }
                return lst.Count == counter;
            }
        }
        #endregion
        /// <summary>
        /// 获取单据状态的多语言显示文本
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        string CreateLangStr(int status)
        {
            string langStr;
            // Each known status has Chinese fallback text. Any value outside 0 to 4 falls back to
            // the status 0 text.
            switch (status)
            {
                case 0: langStr = @"待审核单据"; break;
                case 1: langStr = @"待登记收票信息"; break;
                case 2: langStr = @"待审核付款"; break;
                case 3: langStr = @"待登记付款信息"; break;
                case 4: langStr = @"已完成付款流程"; break;
                default:
                    langStr = @"待审核单据";
                    break;
            }
            // The lookup key is "ListStatus" followed by the number. For example, status 3 gives
            // key "ListStatus3" with fallback "待登记付款信息", looked up under catCode and the captured
            // culture.
            return LangConvertHelper.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, @"ListStatus" + status, langStr);
        }
        #endregion
    }
}

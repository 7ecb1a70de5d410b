/*
 * Handles product return records in PrdReturnGoods, plus two lookups: all customers from
 * MD.Customer, and the product codes that PrdStdInfo lists for a customer name. Returns are
 * bulk-inserted, edited, audited, deleted and flagged as received through methods that take the
 * caller's SqlTransaction and run one statement per item. Those methods return true only when the
 * total of affected rows equals the list count. The date-range query and the single-row Delete run
 * through the shared db object outside any transaction. Nothing here rolls back on false.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.Mgr;
using IXTADOR.WMS.Entity.Query;
using IXTADOR.WMS.Entity.Query.StockIn;
using IXTADOR.WMS.Entity.Query.StockOut;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data.Query.StockIn
{
    public class PrdReturnGoodsDAL : BaseDAL
    {
        //获取客户名称
        public List<Customer> Get()
        {
            // Reads every row of MD.Customer, unfiltered and in whatever order the server returns.
            // Only SName, SCode and SID are kept for each customer.
            List<Customer> lst = new List<Customer>();

            string sqlCmd = @"select * from MD.Customer";
            try
            {
               
                using (DbCommand cmd = db.GetSqlStringCommand(sqlCmd))
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            Customer obj = new Customer
                            {
                                SName = ReaderHelper.GetValue<string>(reader, "SName"),
                                SCode = ReaderHelper.GetValue<string>(reader, "SCode"),
                                SID= ReaderHelper.GetValue<Guid>(reader, "SID"),

                            };
                            lst.Add(obj);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return lst;
        }
        /// <summary>
        /// Returns the PrdCode of each PrdStdInfo row whose SName equals the customer's SName, one
        /// entry per row, so a repeated code appears repeatedly and no match gives an empty list.
        /// Only obj.SName is used, and a null obj throws before the query runs.
        /// </summary>
        public List<string> Get(Customer obj)
        {
            List<string> lst = new List<string>() { };
            string sqlCmd = @"select * from PrdStdInfo where SName=@SName";
            try
            {

                using (DbCommand cmd = db.GetSqlStringCommand(sqlCmd))
                {
                    db.AddInParameter(cmd, "@SName", DbType.AnsiString, obj.SName);
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {  
                            lst.Add(ReaderHelper.GetValue<string>(reader, "PrdCode"));                                
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return lst;
        }
        /// <summary>
        /// Bulk-inserts return records in the caller's transaction. Only eight columns are mapped,
        /// so ReceivablesStatus, AuditStatus, AuditUserID and AuditTime are not written here;
        /// UpdateAudit and UpdateReceivablesStatus set them.
        /// </summary>
        public void Add(SqlTransaction trans, IList<PrdReturnGoods> list)
        {
            var conn = trans.Connection;
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            using (SqlBulkCopy bcp = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, trans))
            {
                // Source names must match columns of the DataTable that ListToDataTable produces
                // from the list.
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping(/*源表列名*/"RowID", /*目前表列名*/"RowID"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Customer", "Customer"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("SCode", "SCode"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("BillNo", "BillNo"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Qty", "Qty"));               
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PrdCode", "PrdCode"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("OpUserID", "OpUserID"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("OpTime", "OpTime"));

                bcp.DestinationTableName = "dbo.PrdReturnGoods";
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
        /// update
        /// </summary>
        public bool Update(SqlTransaction trans, IList<PrdReturnGoods> list)
        {
            // Edits only PrdCode, Qty, OpUserID and OpTime for each RowID; Customer, SCode, BillNo
            // and the audit fields stay as they were. There is no status guard, so an already
            // audited row is changed too, and a RowID listed twice affects one row each time and
            // still counts.
            int result = 0;
            string strCmd = @"update PrdReturnGoods set PrdCode=@PrdCode,Qty=@Qty,OpUserID=@OpUserID,OpTime=@OpTime where RowID=@RowID";
            try
            {
                SqlConnection conn = trans.Connection;
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = strCmd;
                    cmd.Transaction = trans;
                    //添加参数
                    db.AddInParameter(cmd, "@PrdCode", DbType.AnsiString);
                    db.AddInParameter(cmd, "@Qty", DbType.Int32);
                    
                    db.AddInParameter(cmd, "@OpUserID", DbType.AnsiString);
                    db.AddInParameter(cmd, "@OpTime", DbType.DateTime);
                   
                    db.AddInParameter(cmd, "@RowID", DbType.Guid);
                    
                    var objects = cmd.Parameters;
                    
                    // The parameters are created once and re-valued for each item, and items are
                    // applied in list order.
                    foreach (PrdReturnGoods obj in list)
                    {
                        //添加参数
                        objects["@PrdCode"].Value = obj.PrdCode;
                        objects["@Qty"].Value = obj.Qty;
                       
                        objects["@OpUserID"].Value = obj.OpUserID;
                        objects["@OpTime"].Value = obj.OpTime;
                        
                        objects["@RowID"].Value = obj.RowID;
                       
                        result += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }

            // Returns false when any RowID matched no row. For example, two items where one row no
            // longer exists give result 1 against a count of 2. An empty list returns true.
            return list.Count == result;
        }
        //get
        public List<PrdReturnGoods> Get(DateTime dtFrom, DateTime dtTo,string customer)
        {
            List<PrdReturnGoods> lst = new List<PrdReturnGoods>();

            // The OpTime range is inclusive at both ends.
            string sqlCmd = @"select * from PrdReturnGoods where OpTime between @dtF and @dtT ";
            try
            {
                // Unlike the exact customer match on receivables, this filter is a substring
                // match: "AB" finds "XABY", and any % or _ in the input acts as a LIKE wildcard.
                // The @Customer parameter is added in every case and goes unreferenced when the
                // clause is absent.
                if (!string.IsNullOrEmpty(customer))
                {
                    sqlCmd += " and Customer like '%'+@Customer+'%'";
                }
                using (DbCommand cmd = db.GetSqlStringCommand(sqlCmd))
                {
                    db.AddInParameter(cmd, "@dtF", DbType.DateTime, dtFrom);
                    db.AddInParameter(cmd, "@dtT", DbType.DateTime, dtTo);
                    db.AddInParameter(cmd, "@Customer", DbType.String, customer);
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            // ReceivablesStatus and AuditStatus are read as booleans; they are the
                            // flags that UpdateReceivablesStatus and UpdateAudit set.
                            PrdReturnGoods obj = new PrdReturnGoods
                            {
                                Customer = ReaderHelper.GetValue<string>(reader, "Customer"),
                                SCode = ReaderHelper.GetValue<string>(reader, "SCode"),
                                PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode"),
                                RowID = ReaderHelper.GetValue<Guid>(reader, "RowID"),
                                BillNo = ReaderHelper.GetValue<string>(reader, "BillNo"),
                                Qty = ReaderHelper.GetValue<int>(reader, "Qty"),
                                OpUserID = ReaderHelper.GetValue<string>(reader, "OpUserID"),
                                OpTime = ReaderHelper.GetValue<DateTime>(reader, "OpTime"),
                                ReceivablesStatus= ReaderHelper.GetValue<bool>(reader, "ReceivablesStatus"),
                                AuditStatus = ReaderHelper.GetValue<bool>(reader, "AuditStatus"),
                                AuditUserID = ReaderHelper.GetValue<string>(reader, "AuditUserID"),
                                AuditTime = ReaderHelper.GetValue<DateTime>(reader, "AuditTime"),
                            };
                            lst.Add(obj);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return lst;
        }
        /// Delete by rowID
        /// <returns>true is success,otherwise false </returns>
        public bool Delete(Guid rowID)
        {
            // Deletes one return by RowID in its own command through db, outside any caller
            // transaction. It returns true when at least one row was removed and false when the
            // RowID does not exist.
            string sqlCmd = @"delete PrdReturnGoods where RowID=@RowID";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sqlCmd))
                {
                    db.AddInParameter(cmd, "@RowID", DbType.Guid, rowID);
                    return db.ExecuteNonQuery(cmd) > 0;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Deletes each listed RowID inside the caller's transaction. If the same RowID is listed
        /// twice, the first pass deletes it and the second hits 0 rows, so the total falls short
        /// and false is returned, just as for any missing RowID.
        /// </summary>
        public bool Delete(SqlTransaction trans, IList<PrdReturnGoods> list)
        {
            int result = 0;
            string strCmd = @"delete PrdReturnGoods where RowID=@RowID";
            try
            {
                SqlConnection conn = trans.Connection;
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = strCmd;
                    cmd.Transaction = trans;
                    //添加参数
                  
                    db.AddInParameter(cmd, "@RowID", DbType.Guid);

                    var objects = cmd.Parameters;
                    foreach (PrdReturnGoods obj in list)
                    {
                        //添加参数                       
                        objects["@RowID"].Value = obj.RowID;
                        result += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }

            return list.Count == result;
        }
        ///  update AuditStatus="审核"
        public bool UpdateAudit(SqlTransaction trans, IList<PrdReturnGoods> list)
        {
            // Writes each item's AuditStatus, AuditUserID and AuditTime to its row. The flag is
            // passed as given, so this call can set it either true or false. The return value
            // follows the same count rule as Update.
            int result = 0;
            string strCmd = @"update PrdReturnGoods set AuditStatus=@AuditStatus,AuditUserID=@AuditUserID,AuditTime=@AuditTime where RowID=@RowID";
            try
            {
                SqlConnection conn = trans.Connection;
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = strCmd;
                    cmd.Transaction = trans;
                    //添加参数

                    db.AddInParameter(cmd, "@AuditStatus", DbType.Boolean);
                    
                    db.AddInParameter(cmd, "@AuditUserID", DbType.AnsiString);
                    db.AddInParameter(cmd, "@AuditTime", DbType.DateTime);
                    
                    db.AddInParameter(cmd, "@RowID", DbType.Guid);

                    var objects = cmd.Parameters;
                    foreach (PrdReturnGoods obj in list)
                    {
                        //添加参数             
                        objects["@AuditStatus"].Value = obj.AuditStatus;
                        
                        objects["@AuditUserID"].Value = obj.AuditUserID;
                        objects["@AuditTime"].Value = obj.AuditTime;
                        objects["@RowID"].Value = obj.RowID;
                        result += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }

            return list.Count == result;
        }

        /// <summary>
        /// Sets ReceivablesStatus to 1 on the PrdReturnGoods rows whose RowID equals each detail's
        /// RecID, so the RecID of a receivables detail is used as a return record's RowID.
        /// </summary>
        public bool UpdateReceivablesStatus(SqlTransaction trans, List<PrdReceivablesDetail> lst)
        {
            int result = 0;
            // The flag is set with no condition, so marking an already marked row again still
            // affects 1 row and counts as success.
            string strCmd = @"UPDATE PrdReturnGoods SET ReceivablesStatus = 1  WHERE RowID = @id;";
           
            // Unlike the other transactional methods in this class, this one does not check the
            // connection state; it uses the transaction's connection as it is.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                cmd.Transaction = trans;
                //添加参数
                db.AddInParameter(cmd, "@id", DbType.Guid);
               
                var objects = cmd.Parameters;

                foreach (var item in lst)
                {
                    //添加参数             
                    objects["@id"].Value = item.RecID;                  

                    result += cmd.ExecuteNonQuery();
                }

                // An empty list returns true. Any RecID without a matching return row makes the
                // result false.
                return lst.Count == result;
            }
        }



    }
}

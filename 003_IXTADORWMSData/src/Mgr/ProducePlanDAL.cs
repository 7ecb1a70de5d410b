/*
 * Stores production plan rows in dbo.ProducePlan through bulk insert, field update, deletion, a
 * time-window query, and audit and un-audit changes. Methods that take a SqlTransaction run on its
 * connection, so the caller decides when their changes commit; all of them except UnAudit first
 * open that connection if it is closed. Delete(Guid) and Get run through the inherited db helper
 * instead. UpdateAudit writes the auditor and clears the un-audit fields, and UnAudit clears the
 * auditor and stamps the un-audit fields. The list methods return true only when the summed
 * affected rows equal the list size.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
namespace IXTADOR.WMS.Data.Mgr
{
    public class ProducePlanDAL : BaseDAL
    {
        public void Add(SqlTransaction trans, IList<ProducePlan> list)
        {
            SqlConnection conn = trans.Connection;
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            // The bulk copy joins the caller's transaction, so its rows are kept only if that
            // transaction commits.
            using (SqlBulkCopy _bulkCopy = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, trans))
            {                
                // Each mapping pairs a source column with a table column of the same name, so the
                // source names must match the columns ListToDataTable builds from ProducePlan. The
                // audit and un-audit columns are not mapped, so this insert does not write them.
                _bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("RowID", "RowID"));
                _bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("ProBillNo", "ProBillNo"));
                _bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PrdCode", "PrdCode"));
                _bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PlanWorkTime", "PlanWorkTime"));
                _bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("EqQty", "EqQty"));
                _bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("ModelTon", "ModelTon"));
                _bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("EqRemark", "EqRemark"));
                _bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("OpUserID", "OpUserID"));
                _bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("OpTime", "OpTime")); 
                _bulkCopy.DestinationTableName = "dbo.ProducePlan";
                // The whole list becomes one DataTable sent in a single WriteToServer call. No
                // count is returned, so a failure shows only as an exception.
                DataTable dt = _Collection.ListToDataTable<ProducePlan>(list);
                try
                {
                    _bulkCopy.WriteToServer(dt);
                }
                catch { throw; }
            }
        }

        public bool Update(SqlTransaction trans, IList<ProducePlan> list) {
            int i = 0;
            // Rewrites the editable plan fields of the row matched by RowID; ProBillNo and the
            // audit columns are left as they are.
            string sql = "update ProducePlan set PrdCode=@PrdCode,PlanWorkTime=@PlanWorkTime,EqQty=@EqQty,ModelTon=@ModelTon,EqRemark=@EqRemark,OpUserID=@OpUserID,OpTime=@OpTime where RowID=@RowID";
            try
            {
                SqlConnection conn = trans.Connection;
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlCommand comStkOut = conn.CreateCommand())
                {
                    comStkOut.CommandText = sql;
                    comStkOut.Transaction = trans;
                    // Parameters are declared once with their types before the loop, and only
                    // their values change per entity.
                    db.AddInParameter(comStkOut, "@PrdCode", DbType.AnsiString);
                    db.AddInParameter(comStkOut, "@PlanWorkTime", DbType.DateTime);
                    db.AddInParameter(comStkOut, "@EqQty", DbType.Int32);
                    db.AddInParameter(comStkOut, "@ModelTon", DbType.Decimal);
                    db.AddInParameter(comStkOut, "@EqRemark", DbType.AnsiString);
                    db.AddInParameter(comStkOut, "@OpUserID", DbType.AnsiString);
                    db.AddInParameter(comStkOut, "@OpTime", DbType.DateTime);
                    db.AddInParameter(comStkOut, "@RowID", DbType.Guid);
                    SqlParameterCollection ppc = comStkOut.Parameters;
                    foreach (ProducePlan entity in list)
                    {
                        // Null strings become DBNull.Value so the column is set to NULL;
                        // value-type fields are assigned directly.
                        ppc["@PrdCode"].Value = (object)entity.PrdCode ?? DBNull.Value;
                        ppc["@PlanWorkTime"].Value = entity.PlanWorkTime;
                        ppc["@EqQty"].Value = entity.EqQty;
                        ppc["@ModelTon"].Value = entity.ModelTon;
                        ppc["@EqRemark"].Value = (object)entity.EqRemark ?? DBNull.Value;
                        ppc["@OpUserID"].Value = (object)entity.OpUserID ?? DBNull.Value;
                        ppc["@OpTime"].Value = entity.OpTime;
                        ppc["@RowID"].Value = entity.RowID;
                        i += comStkOut.ExecuteNonQuery();
                    }
                }
            }
            catch { throw; }
            // A RowID that matches no row adds 0. Such an item makes the result false even though
            // the other rows were updated inside the transaction.
            return list.Count == i;
        }

        public bool Delete(Guid rowID) {
            string sql = "delete ProducePlan where RowID=@RowID";
            try
            {                
                using (DbCommand com = db.GetSqlStringCommand(sql))
                { 
                    db.AddInParameter(com, "@RowID", DbType.Guid, rowID);
                    // Runs outside any caller transaction. Returns true when at least one row was
                    // deleted and false when no row has that RowID.
                    return db.ExecuteNonQuery(com) > 0;
                }
            }
            catch { throw; }
        }

        public bool Delete(SqlTransaction trans, IList<ProducePlan> list)
        {
            int i = 0;
            string sql = "delete ProducePlan where RowID=@RowID";
            try
            {
                SqlConnection conn = trans.Connection;
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlCommand comStkOut = conn.CreateCommand())
                {
                    comStkOut.CommandText = sql;
                    comStkOut.Transaction = trans;
                    db.AddInParameter(comStkOut, "@RowID", DbType.Guid);
                    SqlParameterCollection ppc = comStkOut.Parameters;
                    foreach (ProducePlan entity in list)
                    {
                        ppc["@RowID"].Value = entity.RowID;
                        // Each RowID is deleted in turn on the same command, and the affected
                        // counts are summed.
                        i += comStkOut.ExecuteNonQuery();
                    }
                }
            }
            catch { throw; }
            // Same counting rule as Update: a RowID that is already gone makes the result false,
            // while the other deletions stay in the transaction.
            return list.Count == i;
        }

        public List<ProducePlan> Get(DateTime dtFrom,DateTime dtTo,string proBillNo) {
            List<ProducePlan> resPro = new List<ProducePlan>();
            // BETWEEN includes both ends, so rows stamped exactly at dtFrom or dtTo are returned.
            string sql = "select * from ProducePlan where OpTime between @dtF and @dtT ";
            try
            {   
                if (!string.IsNullOrEmpty(proBillNo))
                {
                    // The bill-number filter is appended only for a non-empty proBillNo.
                    sql += " and ProBillNo=@ProBillNo";
                }
                using (DbCommand com = db.GetSqlStringCommand(sql))
                { 
                    db.AddInParameter(com, "@dtF", DbType.DateTime, dtFrom);
                    db.AddInParameter(com, "@dtT", DbType.DateTime, dtTo);
                    // @ProBillNo is added every time, even when the clause above was not appended.
                    db.AddInParameter(com, "@ProBillNo", DbType.String, proBillNo);
                    using (IDataReader reader = db.ExecuteReader(com))
                    {
                        while (reader.Read())
                        {
                            ProducePlan entity = new ProducePlan();
                            entity.ProBillNo = ReaderHelper.GetValue<string>(reader, "ProBillNo");
                            entity.EqRemark = ReaderHelper.GetValue<string>(reader, "EqRemark");
                            entity.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                            entity.RowID = ReaderHelper.GetValue<Guid>(reader,"RowID");
                            entity.EqQty = ReaderHelper.GetValue<int>(reader, "EqQty");
                            entity.ModelTon = ReaderHelper.GetValue<decimal>(reader, "ModelTon");
                            entity.OpUserID = ReaderHelper.GetValue<string>(reader, "OpUserID");
                            entity.OpTime = ReaderHelper.GetValue<DateTime>(reader, "OpTime");
                            entity.PlanWorkTime = ReaderHelper.GetValue<DateTime>(reader, "PlanWorkTime");
                            entity.AuditStatus = ReaderHelper.GetValue<bool>(reader, "AuditStatus");
                            entity.AuditUserID = ReaderHelper.GetValue<string>(reader, "AuditUserID");
                            entity.AuditTime = ReaderHelper.GetValue<DateTime>(reader, "AuditTime");
                            resPro.Add(entity);
                        }
                    }
                }
            }
            catch { throw; }
            return resPro;
        }

        public bool UpdateAudit(SqlTransaction trans, IList<ProducePlan> list)
        {
            int i = 0;
            // Writes the given audit state and sets UnAuditUserID and UnAuditTime to NULL, the
            // reverse of what UnAudit writes.
            string sql = "update ProducePlan set AuditStatus=@AuditStatus,AuditUserID=@AuditUserID,AuditTime=@AuditTime ,UnAuditUserID=NULL,UnAuditTime=null where RowID=@RowID";
            try
            {
                SqlConnection conn = trans.Connection;
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlCommand comStkOut = conn.CreateCommand())
                {
                    comStkOut.CommandText = sql;
                    comStkOut.Transaction = trans;
                    db.AddInParameter(comStkOut, "@AuditStatus", DbType.Boolean);
                    db.AddInParameter(comStkOut, "@AuditUserID", DbType.AnsiString);
                    db.AddInParameter(comStkOut, "@AuditTime", DbType.DateTime);
                    db.AddInParameter(comStkOut, "@RowID", DbType.Guid);
                    SqlParameterCollection ppc = comStkOut.Parameters;
                    foreach (ProducePlan entity in list)
                    {
                        // The audit values are taken from each entity as given, and RowID selects
                        // the row.
                        ppc["@AuditStatus"].Value = entity.AuditStatus;
                        ppc["@AuditUserID"].Value = entity.AuditUserID;
                        ppc["@AuditTime"].Value = entity.AuditTime;
                        ppc["@RowID"].Value = entity.RowID;
                        i += comStkOut.ExecuteNonQuery();
                    }
                }
            }
            catch { throw; }
            return list.Count == i;
        }

        public bool UnAudit(SqlTransaction trans, ProducePlan obj)
        {
            // Clears the auditor and audit time, records who un-audited, and takes UnAuditTime
            // from the server clock. The new AuditStatus comes from obj rather than being fixed
            // here.
            string sql = @"
	update ProducePlan
	set AuditStatus=@AuditStatus, AuditUserID=null,AuditTime=null,UnAuditUserID=@UnAuditUserID,UnAuditTime=GETDATE()
	where RowID=@RowID";
            // Uses the transaction's connection as is, without the open check the other
            // transactional methods make.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                try
                {
                    db.AddInParameter(cmd, "@RowID", DbType.Guid, obj.RowID);
                    db.AddInParameter(cmd, "@UnAuditUserID", DbType.AnsiString, obj.UnAuditUserID);
                    db.AddInParameter(cmd, "@AuditStatus", DbType.Boolean, obj.AuditStatus);
                    // Returns true when at least one row matched RowID.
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

/*
 * Reads, bulk-inserts and deletes box serial-number label print records in the BoxSNLabelPrintRec
 * table through the shared db object from BaseDAL. Get builds its WHERE clause by splicing an
 * optional model filter into a format string and binds only the parameters that filter needs.
 * BatchAdd goes through SqlBulkCopy rather than per-row inserts. Delete works by serial number
 * alone.
 */
using System; 
using System.Collections.Generic; 
using System.Data; 
using System.Data.SqlClient;
using System.Data.Common; 
using Microsoft.Practices.EnterpriseLibrary.Data; 
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity; 
using IXTADOR.WMS.Entity.Mgr; 
 
namespace IXTADOR.WMS.Data.Mgr 
{ 
    public class BoxSNLabelPrintRecDAL:BaseDAL 
    { 
        /// <summary>
        /// Returns records whose BizTime lies in [from, to], newest first. BETWEEN includes both
        /// ends, so a to value of midnight excludes later times on that day. A null or empty model
        /// leaves the Model condition out and returns every model.
        /// </summary>
        public IList<BoxSNLabelPrintRec> Get(DateTime from, DateTime to, string model) 
        { 
            List<BoxSNLabelPrintRec> list = new List<BoxSNLabelPrintRec>(); 
 
            string cmdText = @"SELECT     Model, SN, UserID, BizTime
FROM         BoxSNLabelPrintRec
WHERE     (BizTime BETWEEN @start AND @end){0}
ORDER BY BizTime DESC";
            var w1 = !string.IsNullOrEmpty(model);
            // {0} becomes either the Model clause or nothing. @code is then added only in the
            // first case, so the SQL text and the parameter list always match.
            cmdText = string.Format(cmdText, w1 ? " AND (Model = @code)" : string.Empty); 
 
            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText)) 
            { 
                db.AddInParameter(dbCommand, "@start", DbType.DateTime, from);
                db.AddInParameter(dbCommand, "@end", DbType.DateTime, to);
 
                if (w1) 
                { 
                    db.AddInParameter(dbCommand, "@code", DbType.String, model);
                } 
 
                using (IDataReader reader = db.ExecuteReader(dbCommand)) 
                { 
                    while (reader.Read()) 
                    { 
                        BoxSNLabelPrintRec item = new BoxSNLabelPrintRec(); 

                        item.Model = ReaderHelper.GetValue<string>(reader, "Model"); 
                        item.SN = ReaderHelper.GetValue<string>(reader, "SN");
                        item.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        item.BizTime = ReaderHelper.GetValue<DateTime>(reader, "BizTime");
 
                        list.Add(item); 
                    } 
                } 
            } 
 
            return list; 
        }

        /// <summary>
        /// Copies the whole list in one bulk operation on its own connection. The database must be
        /// SQL Server, because the connection is cast to SqlConnection.
        /// </summary>
        public void BatchAdd(IList<BoxSNLabelPrintRec> list)
        {
            using (SqlConnection conn = db.CreateConnection() as SqlConnection)
            {
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                using (SqlBulkCopy sbc = new SqlBulkCopy(conn))
                {
                    // With explicit mappings, only these four columns are copied. The DataTable
                    // built from the list must therefore expose columns with exactly these source
                    // names.
                    sbc.ColumnMappings.Add(new SqlBulkCopyColumnMapping("SN", "SN"));
                    sbc.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Model", "Model"));
                    sbc.ColumnMappings.Add(new SqlBulkCopyColumnMapping("UserID", "UserID"));
                    sbc.ColumnMappings.Add(new SqlBulkCopyColumnMapping("BizTime", "BizTime"));

                    sbc.DestinationTableName = "BoxSNLabelPrintRec";

                    DataTable dt = _Collection.ListToDataTable<BoxSNLabelPrintRec>(list);
                    sbc.WriteToServer(dt);
                }
            }  
        }
        public bool Delete(string sn)
        {
            const string cmdText = @"DELETE FROM BoxSNLabelPrintRec WHERE (SN = @sn)";
            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText))
            {
                db.AddInParameter(dbCommand, "@sn", DbType.String, sn);
                // Removes every row carrying that serial number. The result is true when at least
                // one row went.
                return db.ExecuteNonQuery(dbCommand) > 0; 
            }
        }
    } 
}

/*
 * Reads and writes rows of the DocInfo table, each row tying a document file to a product code.
 * Every method builds its SQL as text, creates a command through the inherited db object, binds
 * values as parameters, and either maps reader rows onto DocInfo or DocSummaryInfo objects or
 * reports success as "at least one row affected". Rows are identified by DocID for writes and
 * looked up by PrdCode for reads. Add, Update and UpdateStatus stamp ModifyTime with the database
 * server's clock rather than a value from the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.Mgr.ESOP;

namespace IXTADOR.WMS.Data.Mgr.ESOP
{
    public class DocInfoDAL:BaseDAL
    {
        /// <summary>
        /// Lists documents, newest ModifyTime first; a null or empty prdCode returns every row,
        /// otherwise only rows with that exact product code.
        /// </summary>
        public IList<DocInfo> Get(string prdCode)
        {
            var list = new List<DocInfo>();

            var sql = @"SELECT     DocID, PrdCode, FileName, DocName, UserID, ModifyTime, RecStatus
FROM         DocInfo
WHERE     (1 = 1){0}
ORDER BY ModifyTime DESC";

            var isEnable = !string.IsNullOrEmpty(prdCode);

            // The "(1 = 1)" lets the optional clause always begin with AND; for prdCode "A1" the
            // text becomes "WHERE (1 = 1) AND (PrdCode = @code)", for an empty code the
            // placeholder becomes empty and no filter applies.
            sql=string.Format(sql,isEnable?" AND (PrdCode = @code)":string.Empty);
            using (var cmd = db.GetSqlStringCommand(sql))
            {
                if (isEnable)
                {
                    // The parameter is only added when the clause was inserted, so the text and
                    // the parameter list stay in step.
                    db.AddInParameter(cmd, "@code", DbType.String, prdCode);
                }

                using (var reader = db.ExecuteReader(cmd))
                {
                    while(reader.Read())
                    {
                        var obj = new DocInfo();

                        obj.DocID = ReaderHelper.GetValue<Guid>(reader, "DocID");
                        obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.FileName = ReaderHelper.GetValue<string>(reader, "FileName");
                        obj.DocName = ReaderHelper.GetValue<string>(reader, "DocName");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.RecStatus = ReaderHelper.GetValue<bool>(reader, "RecStatus");
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns one entry per distinct PrdCode with its row count; rows of every RecStatus are
        /// counted, and no ORDER BY is given, so the order is whatever the database returns.
        /// </summary>
        public IList<DocSummaryInfo> GetSummary()
        {
            var list = new List<DocSummaryInfo>();

            var sql = @"SELECT     PrdCode, COUNT(1) AS DocCount
FROM         DocInfo
GROUP BY     PrdCode";

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                using (var reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        var obj = new DocSummaryInfo();

                        obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.DocCount = ReaderHelper.GetValue<int>(reader, "DocCount");
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Looks up a document by exact product code; the returned object is never null, so callers
        /// must check isExists rather than the result.
        /// </summary>
        public DocInfo Get(string prdCode,out bool isExists)
        {
            var obj = new DocInfo();

            var sql = @"SELECT     DocID, PrdCode, FileName, DocName, UserID, ModifyTime, RecStatus
FROM         DocInfo
WHERE     (PrdCode = @code)";

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@code", DbType.String, prdCode);

                using (var reader = db.ExecuteReader(cmd))
                {
                    // Only the first row is read; if several rows share the code, which one is
                    // returned is not fixed because the query has no ORDER BY.
                    isExists = reader.Read();

                    if (isExists)
                    {

                        obj.DocID = ReaderHelper.GetValue<Guid>(reader, "DocID");
                        obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.FileName = ReaderHelper.GetValue<string>(reader, "FileName");
                        obj.DocName = ReaderHelper.GetValue<string>(reader, "DocName");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.RecStatus = ReaderHelper.GetValue<bool>(reader, "RecStatus");

                    }
                }
            }

            // When nothing matched, this is a freshly constructed DocInfo with default property
            // values.
            return obj;
        }

        /// <summary>
        /// The caller must supply DocID; RecStatus is always inserted as 1 and ModifyTime as the
        /// server time, whatever the object holds.
        /// </summary>
        public bool Add(DocInfo obj)
        {
            var sql = @"INSERT INTO DocInfo
                      (DocID, PrdCode, DocName, FileName, UserID, ModifyTime, RecStatus)
VALUES     (@id,@code,@name,@fName,@usr, GETDATE(), 1)";

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.DocID);
                db.AddInParameter(cmd, "@code", DbType.String, obj.PrdCode);
                db.AddInParameter(cmd, "@name", DbType.String, obj.DocName);
                db.AddInParameter(cmd, "@fName", DbType.String, obj.FileName);
                db.AddInParameter(cmd, "@usr", DbType.String, obj.UserID);

                // True when the insert affected a row; a failing insert surfaces as an exception
                // from the db call rather than as false.
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }

        /// <summary>
        /// Rewrites the descriptive columns of the row with this DocID but leaves RecStatus
        /// untouched; returns false when no row has that DocID.
        /// </summary>
        public bool Update(DocInfo obj)
        {
            var sql = @"UPDATE    DocInfo
SET              PrdCode = @code, DocName = @name, FileName = @fName, UserID = @usr, ModifyTime = GETDATE()
WHERE     (DocID = @id)";

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.DocID);
                db.AddInParameter(cmd, "@code", DbType.String, obj.PrdCode);
                db.AddInParameter(cmd, "@name", DbType.String, obj.DocName);
                db.AddInParameter(cmd, "@fName", DbType.String, obj.FileName);
                db.AddInParameter(cmd, "@usr", DbType.String, obj.UserID);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }

        /// <summary>
        /// Changes only RecStatus, the acting user and the timestamp, so it can toggle a record
        /// without resending its other fields.
        /// </summary>
        public bool UpdateStatus(DocInfo obj)
        {
            var sql = @"UPDATE    DocInfo
SET              RecStatus = @status, UserID = @UserID, ModifyTime = GETDATE()
WHERE     (DocID = @id)";

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.DocID);
                db.AddInParameter(cmd, "@UserID", DbType.String, obj.UserID);
                db.AddInParameter(cmd, "@status", DbType.Boolean, obj.RecStatus);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }




        /// <summary>
        /// Removes the row outright rather than clearing RecStatus; only DocID is read from the
        /// object, and false means no row had that ID.
        /// </summary>
        public bool Delete(DocInfo obj)
        {
            var sql = @"DELETE FROM DocInfo WHERE (DocID = @id)";

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.DocID);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }
    }
}

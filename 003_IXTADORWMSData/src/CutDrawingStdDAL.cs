/*
 * Maintains cut drawing standards in UT_CutDrawingStd: each row ties a DrawingCode and PrdCode to
 * minimum and maximum length and width, plus a RecStatus flag. Two read methods return either a
 * filtered list or one row by code. Add, Update, UpdateStatus and Delete each run one statement
 * keyed by the caller-supplied DrawingID and report whether any row was affected. RecStatus is set
 * on insert and afterwards changed only by UpdateStatus, since Update leaves it alone. Commands
 * run on the inherited db object without a transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;

using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Common;

namespace IXTADOR.WMS.Data
{
    public class CutDrawingStdDAL : BaseDAL
    {
        /// <summary>
        /// Returns drawing standards ordered by CreateTime, oldest first. An empty cutDrawingCode
        /// matches every code. recStatus is applied only when useStatus is true, so useStatus false
        /// returns rows of either RecStatus.
        /// </summary>
        public IList<CutDrawingStd> Get(string cutDrawingCode, bool useStatus, bool recStatus)
        {
            IList<CutDrawingStd> list = new List<CutDrawingStd>();
            // The (1 = 1) condition lets every optional filter start with AND, and {0} is where
            // string.Format places them. Any literal brace added to this text would need doubling
            // for string.Format.
            const string sql = @"SELECT   DrawingID, DrawingCode, PrdCode, LengthMin, LengthMax, WidthMin, WidthMax, RecStatus, CreateTime
FROM      UT_CutDrawingStd
WHERE   (1 = 1){0}
ORDER BY CreateTime;";
            string filter = string.Empty;

            if (!string.IsNullOrEmpty(cutDrawingCode))
            {
                filter += " AND DrawingCode = @code";
            }

            if (useStatus)
            {
                filter += " AND (RecStatus = @status)";
            }

            // Example: a non-empty cutDrawingCode with useStatus true gives WHERE (1 = 1) AND
            // DrawingCode = @code AND (RecStatus = @status). With neither set, the text is just
            // WHERE (1 = 1), which returns all rows.
            string sqlCmd = string.Format(sql, filter);

            using (System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sqlCmd))
            {
                try
                {
                    // Parameters are added under the same conditions that added the filters, so
                    // each placeholder in the text has a value.
                    if (!string.IsNullOrEmpty(cutDrawingCode))
                    {
                        db.AddInParameter(cmd, "@code", DbType.String, cutDrawingCode);
                    }
                    if (useStatus)
                    {
                        db.AddInParameter(cmd, "@status", DbType.Boolean, recStatus);
                    }

                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            CutDrawingStd obj = new CutDrawingStd();
                            obj.DrawingID = ReaderHelper.GetValue<Guid>(reader, "DrawingID");
                            obj.DrawingCode = ReaderHelper.GetValue<string>(reader, "DrawingCode");
                            obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                            obj.LengthMin = ReaderHelper.GetValue<decimal>(reader, "LengthMin");
                            obj.LengthMax = ReaderHelper.GetValue<decimal>(reader, "LengthMax");
                            obj.WidthMin = ReaderHelper.GetValue<decimal>(reader, "WidthMin");
                            obj.WidthMax = ReaderHelper.GetValue<decimal>(reader, "WidthMax");
                            obj.RecStatus = ReaderHelper.GetValue<bool>(reader, "RecStatus");
                            obj.CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");
                            list.Add(obj);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }

            return list;
        }

        /// <summary>
        /// Looks up a standard by exact DrawingCode and reports through isExists whether one was
        /// found. When none is found, the result is a new default CutDrawingStd rather than null,
        /// so callers must check isExists. If several rows share the code, only the first row read
        /// is returned.
        /// </summary>
        public CutDrawingStd Get(string cutDrawingCode, out bool isExists)
        {
            CutDrawingStd obj = new CutDrawingStd();
            const string sql = @"SELECT   DrawingID, DrawingCode, PrdCode, LengthMin, LengthMax, WidthMin, WidthMax, RecStatus, CreateTime
FROM      UT_CutDrawingStd
WHERE   (DrawingCode = @code);";

            using (System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                try
                {
                    db.AddInParameter(cmd, "@code", DbType.String, cutDrawingCode);
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        isExists = reader.Read();
                        if (isExists)
                        {
                            obj.DrawingID = ReaderHelper.GetValue<Guid>(reader, "DrawingID");
                            obj.DrawingCode = ReaderHelper.GetValue<string>(reader, "DrawingCode");
                            obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                            obj.LengthMin = ReaderHelper.GetValue<decimal>(reader, "LengthMin");
                            obj.LengthMax = ReaderHelper.GetValue<decimal>(reader, "LengthMax");
                            obj.WidthMin = ReaderHelper.GetValue<decimal>(reader, "WidthMin");
                            obj.WidthMax = ReaderHelper.GetValue<decimal>(reader, "WidthMax");
                            obj.RecStatus = ReaderHelper.GetValue<bool>(reader, "RecStatus");
                            obj.CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }

            return obj;
        }

        /// <summary>
        /// Inserts a standard with the DrawingID supplied by the caller, so the caller must set a
        /// new id beforehand. CreateTime comes from the database server clock through GETDATE(),
        /// not from obj. Returns true when a row was inserted.
        /// </summary>
        public bool Add(CutDrawingStd obj)
        {
            const string sql = @"INSERT INTO UT_CutDrawingStd
                (DrawingID, DrawingCode, PrdCode, LengthMin, LengthMax, WidthMin, WidthMax, RecStatus, CreateTime)
VALUES   (@id,@code,@prdCode,@lenMin,@lenMax,@weiMin,@weiMax,@recStatus, GETDATE());";

            using (System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.DrawingID);
                db.AddInParameter(cmd, "@code", DbType.String, obj.DrawingCode);
                db.AddInParameter(cmd, "@prdCode", DbType.String, obj.PrdCode);
                db.AddInParameter(cmd, "@lenMin", DbType.Decimal, obj.LengthMin);
                db.AddInParameter(cmd, "@lenMax", DbType.Decimal, obj.LengthMax);
                // The @weiMin and @weiMax parameters carry WidthMin and WidthMax.
                db.AddInParameter(cmd, "@weiMin", DbType.Decimal, obj.WidthMin);
                db.AddInParameter(cmd, "@weiMax", DbType.Decimal, obj.WidthMax);
                db.AddInParameter(cmd, "@recStatus", DbType.Boolean, obj.RecStatus);
                try
                {
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes by DrawingID alone and ignores the other fields of obj. Returns false when no
        /// row had that id.
        /// </summary>
        public bool Delete(CutDrawingStd obj)
        {
            const string sql = @"Delete From UT_CutDrawingStd WHERE DrawingID = @id;";

            using (System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.DrawingID);
                try
                {
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Rewrites the code, product and size limits of the row with obj.DrawingID, leaving
        /// RecStatus and CreateTime unchanged; false means no row matched.
        /// </summary>
        public bool Update(CutDrawingStd obj)
        {
            const string sql = @"UPDATE  UT_CutDrawingStd
SET         DrawingCode = @code, PrdCode = @prdCode, LengthMin = @lenMin, LengthMax = @lenMax, WidthMin = @weiMin, 
                WidthMax = @weiMax
WHERE   (DrawingID = @id);";

            using (System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.DrawingID);
                db.AddInParameter(cmd, "@code", DbType.String, obj.DrawingCode);
                db.AddInParameter(cmd, "@prdCode", DbType.String, obj.PrdCode);
                db.AddInParameter(cmd, "@lenMin", DbType.Decimal, obj.LengthMin);
                db.AddInParameter(cmd, "@lenMax", DbType.Decimal, obj.LengthMax);
                db.AddInParameter(cmd, "@weiMin", DbType.Decimal, obj.WidthMin);
                db.AddInParameter(cmd, "@weiMax", DbType.Decimal, obj.WidthMax);
                try
                {
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Changes only RecStatus of the row with obj.DrawingID, the one method that alters it
        /// after insert; false means no row matched.
        /// </summary>
        public bool UpdateStatus(CutDrawingStd obj)
        {
            const string sql = @"UPDATE UT_CutDrawingStd SET RecStatus = @status WHERE (DrawingID = @id);";

            using (System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.DrawingID);
                db.AddInParameter(cmd, "@status", DbType.Boolean, obj.RecStatus);
                try
                {
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}

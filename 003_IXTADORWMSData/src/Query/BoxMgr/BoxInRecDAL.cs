/*
 * Reads box receipt records from the BoxInRec table and returns them as BoxInRec entities, newest
 * first. Get fills two placeholders in a SQL template with optional model and user conditions,
 * then adds a parameter only for each condition it wrote in, so the text and the parameter set
 * must change together. Getmodel runs a fixed query with no filters. Both methods copy each reader
 * row into a new entity, field by field, and release the reader and command through using blocks
 * before returning the list.
 */
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IXTADOR.WMS.Data;

namespace IXTADOR.WMS.Data.Query.BoxMgr
{
    public class BoxInRecDAL : BaseDAL
    {
        /// <summary>
        /// Returns rows whose BizTime lies within from and to, both ends included because of
        /// BETWEEN. A null or empty model or opUserID leaves that filter out, so passing neither
        /// returns every record in the range.
        /// </summary>
        public IList<BoxInRec> Get(DateTime from, DateTime to, string model, string opUserID)
        {
            List<BoxInRec> list = new List<BoxInRec>();

            // The time bounds are copied into local SQL variables, and the WHERE clause compares
            // against those copies. {0} and {1} are the slots for the optional conditions.
            string strSQL = @"DECLARE @startTMP datetime = @start, @endTMP datetime = @end;
SELECT     A.RecID, A.Model, A.BoxCount, A.BoxNo, A.BizTime, A.UserID
FROM         BoxInRec AS A
WHERE     (A.BizTime BETWEEN @startTMP AND @endTMP){0}{1}
ORDER BY A.BizTime DESC";

            bool useModel = !string.IsNullOrEmpty(model);
            bool useUsr = !string.IsNullOrEmpty(opUserID);

            // Example: model "A1" with an empty user makes the WHERE read (A.BizTime BETWEEN
            // @startTMP AND @endTMP) AND (Model = @model), and only @model is added below, beside
            // the two time parameters.
            strSQL = string.Format(strSQL, (useModel ? " AND (Model = @model)" : string.Empty), (useUsr ? " AND (UserID = @usr)" : string.Empty));

            using (DbCommand cmd = this.db.GetSqlStringCommand(strSQL))
            {
                this.db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                this.db.AddInParameter(cmd, "@end", DbType.DateTime, to);
                if (useModel)
                {
                    this.db.AddInParameter(cmd, "@model", DbType.String, model);
                }
                if (useUsr)
                {
                    this.db.AddInParameter(cmd, "@usr", DbType.String, opUserID);
                }

                using (IDataReader rdr = this.db.ExecuteReader(cmd))
                {
                    while (rdr.Read())
                    {
                        BoxInRec inRec = new BoxInRec();
                        inRec.RecID = ReaderHelper.GetValue<Guid>(rdr, "RecID");
                        inRec.Model = ReaderHelper.GetValue<string>(rdr, "Model");
                        inRec.BoxCount = ReaderHelper.GetValue<int>(rdr, "BoxCount");
                        inRec.BizTime = ReaderHelper.GetValue<DateTime>(rdr, "BizTime");
                        inRec.UserID = ReaderHelper.GetValue<string>(rdr, "UserID");
                        inRec.BoxNo = ReaderHelper.GetValue<string>(rdr, "BoxNo");
                        list.Add(inRec);
                    }
                }
            }

            return list;
        }

        public IList<BoxInRec> Getmodel(string model)
        {
            List<BoxInRec> list = new List<BoxInRec>();

            // Returns every row of the table ordered by BizTime descending; WHERE 1=1 filters
            // nothing.
            string strSQL = @"SELECT     A.RecID, A.Model, A.BoxCount, A.BoxNo, A.BizTime, A.UserID
FROM         BoxInRec AS A
WHERE   1=1
ORDER BY A.BizTime DESC";
        

            using (DbCommand cmd = this.db.GetSqlStringCommand(strSQL))
            {
             

                using (IDataReader rdr = this.db.ExecuteReader(cmd))
                {
                    while (rdr.Read())
                    {
                        BoxInRec inRec = new BoxInRec();
                        inRec.RecID = ReaderHelper.GetValue<Guid>(rdr, "RecID");
                        inRec.Model = ReaderHelper.GetValue<string>(rdr, "Model");
                        inRec.BoxCount = ReaderHelper.GetValue<int>(rdr, "BoxCount");
                        inRec.BizTime = ReaderHelper.GetValue<DateTime>(rdr, "BizTime");
                        inRec.UserID = ReaderHelper.GetValue<string>(rdr, "UserID");
                        inRec.BoxNo = ReaderHelper.GetValue<string>(rdr, "BoxNo");
                        list.Add(inRec);
                    }
                }
            }

            return list;
        }
    }
}

/*
 * Reads box dispatch records from the BoxOutRec table within a time range, optionally narrowed by
 * model and user, and returns them as BoxOutRec entities, newest first. The SQL template's two
 * placeholders receive the optional conditions, and a parameter is added only for each condition
 * written into the text, so the two steps must stay in step.
 */
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IXTADOR.WMS.Data;

namespace IXTADOR.WMS.Data.Query.BoxMgr
{
    public class BoxOutRecDAL : BaseDAL
    {
        public IList<BoxOutRec> Get(DateTime from, DateTime to, string model, string opUserID)
        {
            List<BoxOutRec> list = new List<BoxOutRec>();

            // BETWEEN includes both bounds, and the query compares against local copies of @start
            // and @end declared at its head.
            string strSQL = @"DECLARE @startTMP datetime = @start, @endTMP datetime = @end;
SELECT     A.RecID, A.Model, A.BoxCount, A.BoxNo, A.BizTime, A.UserID
FROM         BoxOutRec AS A
WHERE     (A.BizTime BETWEEN @startTMP AND @endTMP){0}{1}
ORDER BY A.BizTime DESC";

            bool useModel = !string.IsNullOrEmpty(model);
            bool useUsr = !string.IsNullOrEmpty(opUserID);

            // A null or empty model or opUserID leaves its slot empty; with both given, the query
            // ends with AND (Model = @model) AND (UserID = @usr).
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
                        BoxOutRec outRec = new BoxOutRec();
                        outRec.RecID = ReaderHelper.GetValue<Guid>(rdr, "RecID");
                        outRec.Model = ReaderHelper.GetValue<string>(rdr, "Model");
                        outRec.BoxCount = ReaderHelper.GetValue<int>(rdr, "BoxCount");
                        outRec.BizTime = ReaderHelper.GetValue<DateTime>(rdr, "BizTime");
                        outRec.UserID = ReaderHelper.GetValue<string>(rdr, "UserID");
                        outRec.BoxNo = ReaderHelper.GetValue<string>(rdr, "BoxNo");
                        list.Add(outRec);
                    }
                }
            }

            return list;
        }
    }
}

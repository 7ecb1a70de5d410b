/*
 * Computes current box stock per model as total boxes received minus total boxes dispatched,
 * optionally for one model, and returns one BoxStockQueryWrapper per model ordered by model.
 */
using IXTADOR.WMS.Entity.Query.BoxMgr;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IXTADOR.WMS.Data;
namespace IXTADOR.WMS.Data.Query.BoxMgr
{
    public class BoxStockQueryDAL : BaseDAL
    {
        public IList<BoxStockQueryWrapper> Get(string model)
        {
            List<BoxStockQueryWrapper> list = new List<BoxStockQueryWrapper>();

            // {0} appears in both CTEs, so a single Format call puts the same model condition on
            // the in and out totals, and the single @Model parameter serves both. A model with no
            // BoxOutRec rows counts as zero out: 50 in and no out gives 50, while 50 in and 20 out
            // gives 30. Models found only in BoxOutRec are not listed, because INSET drives the
            // left join.
            string strSQL = @"WITH INSET AS (SELECT     Model, SUM(BoxCount) AS TotalInCount
                                    FROM         BoxInRec
                                    WHERE     (1 = 1){0}
                                    GROUP BY Model), OUTSET AS
    (SELECT     Model, SUM(BoxCount) AS TotalOutCount
      FROM          BoxOutRec
      WHERE      (1 = 1){0}
      GROUP BY Model)
    SELECT     A.Model, A.TotalInCount - ISNULL(B.TotalOutCount, 0) AS StkQty
     FROM         INSET AS A LEFT OUTER JOIN
                            OUTSET AS B ON A.Model = B.Model
     ORDER BY A.Model";

            bool useCode = !string.IsNullOrEmpty(model);

            strSQL = string.Format(strSQL, (useCode ? " AND (Model = @Model)" : string.Empty));

            using (DbCommand cmd = this.db.GetSqlStringCommand(strSQL))
            {
                if (useCode)
                {
                    this.db.AddInParameter(cmd, "@Model", DbType.String, model);
                }

                using (IDataReader rdr = this.db.ExecuteReader(cmd))
                {
                    while (rdr.Read())
                    {
                        BoxStockQueryWrapper boxStkInfo = new BoxStockQueryWrapper();
                        boxStkInfo.Model = ReaderHelper.GetValue<string>(rdr, "Model");
                        boxStkInfo.StkQty = ReaderHelper.GetValue<int>(rdr, "StkQty");
                        list.Add(boxStkInfo);
                    }
                }
            }

            return list;
        }
    }
}

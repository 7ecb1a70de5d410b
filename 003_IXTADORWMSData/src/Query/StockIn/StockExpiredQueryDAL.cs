/*
 * Lists received boxes whose storage period has run out and that are not counted as shipped,
 * oldest receipt first, as StockExpiredQueryWrapper items. One SQL query joins each box detail to
 * its receipt and to the product's standard info, then left-joins any dispatch detail and dispatch
 * record for the box.
 */
using IXTADOR.WMS.Entity.Query.StockOut;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IXTADOR.WMS.Data;

namespace IXTADOR.WMS.Data.Query.StockIn
{
    public class StockExpiredQueryDAL : BaseDAL
    {
        public IList<StockExpiredQueryWrapper> Get()
        {
            List<StockExpiredQueryWrapper> list = new List<StockExpiredQueryWrapper>();

            // A box is expired when ConfirmTime plus StkExpiredDay days is earlier than the
            // server's current time. For example, a box confirmed 10 days ago is listed with
            // StkExpiredDay 7 but not with 14. The box stays in the list when it has no dispatch
            // row, when that dispatch's ConfirmStatus is 0 or null, and when IsReturn is 0 or
            // null.
            string strSQL = @"SELECT     InRec.PrdCode, InRec.BoxCount, InRec.TotalQty, InRec.BillNo, InRec.ConfirmUserID, InRec.ConfirmTime, STD.StkExpiredDay, InDt.BoxNo, InDt.Qty, InDt.CurrentStockPos
FROM         StockInRecBoxDetail AS InDt INNER JOIN
                      StockInRec AS InRec ON InDt.RecID = InRec.RecID INNER JOIN
                      PrdStdInfo AS STD ON InRec.PrdCode = STD.PrdCode LEFT OUTER JOIN
                      StockOutRecDetail AS OutDt ON InDt.RowID = OutDt.BoxDtRowID LEFT OUTER JOIN
                      StockOutRec AS OutRec ON OutDt.RecID = OutRec.RecID
WHERE     (DATEADD(DAY, STD.StkExpiredDay, InRec.ConfirmTime) < GETDATE()) AND (ISNULL(OutRec.ConfirmStatus, 0) = 0) AND (ISNULL(OutDt.IsReturn, 0) = 0)
ORDER BY InRec.ConfirmTime";

            using (DbCommand cmd = this.db.GetSqlStringCommand(strSQL))
            {
                using (IDataReader rdr = this.db.ExecuteReader(cmd))
                {
                    while (rdr.Read())
                    {
                        StockExpiredQueryWrapper info = new StockExpiredQueryWrapper();

                        info.PrdCode = ReaderHelper.GetValue<string>(rdr, "PrdCode");
                        info.BoxCount = ReaderHelper.GetValue<int>(rdr, "BoxCount");
                        info.TotalQty = ReaderHelper.GetValue<int>(rdr, "TotalQty");
                        info.BillNo = ReaderHelper.GetValue<string>(rdr, "BillNo");
                        info.ConfirmUserID = ReaderHelper.GetValue<string>(rdr, "ConfirmUserID");
                        info.ConfirmTime = ReaderHelper.GetValue<DateTime>(rdr, "ConfirmTime");
                        // StkExpiredDay is read as a decimal and cast to int, dropping any
                        // fraction.
                        info.StkExpiredDay = (int)ReaderHelper.GetValue<decimal>(rdr, "StkExpiredDay");
                        info.BoxNo = ReaderHelper.GetValue<string>(rdr, "BoxNo");
                        info.Qty = ReaderHelper.GetValue<int>(rdr, "Qty");
                        info.CurrentStockPos = ReaderHelper.GetValue<string>(rdr, "CurrentStockPos");

                        list.Add(info);
                    }
                }
            }

            return list;
        }
    }
}

/*
 * Lists stock operation log entries from StkOpLog for a time window, optionally filtered by
 * product code, user and bill number, and returns them newest first as StkOpLog entities. The SQL
 * template holds three placeholders filled by one Format call. A parameter is added only for each
 * condition written in, so the checks that build the text and those that add parameters must
 * match.
 */
using IXTADOR.WMS.Entity.Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IXTADOR.WMS.Data;

namespace IXTADOR.WMS.Data.Query.StockIn
{
    public class StkOpLogQueryDAL : BaseDAL
    {
        /// <summary>
        /// from and to are inclusive bounds on BizTime; any of prdCode, userID and billNo that is
        /// null or empty is ignored.
        /// </summary>
        public IList<StkOpLog> Get(DateTime from, DateTime to, string prdCode, string userID, string billNo)
        {
            List<StkOpLog> list = new List<StkOpLog>();

            string strSQL = @"SELECT     LogID, BillNo, PrdCode, BoxNo, Qty, StkInRowID, OpType, UserID, BizTime
FROM         StkOpLog
WHERE     (BizTime BETWEEN @start AND @end){0}{1}{2}
ORDER BY BizTime DESC";

            bool useCode = !string.IsNullOrEmpty(prdCode);
            bool useUser = !string.IsNullOrEmpty(userID);
            bool useBillNo = !string.IsNullOrEmpty(billNo);

            // The argument order follows the placeholders: {0} product, {1} user, {2} bill. For
            // example, giving only billNo yields (BizTime BETWEEN @start AND @end) AND (BillNo =
            // @no).
            strSQL = string.Format(strSQL, 
                (useCode ? " AND (PrdCode = @code)" : string.Empty), 
                (useUser ? " AND (UserID = @usr)" : string.Empty), 
                (useBillNo ? " AND (BillNo = @no)" : string.Empty));

            using (DbCommand cmd = this.db.GetSqlStringCommand(strSQL))
            {
                this.db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                this.db.AddInParameter(cmd, "@end", DbType.DateTime, to);
                if (useCode)
                {
                    this.db.AddInParameter(cmd, "@code", DbType.String, prdCode);
                }
                if (useUser)
                {
                    this.db.AddInParameter(cmd, "@usr", DbType.String, userID);
                }
                if (useBillNo)
                {
                    this.db.AddInParameter(cmd, "@no", DbType.String, billNo);
                }

                using (IDataReader rdr = this.db.ExecuteReader(cmd))
                {
                    while (rdr.Read())
                    {
                        StkOpLog info = new StkOpLog();
                        info.LogID = ReaderHelper.GetValue<Guid>(rdr, "LogID");
                        info.BillNo = ReaderHelper.GetValue<string>(rdr, "BillNo");
                        info.PrdCode = ReaderHelper.GetValue<string>(rdr, "PrdCode");
                        info.BoxNo = ReaderHelper.GetValue<string>(rdr, "BoxNo");
                        info.Qty = ReaderHelper.GetValue<int>(rdr, "Qty");
                        info.StkInRowID = ReaderHelper.GetValue<Guid>(rdr, "StkInRowID");
                        info.OpType = ReaderHelper.GetValue<int>(rdr, "OpType");
                        info.UserID = ReaderHelper.GetValue<string>(rdr, "UserID");
                        info.BizTime = ReaderHelper.GetValue<DateTime>(rdr, "BizTime");
                        list.Add(info);
                    }
                }
            }

            return list;
        }
    }
}

/*
 * Stores the detail rows of a stock check plan, each tying a plan (RecID) to one box row of
 * StockInRecBoxDetail (StkInRowID). Rows are created either from an explicit list with Add, or in
 * one set-based statement from every box not yet out with GetFromInStock. Both of those methods
 * are static, take the caller's SqlTransaction and leave commit or rollback to it. Get reads a
 * plan's rows joined to their box number and stock position, and UpdateCheckInfo marks a single
 * row as checked.
 */
#region 引用
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using IXTADOR.WMS.Entity.Mgr;
using IXTADOR.WMS.Entity;
#endregion
namespace IXTADOR.WMS.Data.Mgr
{
    /// <summary>
    /// 盘点DetailDAL
    /// </summary>
    public class StkCheckPlanDetailDAL : BaseDAL
    {
        /// <summary>
        /// 列表
        /// </summary>
        /// <returns></returns>
        public IList<IXTADOR.WMS.Entity.Mgr.StkCheckPlanDetail> Get(Guid recID)
        {
            List<IXTADOR.WMS.Entity.Mgr.StkCheckPlanDetail> list = new List<IXTADOR.WMS.Entity.Mgr.StkCheckPlanDetail>();
            // The inner join omits detail rows whose StkInRowID has no matching box row.
            string sql = @"SELECT     A.RowID, A.RecID, A.StkInRowID, B.BoxNo, B.CurrentStockPos, A.IsChecked, A.CheckTime, A.OutOfPlan, A.CheckUserID
FROM         StkCheckPlanDetail AS A INNER JOIN
                      StockInRecBoxDetail AS B ON A.StkInRowID = B.RowID
WHERE     (A.RecID = @recid);";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@recid", DbType.Guid, recID);
                using( IDataReader reader= db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Mgr.StkCheckPlanDetail obj = new IXTADOR.WMS.Entity.Mgr.StkCheckPlanDetail();
                        obj.RowID = ReaderHelper.GetValue<Guid>(reader, "RowID");
                        obj.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                        obj.StkInRowID = ReaderHelper.GetValue<Guid>(reader, "StkInRowID");
                        obj.BoxNo = ReaderHelper.GetValue<string>(reader, "BoxNo");
                        obj.CurrentStockPos = ReaderHelper.GetValue<string>(reader, "CurrentStockPos");
                        obj.IsChecked = ReaderHelper.GetValue<bool>(reader, "IsChecked");
                        obj.CheckTime = ReaderHelper.GetValue<DateTime>(reader, "CheckTime");
                        obj.OutOfPlan = ReaderHelper.GetValue<bool>(reader, "OutOfPlan");
                        obj.CheckUserID = ReaderHelper.GetValue<string>(reader, "CheckUserID");

                        list.Add(obj);
                    }


                    return list;
                }
            }
        }

        /// <summary>
        /// Inserts each item of list inside trans, reusing one command and clearing its parameters
        /// each pass so values from the previous item do not carry over. Returns true only when the
        /// summed affected counts equal list.Count, so an empty list gives 0 == 0 and returns true.
        /// </summary>
        public static bool Add(SqlTransaction trans,IList<IXTADOR.WMS.Entity.Mgr.StkCheckPlanDetail> list)
        {
            var sql= @"INSERT INTO StkCheckPlanDetail
                      (RowID, RecID, StkInRowID, IsChecked, CheckTime, OutOfPlan, CheckUserID)
VALUES     (@RowID,@RecID,@StkInRowID,@IsChecked,@CheckTime,@OutOfPlan,@CheckUserID);";
            using (SqlCommand cmd=trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;

                int n = 0;
                foreach(var x in list)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@RowID", x.RowID);
                    cmd.Parameters.AddWithValue("@RecID", x.RecID);
                    cmd.Parameters.AddWithValue("@StkInRowID", x.StkInRowID);
                    cmd.Parameters.AddWithValue("@IsChecked", x.IsChecked);
                    // DateTime.MinValue is written as SQL NULL, and a null CheckUserID likewise
                    // becomes DBNull, because AddWithValue needs DBNull.Value to send NULL.
                    cmd.Parameters.AddWithValue("@CheckTime", x.CheckTime == DateTime.MinValue ? (object)DBNull.Value : x.CheckTime);
                    cmd.Parameters.AddWithValue("@OutOfPlan", x.OutOfPlan);
                    cmd.Parameters.AddWithValue("@CheckUserID", (object)x.CheckUserID ?? DBNull.Value);
                    n += cmd.ExecuteNonQuery();
                }
                return n == list.Count;
            }
        }

        public static void GetFromInStock(SqlTransaction trans, Guid recID)
        {
            // Creates one detail row for each box whose IsOut is NULL or 0, with a fresh NEWID()
            // RowID. IsChecked, CheckTime, OutOfPlan and CheckUserID are left to the table's
            // column defaults, and the number of rows inserted is not returned.
            var sql = @"INSERT INTO StkCheckPlanDetail
                      (RowID, RecID, StkInRowID)
SELECT     NEWID() AS RowID, @recID AS RecID, RowID AS StkInRowID
FROM         StockInRecBoxDetail
WHERE     (ISNULL(IsOut, 0) = 0);";
            using (SqlCommand cmd=trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@recID", recID);
                cmd.ExecuteNonQuery();

            }
        }
        /// <summary>
        /// 更新盘点信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
       public bool UpdateCheckInfo(IXTADOR.WMS.Entity.Mgr.StkCheckPlanDetail obj)
       {
            // Marks the row with obj.RowID as checked by obj.CheckUserID at server time, and
            // returns false when no row has that RowID. Calling it again overwrites the earlier
            // check user and time.
            var sql= @"UPDATE    StkCheckPlanDetail
SET              CheckUserID = @usr, CheckTime = GETDATE(), IsChecked = 1
WHERE     (RowID = @id)";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.RowID);
                db.AddInParameter(cmd, "@usr", DbType.String, obj.CheckUserID);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }
    }//end class
}

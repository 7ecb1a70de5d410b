/*
 * Manages StockOutPlanCatDetail rows, the product lines under a category, which are keyed by RowID
 * and grouped by CatID. Get reads all the lines of one category. Add inserts a batch and Delete
 * removes one line, both on the connection of a SqlTransaction the caller owns. UpdateQty changes
 * one line's quantity directly through db. IsFinished, PrepareUserID and PrepareTime are read here
 * but written by none of these methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.Data.Mgr
{
    public class StockOutPlanCatDetailDAL : BaseDAL
    {
        public List<StockOutPlanCatDetail> Get(Guid catID)
        {
            var list = new List<StockOutPlanCatDetail>();

            var sql = @"SELECT     RowID, CatID, PrdCode, Qty, DtRemark, IsFinished, PrepareUserID, PrepareTime
FROM         StockOutPlanCatDetail
WHERE     (CatID = @id);";
            using (var cm = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cm, "@id", DbType.Guid, catID);
                using (var dr = db.ExecuteReader(cm))
                {
                    while (dr.Read())
                    {
                        var item = new StockOutPlanCatDetail();
                        item.RowID = dr.GetValue<Guid>("RowID");
                        item.PrdCode = dr.GetValue<string>("PrdCode");
                        item.Qty = dr.GetValue<int>("Qty");
                        // CatID comes from the argument because the query already restricts every
                        // row to it.
                        item.CatID = catID;
                        item.DtRemark = dr.GetValue<string>("DtRemark");
                        item.IsFinished = dr.GetValue<bool>("IsFinished");
                        item.PrepareTime = dr.GetValue<DateTime>("PrepareTime");
                        item.PrepareUserID = dr.GetValue<string>("PrepareUserID");

                        list.Add(item);
                    }
                }
            }
            
            return list;
        }

        public static bool Add(SqlTransaction trans, IList<StockOutPlanCatDetail> list)
        {
            // A new line is given only RowID, CatID, PrdCode, Qty and DtRemark. IsFinished and the
            // prepare columns get no value from this insert.
            var sql = @"INSERT INTO StockOutPlanCatDetail
                      (RowID, CatID, PrdCode, Qty, DtRemark)
VALUES     (@RowID,@CatID,@PrdCode,@Qty,@DtRemark);";
            using (var cm = trans.Connection.CreateCommand())
            {
                cm.CommandText = sql;
                cm.Transaction = trans;//绑定事务

                // This follows the same batch rule as the category insert: true only when each
                // item added one row, so an empty list returns true. A failing insert throws and
                // leaves the transaction to the caller.
                int count = 0;
                foreach (var item in list)
                {
                    cm.Parameters.Clear();

                    cm.Parameters.AddWithValue("@RowID", item.RowID);
                    cm.Parameters.AddWithValue("@CatID", item.CatID);
                    cm.Parameters.AddWithValue("@PrdCode", item.PrdCode);
                    cm.Parameters.AddWithValue("@Qty", item.Qty);
                    // AddWithValue with a null remark would add a parameter with no value, so a
                    // null remark is passed as DBNull and SQL Server stores NULL.
                    cm.Parameters.AddWithValue("@DtRemark", (object)item.DtRemark ?? DBNull.Value);

                    count += cm.ExecuteNonQuery();
                }

                return count == list.Count;
            }
        }

        /// <summary>
        /// 更新出货单明细数量
        /// 通常, 计划部在备货时, 可以调整明细的需求数量
        /// 依据RowID更新Qty
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateQty(StockOutPlanCatDetail obj)
        {
            // Matched on RowID alone, and only Qty changes, so other fields of obj are ignored.
            // Returns false when no line has that RowID. The update runs outside any transaction.
            var sql = @"UPDATE    StockOutPlanCatDetail
SET              Qty = @qty
WHERE     (RowID = @id)";
            using (var cm = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cm, "@id", DbType.Guid, obj.RowID);
                db.AddInParameter(cm, "@qty", DbType.Int32, obj.Qty);
                return db.ExecuteNonQuery(cm) > 0;
            }
        }

        /// <summary>
        /// 删除出库单明细
        /// 通常是计划部根据仓库的物品情况调整需求
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="rowID"></param>
        /// <returns></returns>
        public bool Delete(SqlTransaction trans, Guid rowID)
        {
            // Removes one line by RowID inside the caller's transaction. Returns false when no
            // line had that id.
            var sql = @"DELETE FROM StockOutPlanCatDetail WHERE RowID = @id;";
            using (var cm = trans.Connection.CreateCommand())
            {
                cm.CommandText = sql;
                cm.Transaction = trans;//绑定事务
                db.AddInParameter(cm, "@id", DbType.Guid, rowID);
                return cm.ExecuteNonQuery() > 0;
            }
        }
    }
}

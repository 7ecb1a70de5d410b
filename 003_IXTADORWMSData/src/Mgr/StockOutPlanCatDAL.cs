/*
 * Manages the category rows of a stock-out plan, StockOutPlanCat, which belong to a plan through
 * RecID and own detail rows through CatID. Get lists a plan's categories, and GetForPrepareAdv
 * lists, for each unfinished product line of one category, the confirmed stock-in boxes not yet
 * taken out. Add and Delete are static and work inside a SqlTransaction that the caller owns, so
 * category changes can commit together with detail changes. The two Update methods run on their
 * own through db.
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
    public class StockOutPlanCatDAL : BaseDAL
    {
        public IList<StockOutPlanCat> Get(Guid recID)
        {
            var list = new List<StockOutPlanCat>();

            var sql = @"SELECT     CatID, RecID, CatName, StkOutBillNo, StkOutConfirmUserID, StkOutTime
FROM         StockOutPlanCat
WHERE     (RecID = @id);";
            using(var cm = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cm, "@id", DbType.Guid, recID);
                using(var dr = db.ExecuteReader(cm))
                {
                    while(dr.Read())
                    {
                        var item = new StockOutPlanCat();
                        item.CatID = dr.GetValue<Guid>("CatID");
                        // RecID is copied from the argument instead of being read, because the
                        // WHERE clause already fixes it for every row.
                        item.RecID = recID;
                        item.CatName = dr.GetValue<string>("CatName");
                        item.StkOutBillNo = dr.GetValue<string>("StkOutBillNo");
                        item.StkOutConfirmUserID = dr.GetValue<string>("StkOutConfirmUserID");
                        item.StkOutTime = dr.GetValue<DateTime>("StkOutTime");
                        list.Add(item);
                    }
                }
            }

            return list;
        }

        //获取在库,发货文件编号,配货信息
        public IList<GoodPrepareWrapper> GetForPrepareAdv(Guid catID)
        {
            var list = new List<GoodPrepareWrapper>();
            // Each detail line of the category is joined to every confirmed stock-in record with
            // the same PrdCode, and each record to its boxes, so one product line yields one row
            // per box. NULL counts as 0 for both IsOut and IsFinished, so boxes never marked and
            // lines never marked are both treated as open. Within each product the rows are sorted
            // by ConfirmTime, so earlier-confirmed stock comes first, then by position.
            var sql = @"SELECT     B.CatName, C.PrdCode, D.BoxNo, E.ConfirmTime, D.CurrentStockPos, D.Qty
FROM         StockOutPlanCat AS B INNER JOIN
                      StockOutPlanCatDetail AS C ON C.CatID = B.CatID INNER JOIN
                      StockInRec AS E ON C.PrdCode = E.PrdCode INNER JOIN
                      StockInRecBoxDetail AS D ON E.RecID = D.RecID
WHERE     (B.CatID = @catID) AND (E.ConfirmStatus = 1) AND (ISNULL(D.IsOut, 0) = 0) AND (ISNULL(C.IsFinished, 0) = 0)
ORDER BY B.CatName, C.PrdCode, E.ConfirmTime, D.CurrentStockPos;";
            using (var cm = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cm, "@catID", DbType.Guid, catID);

                using (var dr = db.ExecuteReader(cm))
                {
                    while (dr.Read())
                    {
                        var item = new GoodPrepareWrapper();
                        item.CatName = dr.GetValue<string>("CatName");
                        item.PrdCode = dr.GetValue<string>("PrdCode");
                        item.BoxNo = dr.GetValue<string>("BoxNo");
                        item.ConfirmTime = dr.GetValue<DateTime>("ConfirmTime");
                        item.CurrentStockPos = dr.GetValue<string>("CurrentStockPos");
                        item.Qty = dr.GetValue<int>("Qty");

                        list.Add(item);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 添加出库单分类
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool Add(SqlTransaction trans, IList<StockOutPlanCat> list)
        {
            // Only CatID, RecID and CatName are written. StkOutBillNo, StkOutConfirmUserID and
            // StkOutTime stay unset until UpdateStockOutInfo fills them.
            var sql = @"INSERT INTO StockOutPlanCat
                      (CatID, RecID, CatName)
VALUES     (@CatID,@RecID,@CatName);";

            using (var cm = trans.Connection.CreateCommand())
            {
                cm.CommandText = sql;
                cm.Transaction = trans;//绑定事务

                // count adds up the rows affected by each insert, and the method returns true only
                // when it equals the item count. For example, 3 items that each add 1 row give 3
                // == 3. An empty list runs nothing and gives 0 == 0, which is true. An exception
                // from any insert propagates, and the caller's transaction is left for the caller
                // to roll back.
                int count = 0;
                foreach (var item in list)
                {
                    // One command is reused for every item, so the previous item's parameters are
                    // cleared before the new ones are added.
                    cm.Parameters.Clear();

                    cm.Parameters.AddWithValue("@CatID", item.CatID);
                    cm.Parameters.AddWithValue("@RecID", item.RecID);
                    cm.Parameters.AddWithValue("@CatName", item.CatName);

                    count += cm.ExecuteNonQuery();
                }

                return count == list.Count;
            }
        }

        /// <summary>
        /// 更新出库单分类名称
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateCatName(StockOutPlanCat obj)
        {
            // Only CatName changes, keyed on CatID. Returns false when no category has that CatID.
            var sql = @"UPDATE    StockOutPlanCat
SET              CatName = @catName
WHERE     (CatID = @CatID)";
            using(var cm = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cm, "@CatID", DbType.Guid, obj.CatID);
                db.AddInParameter(cm, "@catName", DbType.String, obj.CatName);
                return db.ExecuteNonQuery(cm) > 0;
            }
        }

        /// <summary>
        /// 更新出库单分类出库信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateStockOutInfo(StockOutPlanCat obj)
        {
            // StkOutTime is set to the server time at the moment of the update and is not read
            // from obj. StkOutBillNo and StkOutConfirmUserID are overwritten from obj.
            var sql = @"UPDATE    StockOutPlanCat
SET              StkOutBillNo = @billNo, StkOutConfirmUserID = @usr, StkOutTime = GETDATE()
WHERE     (CatID = @CatID)";
            using(var cm = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cm, "@CatID", DbType.Guid, obj.CatID);
                db.AddInParameter(cm, "@billNo", DbType.String, obj.StkOutBillNo);
                db.AddInParameter(cm, "@usr", DbType.String, obj.StkOutConfirmUserID);
                return db.ExecuteNonQuery(cm) > 0;
            }
        }

        /// <summary>
        /// 删除出库单分类,级联删除明细
        /// 为了配合前台添加和编辑明细数据的变化，需要传递在同一个事务中
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="catID"></param>
        /// <returns></returns>
        public static bool Delete(SqlTransaction trans, Guid catID)
        {
            // Removes one category by CatID inside the caller's transaction. Returns false when no
            // row had that id, and the transaction is not ended here either way.
            var sql = @"DELETE FROM StockOutPlanCat WHERE CatID = @id;";
            using (var cm = trans.Connection.CreateCommand())
            {
                cm.CommandText = sql;
                cm.Transaction = trans;//绑定事务
                cm.Parameters.AddWithValue("@id", catID);
                return cm.ExecuteNonQuery() > 0;
            }
        }
    }
}

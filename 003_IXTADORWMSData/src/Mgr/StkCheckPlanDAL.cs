/*
 * Reads, inserts and deletes rows of the StkCheckPlan table. Get and Delete run on their own
 * through the inherited db object. Add is static and runs on the connection of a SqlTransaction
 * that the caller owns, so the caller must commit or roll back. Get filters on a ModifyTime range
 * and, when a bill number is given, also on BillNo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using IXTADOR.WMS.Common;

namespace IXTADOR.WMS.Data.Mgr
{
    /// <summary>
    /// 此为主表
    /// 对应明细表
    /// </summary>
    public class StkCheckPlanDAL : BaseDAL
    {
        /// <summary>
        /// BETWEEN includes both ends, so a row stamped exactly at from or at to is returned. Rows
        /// come newest ModifyTime first, and an empty list comes back when nothing matches.
        /// </summary>
        public IList<StkCheckPlan> Get(DateTime from, DateTime to, string billNo)
        {
            var list = new List<StkCheckPlan>();

            var sql = @"SELECT     RecID, BillNo, UserID, ModifyTime, StartTime, EndTime, StockCode
FROM         StkCheckPlan
WHERE     (ModifyTime BETWEEN @start AND @end){0}
ORDER BY ModifyTime DESC;";
            //提供采用单号查询
            bool isBillNoSelected = !String.IsNullOrEmpty(billNo);
            // The {0} slot receives either the fixed text " AND (BillNo = @billNo)" or nothing,
            // and the bill number itself goes in as a parameter. For a null or empty billNo the
            // filter is left out and the whole time range is listed.
            sql = String.Format(sql, isBillNoSelected ? " AND (BillNo = @billNo)" : String.Empty);

            using (var cm = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cm, "@start", DbType.DateTime, from);
                db.AddInParameter(cm, "@end", DbType.DateTime, to);
                //提供采用单号查询
                if (isBillNoSelected)
                {
                    // The same flag decides both the clause and this parameter, so the placeholder
                    // and its value always appear together.
                    db.AddInParameter(cm, "@billNo", DbType.String, billNo);
                }

                using (var dr = db.ExecuteReader(cm))
                {
                    while (dr.Read())
                    {
                        var item = new StkCheckPlan();
                        item.RecID = dr.GetValue<Guid>("RecID");
                        item.BillNo = dr.GetValue<string>("BillNo");
                        item.StockCode = dr.GetValue<string>("StockCode");
                        item.UserID = dr.GetValue<string>("UserID");
                        item.ModifyTime = dr.GetValue<DateTime>("ModifyTime");
                        item.StartTime = dr.GetValue<DateTime>("StartTime");
                        item.EndTime = dr.GetValue<DateTime>("EndTime");

                        list.Add(item);
                    }
                }
            }
            
            return list;
        }

        /// <summary>
        /// Only RecID, BillNo, UserID and StockCode come from obj. ModifyTime is taken from the
        /// server clock by GETDATE(), and StartTime and EndTime get no value from this insert.
        /// Returns true when a row was added.
        /// </summary>
        public static bool Add(SqlTransaction trans, StkCheckPlan obj)
        {
            var sql = @"INSERT INTO StkCheckPlan
                      (RecID, BillNo, UserID, ModifyTime, StockCode)
VALUES     (@RecID,@BillNo,@UserID, GETDATE(),@StockCode)";

            using (var cm = trans.Connection.CreateCommand())
            {
                cm.CommandText = sql;
                // SqlClient refuses to run a command on a connection with a pending local
                // transaction unless the command carries that transaction, so this assignment must
                // come before the execution.
                cm.Transaction = trans;//绑定事务

                cm.Parameters.AddWithValue("@RecID", obj.RecID);
                cm.Parameters.AddWithValue("@BillNo", obj.BillNo);
                cm.Parameters.AddWithValue("@UserID", obj.UserID);
                cm.Parameters.AddWithValue("@StockCode", obj.StockCode);

                return cm.ExecuteNonQuery() > 0;
            }
        }
        
        /// <summary>
        /// 删除计划,数据库会自动级联删除明细单
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(StkCheckPlan obj)
        {
            // Matches on RecID alone. Returns false when no plan has that id, and the delete
            // commits by itself because no transaction is involved.
            var sql = @"Delete From StkCheckPlan WHERE RecID = @id;";
            using(var cm = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cm, "@id", DbType.Guid, obj.RecID);
                return db.ExecuteNonQuery(cm) > 0;
            }
        }
    }
}

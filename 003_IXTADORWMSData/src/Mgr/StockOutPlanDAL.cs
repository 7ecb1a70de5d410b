/*
 * Manages StockOutPlan header rows. It lists plans by ModifyTime range, looks up a customer's
 * latest contact details, inserts, updates, deletes and switches RecStatus. Add and Update run on
 * a SqlTransaction that the caller owns, so a header can be written together with its categories
 * and details. The other methods run through db and commit on their own. Add and Update both stamp
 * ModifyTime with the server's GETDATE(), and Get filters and sorts on that column, so an edited
 * plan falls into the range of the day of its last edit.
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
    public class StockOutPlanDAL : BaseDAL
    {
        /// <summary>
        /// 按修改时间段查询出库计划
        /// 可按单号过滤
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public IList<StockOutPlan> Get(DateTime from, DateTime to, string billNo)
        {
            var list = new List<StockOutPlan>();

            // BETWEEN includes both ends, and rows come back with the latest ModifyTime first. An
            // empty list is returned when nothing matches.
            var sql = @"SELECT     RecID, BillNo, SaleOrderNo, UserID, DeliveryDate, Customer, Contact, PhoneNo, Addr, PlanRemark, ModifyTime, RecStatus
FROM         StockOutPlan
WHERE     (ModifyTime BETWEEN @start AND @end){0}
ORDER BY ModifyTime DESC;";
            //提供采用单号查询
            bool isBillNoSelected = !String.IsNullOrEmpty(billNo);
            // The {0} slot receives either the fixed BillNo clause or nothing, and the value
            // always travels as @billNo. A null or empty billNo lists the whole range.
            sql = String.Format(sql, isBillNoSelected ? " AND (BillNo = @billNo)" : String.Empty);

            using (var cm = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cm, "@start", DbType.DateTime, from);
                db.AddInParameter(cm, "@end", DbType.DateTime, to);
                //提供采用单号查询
                if (isBillNoSelected)
                {
                    db.AddInParameter(cm, "@billNo", DbType.String, billNo);
                }
                // The catch rethrows the original exception unchanged, and the using blocks still
                // dispose the reader and the command on the way out.
                try
                {
                    using (var dr = db.ExecuteReader(cm))
                    {
                        while (dr.Read())
                        {
                            var item = new StockOutPlan();
                            item.RecID = dr.GetValue<Guid>("RecID");
                            item.BillNo = dr.GetValue<string>("BillNo");
                            item.SaleOrderNo = dr.GetValue<string>("SaleOrderNo");
                            item.UserID = dr.GetValue<string>("UserID");
                            item.DeliveryDate = dr.GetValue<DateTime>("DeliveryDate");
                            item.Customer = dr.GetValue<string>("Customer");
                            item.Contact = dr.GetValue<string>("Contact");
                            item.PhoneNo = dr.GetValue<string>("PhoneNo");
                            item.Addr = dr.GetValue<string>("Addr");
                            item.PlanRemark = dr.GetValue<string>("PlanRemark");
                            item.ModifyTime = dr.GetValue<DateTime>("ModifyTime");
                            item.RecStatus = dr.GetValue<bool>("RecStatus");
                            list.Add(item);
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
        /// 依据客户查询最近的客户信息
        /// </summary>
        /// <param name="cstm"></param>
        /// <param name="isExists"></param>
        /// <returns></returns>
        public StockOutPlan GetLastByCstm(string cstm, out bool isExists)
        {
            // Only the first row is read. Because of ORDER BY ModifyTime DESC, that row is the
            // customer's most recently modified plan.
            var sql = @"SELECT     Customer, Contact, PhoneNo, Addr
FROM         StockOutPlan
WHERE     (Customer = @cstm)
ORDER BY ModifyTime DESC;";

            // obj is returned even when nothing matched. In that case isExists is false and every
            // field keeps its default value.
            var obj = new StockOutPlan();
            using(var cm = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cm, "@cstm", DbType.String, cstm);
                using (var dr = db.ExecuteReader(cm))
                {
                    // isExists is true exactly when at least one plan has this Customer value. The
                    // comparison is SQL equality, so it follows the column's collation.
                    isExists = dr.Read();
                    if (isExists)
                    {
                        obj.Customer = dr.GetValue<string>("Customer");
                        obj.Contact = dr.GetValue<string>("Contact");
                        obj.PhoneNo = dr.GetValue<string>("PhoneNo");
                        obj.Addr = dr.GetValue<string>("Addr");
                    }
                }
            }
            return obj;
        }

        public static bool Add(SqlTransaction trans, StockOutPlan obj)
        {
            var sql = @"INSERT INTO StockOutPlan
                      (RecID, BillNo, SaleOrderNo, UserID, DeliveryDate, Customer, Contact, PhoneNo, Addr, PlanRemark, ModifyTime, RecStatus)
VALUES     (@RecID,@BillNo,@SaleOrderNo,@UserID,@DeliveryDate,@Customer,@Contact,@PhoneNo,@Addr,@PlanRemark,GETDATE(),1)";

            using (var cm = trans.Connection.CreateCommand())
            {
                cm.CommandText = sql;
                cm.Transaction = trans;//绑定事务

                cm.Parameters.AddWithValue("@RecID", obj.RecID);
                cm.Parameters.AddWithValue("@BillNo", obj.BillNo);
                // SaleOrderNo, Contact, PhoneNo, Addr and PlanRemark turn a null into an empty
                // string, so those columns get '' rather than NULL. BillNo, UserID and Customer
                // are passed exactly as they are in obj.
                cm.Parameters.AddWithValue("@SaleOrderNo", String.IsNullOrEmpty(obj.SaleOrderNo) ? String.Empty : obj.SaleOrderNo);
                cm.Parameters.AddWithValue("@UserID", obj.UserID);
                cm.Parameters.AddWithValue("@DeliveryDate", obj.DeliveryDate);
                cm.Parameters.AddWithValue("@Customer", obj.Customer);
                cm.Parameters.AddWithValue("@Contact", obj.Contact ?? String.Empty);
                cm.Parameters.AddWithValue("@PhoneNo", obj.PhoneNo ?? String.Empty);
                cm.Parameters.AddWithValue("@Addr", obj.Addr ?? String.Empty);
                cm.Parameters.AddWithValue("@PlanRemark", obj.PlanRemark ?? String.Empty);
                cm.Parameters.AddWithValue("@RecStatus", obj.RecStatus);

                return cm.ExecuteNonQuery() > 0;
            }
        }
        
        /// <summary>
        /// 删除计划,数据库会自动级联删除明细单
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(StockOutPlan obj)
        {
            // Matches on RecID alone and commits by itself. Returns false when no plan has that
            // id.
            var sql = @"Delete From StockOutPlan WHERE RecID = @id;";
            using(var cm = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cm, "@id", DbType.Guid, obj.RecID);
                return db.ExecuteNonQuery(cm) > 0;
            }
        }

        /// <summary>
        /// 供修改对方单号时调用
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Update(SqlTransaction trans, StockOutPlan obj)
        {
            // BillNo stays as it was. The other descriptive columns are overwritten from obj with
            // the same empty-string substitution as Add, and ModifyTime is reset to the current
            // server time, which moves the plan to the top of Get's ordering.
            var sql = @"UPDATE    StockOutPlan
SET              SaleOrderNo = @SaleOrderNo, UserID = @UserID, DeliveryDate = @DeliveryDate, Customer = @Customer, Contact = @Contact, PhoneNo = @PhoneNo, Addr = @Addr, PlanRemark = @PlanRemark,
                       ModifyTime = GETDATE()
WHERE     (RecID = @RecID);";

            using (var cm = trans.Connection.CreateCommand())
            {
                cm.CommandText = sql;
                cm.Transaction = trans;//绑定事务

                cm.Parameters.AddWithValue("@RecID", obj.RecID);
                cm.Parameters.AddWithValue("@SaleOrderNo", String.IsNullOrEmpty(obj.SaleOrderNo) ? String.Empty : obj.SaleOrderNo);
                cm.Parameters.AddWithValue("@UserID", obj.UserID);
                cm.Parameters.AddWithValue("@DeliveryDate", obj.DeliveryDate);
                cm.Parameters.AddWithValue("@Customer", obj.Customer);
                cm.Parameters.AddWithValue("@Contact", obj.Contact ?? String.Empty);
                cm.Parameters.AddWithValue("@PhoneNo", obj.PhoneNo ?? String.Empty);
                cm.Parameters.AddWithValue("@Addr", obj.Addr ?? String.Empty);
                cm.Parameters.AddWithValue("@PlanRemark", obj.PlanRemark ?? String.Empty);
                cm.Parameters.AddWithValue("@RecStatus", obj.RecStatus);

                return cm.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// 更新出库计划的状态
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateStatus(StockOutPlan obj)
        {
            // Only RecStatus changes. ModifyTime is left alone, so a status change does not move
            // the plan in Get's time range or its order.
            var sql = @"UPDATE  StockOutPlan SET RecStatus = @status WHERE (RecID = @id);";
            using (var cm = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cm, "@id", DbType.Guid, obj.RecID);
                db.AddInParameter(cm, "@status", DbType.Boolean, obj.RecStatus);
                return db.ExecuteNonQuery(cm) > 0;
            }
        }      
    }
}

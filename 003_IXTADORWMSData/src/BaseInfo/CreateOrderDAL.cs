/*
 * Reads and writes rows of UT_CreateOrder, with related lookups in UT_SODetail and
 * UT_MaterialData. Read methods build a parameterized command through the inherited db object.
 * They copy each reader row into a CreateOrder that holds only the selected columns, and return a
 * list or a single string. Add and UpdateSO instead take a caller-owned SqlTransaction and build
 * their command on its connection, so an order insert and a UT_SODetail increment can run in one
 * transaction; neither commits nor rolls back itself. Exceptions from any query reach the caller
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.WMS.Entity.BaseInfo;
using IXTADOR.WMS.Common;
using System.Data;
using System.Data.SqlClient;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class CreateOrderDAL:BaseDAL
    {
        /// <summary>
        /// Returns every UT_CreateOrder row matching both SalesOrder and ItemNo exactly; an empty
        /// list means no match. Only the nine selected columns are filled, so properties such as
        /// RowID, ProductType or CstName stay at their defaults on the returned objects.
        /// </summary>
        public IList<CreateOrder> Get(string SalesOrder, string ItemNo)
        {
            IList<CreateOrder> list = new List<CreateOrder>();
            string sql = "select SalesOrder,ItemNo,SOQty,OrderNo,OrderQty,VerId,Stock,Werks,CstCode from UT_CreateOrder where SalesOrder=@SalesOrder and ItemNo=@ItemNo";
            try
            {
                using (System.Data.Common.DbCommand cmd = base.db.GetSqlStringCommand(sql))
                {
                    base.db.AddInParameter(cmd, "@SalesOrder", DbType.String, SalesOrder);
                    base.db.AddInParameter(cmd, "@ItemNo", DbType.String, ItemNo);
                    using (IDataReader reader = base.db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            CreateOrder order = new CreateOrder();
                            // Each column name read here must also appear in the select list
                            // above; adding a property read means extending the query too.
                            order.SalesOrder = ReaderHelper.GetValue<string>(reader, "SalesOrder");
                            order.ItemNo = ReaderHelper.GetValue<string>(reader, "ItemNo");
                            order.SOQty = ReaderHelper.GetValue<decimal>(reader, "SOQty");
                            order.OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo");
                            order.OrderQty = ReaderHelper.GetValue<decimal>(reader, "OrderQty");
                            order.VerId = ReaderHelper.GetValue<string>(reader, "VerId");
                            order.Stock = ReaderHelper.GetValue<string>(reader, "Stock");
                            order.Werks = ReaderHelper.GetValue<string>(reader, "Werks");
                            order.CstCode = ReaderHelper.GetValue<string>(reader, "CstCode");
                            list.Add(order);
                        }

                    }
                }
            }
            catch
            {
                throw;
            }
            return list;
        }

        /// <summary>
        /// Inserts one order row inside the caller's transaction and returns true when the insert
        /// affected a row. The command is created on trans.Connection and bound to trans, which
        /// SqlClient requires while that connection has a pending transaction; committing or
        /// rolling back stays with the caller.
        /// </summary>
        public bool Add(SqlTransaction trans,CreateOrder order)
        {
            string sql = @"insert into UT_CreateOrder (RowID,SOItem, SalesOrder, ItemNo, SOQty, OrderNo, ProductType, OrderQty, VerId, Stock, Werks, CstCode,CstName, ChipMinVF, ChipMaxVF, ChipMinIV, ChipMaxIV, ChipMinWLD, ChipMaxWLD, UserId, CreateTime, Salesman,CPN) 
                values (@RowID,@SOItem,@SalesOrder,@ItemNo,@SOQty,@OrderNo,@ProductType,@OrderQty,@VerId,@Stock,@Werks,@CstCode,@CstName,@ChipMinVF,@ChipMaxVF,@ChipMinIV,@ChipMaxIV,@ChipMinWLD,@ChipMaxWLD,@UserId,@CreateTime,@Salesman,@CPN)";
            try
            {
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    // A fresh Guid is generated per call, so inserting the same CreateOrder twice
                    // yields two rows with different RowID values; order.RowID is not used.
                    base.db.AddInParameter(cmd, "@RowID", DbType.Guid, Guid.NewGuid());
                    base.db.AddInParameter(cmd, "@SOItem", DbType.String,order.SOItem);
                    base.db.AddInParameter(cmd, "@SalesOrder", DbType.String, order.SalesOrder);
                    base.db.AddInParameter(cmd, "@ItemNo", DbType.String, order.ItemNo);
                    base.db.AddInParameter(cmd, "@SOQty", DbType.Decimal, order.SOQty);
                    base.db.AddInParameter(cmd, "@OrderNo", DbType.String, order.OrderNo);
                    base.db.AddInParameter(cmd, "@ProductType", DbType.String, order.ProductType);
                    base.db.AddInParameter(cmd, "@OrderQty", DbType.Decimal, order.OrderQty);
                    base.db.AddInParameter(cmd, "@VerId", DbType.String, order.VerId);
                    base.db.AddInParameter(cmd, "@Stock", DbType.String, order.Stock);
                    base.db.AddInParameter(cmd, "@Werks", DbType.String, order.Werks);
                    base.db.AddInParameter(cmd, "@CstCode", DbType.String, order.CstCode);
                    base.db.AddInParameter(cmd, "@CstName", DbType.String, order.CstName);
                    base.db.AddInParameter(cmd, "@ChipMinVF", DbType.Decimal, order.ChipMinVF);
                    base.db.AddInParameter(cmd, "@ChipMaxVF", DbType.Decimal, order.ChipMaxVF);
                    base.db.AddInParameter(cmd, "@ChipMinIV", DbType.Decimal, order.ChipMinIV);
                    base.db.AddInParameter(cmd, "@ChipMaxIV", DbType.Decimal, order.ChipMaxIV);
                    base.db.AddInParameter(cmd, "@ChipMinWLD", DbType.Decimal, order.ChipMinWLD);
                    base.db.AddInParameter(cmd, "@ChipMaxWLD", DbType.Decimal, order.ChipMaxWLD);
                    base.db.AddInParameter(cmd, "@UserId", DbType.String, order.UserId);
                    // CreateTime comes from the local clock of this process through DateTime.Now,
                    // not from the database server, and any CreateTime already on order is
                    // ignored.
                    base.db.AddInParameter(cmd, "@CreateTime", DbType.DateTime, DateTime.Now);
                    base.db.AddInParameter(cmd, "@Salesman", DbType.String, order.Salesman);
                    base.db.AddInParameter(cmd, "@CPN", DbType.String, order.CPN);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lists orders created between startTime and endTime, both ends included by SQL BETWEEN,
        /// newest first. The inner join to T_User drops orders whose UserId has no user row and
        /// supplies UserName. Each of Werks, OrderNo, SalesOrder, ProductType and Salesman on order
        /// adds an equality filter only when non-empty; order itself must not be null.
        /// </summary>
        public IList<CreateOrder> Get(DateTime startTime,DateTime endTime,CreateOrder order)
        {
            List<CreateOrder> list = new List<CreateOrder>();
            string sql = @"select a.RowID, a.SalesOrder, a.ItemNo, a.SOQty, a.OrderNo, a.ProductType, a.OrderQty, a.VerId, a.Stock, a.Werks, a.CstCode,a.CstName, a.ChipMinVF, a.ChipMaxVF, a.ChipMinIV, 
                a.ChipMaxIV, a.ChipMinWLD, a.ChipMaxWLD, b.UserName, a.CreateTime, a.Salesman from UT_CreateOrder as a 
                inner join T_User as b on a.UserId=b.UserID where a.CreateTime between @startTime and @endTime";
            // Filters are appended under the same conditions used below to add parameters, and the
            // two blocks must stay in step: a clause whose parameter is missing makes the command
            // fail. Example: with only Werks and Salesman set, the text ends "between @startTime
            // and @endTime and Werks=@Werks and Salesman=@Salesman order by a.CreateTime desc".
            if(!string.IsNullOrEmpty(order.Werks))
            {
                sql += " and Werks=@Werks";
            }
            if (!string.IsNullOrEmpty(order.OrderNo))
            {
                sql += " and OrderNo=@OrderNo";
            }
            if (!string.IsNullOrEmpty(order.SalesOrder))
            {
                sql += " and SalesOrder=@SalesOrder";
            }
            if (!string.IsNullOrEmpty(order.ProductType))
            {
                sql += " and ProductType=@ProductType";
            }
            if (!string.IsNullOrEmpty(order.Salesman))
            {
                sql += " and Salesman=@Salesman";
            }
            // The sort clause must come after all filters, since no WHERE condition may follow
            // ORDER BY.
            sql += " order by a.CreateTime desc";
            try
            {
                using (System.Data.Common.DbCommand cmd = base.db.GetSqlStringCommand(sql))
                {
                    base.db.AddInParameter(cmd, "@startTime", DbType.DateTime, startTime);
                    base.db.AddInParameter(cmd, "@endTime", DbType.DateTime, endTime);
                    if (!string.IsNullOrEmpty(order.Werks))
                    {
                        base.db.AddInParameter(cmd, "@Werks", DbType.String, order.Werks);
                    }
                    if (!string.IsNullOrEmpty(order.OrderNo))
                    {
                        base.db.AddInParameter(cmd, "@OrderNo", DbType.String, order.OrderNo);
                    }
                    if (!string.IsNullOrEmpty(order.SalesOrder))
                    {
                        base.db.AddInParameter(cmd, "@SalesOrder", DbType.String, order.SalesOrder);
                    }
                    if (!string.IsNullOrEmpty(order.ProductType))
                    {
                        base.db.AddInParameter(cmd, "@ProductType", DbType.String, order.ProductType);
                    }
                    if (!string.IsNullOrEmpty(order.Salesman))
                    {
                        base.db.AddInParameter(cmd, "@Salesman", DbType.String, order.Salesman);
                    }
                    using (IDataReader reader = base.db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            CreateOrder resultOrder = new CreateOrder();
                            resultOrder.RowID = ReaderHelper.GetValue<Guid>(reader, "RowID");
                            resultOrder.SalesOrder = ReaderHelper.GetValue<string>(reader, "SalesOrder");
                            resultOrder.ItemNo = ReaderHelper.GetValue<string>(reader, "ItemNo");
                            resultOrder.SOQty = ReaderHelper.GetValue<decimal>(reader, "SOQty");
                            resultOrder.OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo");
                            resultOrder.ProductType = ReaderHelper.GetValue<string>(reader, "ProductType");
                            resultOrder.OrderQty = ReaderHelper.GetValue<decimal>(reader, "OrderQty");
                            resultOrder.VerId = ReaderHelper.GetValue<string>(reader, "VerId");
                            resultOrder.Stock = ReaderHelper.GetValue<string>(reader, "Stock");
                            resultOrder.Werks = ReaderHelper.GetValue<string>(reader, "Werks");
                            resultOrder.CstCode = ReaderHelper.GetValue<string>(reader, "CstCode");
                            resultOrder.CstName = ReaderHelper.GetValue<string>(reader, "CstName");
                            resultOrder.ChipMinVF = ReaderHelper.GetValue<decimal>(reader, "ChipMinVF");
                            resultOrder.ChipMaxVF = ReaderHelper.GetValue<decimal>(reader, "ChipMaxVF");
                            resultOrder.ChipMinIV = ReaderHelper.GetValue<decimal>(reader, "ChipMinIV");
                            resultOrder.ChipMaxIV = ReaderHelper.GetValue<decimal>(reader, "ChipMaxIV");
                            resultOrder.ChipMinWLD = ReaderHelper.GetValue<decimal>(reader, "ChipMinWLD");
                            resultOrder.ChipMaxWLD = ReaderHelper.GetValue<decimal>(reader, "ChipMaxWLD");
                            // UserName comes from T_User through the join; UserId, CPN and SOItem
                            // are not selected, so they stay at their defaults.
                            resultOrder.UserName = ReaderHelper.GetValue<string>(reader, "UserName");
                            resultOrder.CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");
                            resultOrder.Salesman = ReaderHelper.GetValue<string>(reader, "Salesman");
                            list.Add(resultOrder);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return list;
        }

        /// <summary>
        /// Returns distinct sales order numbers for customer CstName that still have at least one
        /// UT_SODetail line with OrderQty greater than DeliveredQty, matched through SOItem. A
        /// sales order whose detail lines are all delivered in full is left out. Each result holds
        /// only SalesOrder.
        /// </summary>
        public IList<CreateOrder> Get(string CstName)
        {
            List<CreateOrder> list = new List<CreateOrder>();
            string sql = "select distinct a.SalesOrder from UT_CreateOrder as a inner join UT_SODetail as b on a.SOItem=b.SOItem where b.OrderQty>b.DeliveredQty and a.CstName=@CstName";
            try
            {
                using (System.Data.Common.DbCommand cmd = base.db.GetSqlStringCommand(sql))
                {
                    base.db.AddInParameter(cmd, "@CstName", DbType.String, CstName);
                    using (IDataReader reader = base.db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            CreateOrder resultOrder = new CreateOrder();
                            resultOrder.SalesOrder = ReaderHelper.GetValue<string>(reader, "SalesOrder");
                            list.Add(resultOrder);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return list;
        }

        /// <summary>
        /// Lists the ItemNo of every UT_CreateOrder row for SalesOrder. Duplicates are kept because
        /// the query has no distinct, and no sort order is given.
        /// </summary>
        public IList<CreateOrder> GetItem(string SalesOrder)
        {
            List<CreateOrder> list = new List<CreateOrder>();
            string sql = "select ItemNo from UT_CreateOrder  where SalesOrder=@SalesOrder";
            try
            {
                using (System.Data.Common.DbCommand cmd = base.db.GetSqlStringCommand(sql))
                {
                    base.db.AddInParameter(cmd, "@SalesOrder", DbType.String, SalesOrder);
                    using (IDataReader reader = base.db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            CreateOrder resultOrder = new CreateOrder();
                            resultOrder.ItemNo = ReaderHelper.GetValue<string>(reader, "ItemNo");
                            list.Add(resultOrder);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return list;
        }

        /// <summary>
        /// Returns a unit for MtrCode: AUSME when it is non-empty, otherwise MEINS, and the literal
        /// "NO" when no UT_MaterialData row matches. Callers must test for "NO" rather than an
        /// empty string to detect a missing material.
        /// </summary>
        public string GetUnit(string MtrCode)
        {
            string unit = "";
            // top 1 has no order by, so if several rows share MtrCode, the row picked is up to the
            // server.
            string sql = "select top 1 MEINS,AUSME from UT_MaterialData where MtrCode=@MtrCode";
            try
            {
                using (System.Data.Common.DbCommand cmd = base.db.GetSqlStringCommand(sql))
                {
                    base.db.AddInParameter(cmd, "@MtrCode", DbType.String, MtrCode);
                    using (IDataReader reader = base.db.ExecuteReader(cmd))
                    {
                        if (reader.Read())
                        {
                            unit = ReaderHelper.GetValue<string>(reader, "AUSME");
                            if (string.IsNullOrEmpty(unit))
                            {
                                // If AUSME is empty, the MEINS value is returned as read, even
                                // when it is empty too.
                                unit = ReaderHelper.GetValue<string>(reader, "MEINS");
                            }
                            return unit;
                        }
                        else
                        {
                            return unit = "NO";
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds InputQty to UT_SODetail.InputQty for every row matching SalesOrder and ItemNo,
        /// inside the caller's transaction. The addition happens in SQL, so a stored 10 called with
        /// 5 becomes 15, and a negative InputQty lowers the total. Returns false when no row
        /// matched; nothing is rolled back here, so the caller decides.
        /// </summary>
        public bool UpdateSO(SqlTransaction trans,string SalesOrder,string ItemNo,decimal InputQty)
        {
            string sql = "update UT_SODetail set InputQty=InputQty+@InputQty where SalesOrder=@SalesOrder and ItemNo=@ItemNo";
            try
            {
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    base.db.AddInParameter(cmd, "@InputQty", DbType.Decimal, InputQty);
                    base.db.AddInParameter(cmd, "@SalesOrder", DbType.String, SalesOrder);
                    base.db.AddInParameter(cmd, "@ItemNo", DbType.String, ItemNo);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the SalesOrder of the first UT_CreateOrder row with this OrderNo, or
        /// string.Empty when none exists. Without an order by, which row comes first is not defined
        /// when several rows share OrderNo.
        /// </summary>
        public string GetSalesOrder(string orderNo)
        {
            string sql = "select SalesOrder from UT_CreateOrder where OrderNo=@orderNo";
            try
            {
                using (System.Data.Common.DbCommand cmd = base.db.GetSqlStringCommand(sql))
                {
                    base.db.AddInParameter(cmd, "@orderNo", DbType.String, orderNo);
                    using (IDataReader reader = base.db.ExecuteReader(cmd))
                    {
                        if(reader.Read())
                        {
                            return ReaderHelper.GetValue<string>(reader, "SalesOrder");
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}

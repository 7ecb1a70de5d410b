/*
 * Supplies the data behind sales order detail entry: a batch insert into UT_SODetail plus lookups
 * of customers, material names, Werks values and existing SOItem values. The insert runs on a
 * transaction owned by the caller and neither commits nor rolls back, so it can be grouped with
 * other writes outside this class. Each lookup runs one read through the inherited db object and
 * returns a list, empty when nothing matches, with only the columns it reads filled in.
 */
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.BaseInfo;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Data;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class SoDetailInfoDAL:BaseDAL
    {
        /// <summary>
        /// trans must already be open on a connection. The command is created from trans.Connection
        /// so it joins the caller's transaction. If an exception occurs, the rows inserted so far
        /// stay pending in that transaction, and the caller decides whether to roll back.
        /// </summary>
        public bool Add(SqlTransaction trans, IList<SoDetail> list)
        {
            int count = 0;
            // The column list and the values list are matched by parameter name, so the order of
            // the AddInParameter calls below does not have to follow them.
            string strSql = @"insert into UT_SODetail (RowID,SOItem,SalesOrder,ItemNo,CustomerID,CustomerName,Werks,ProductType,ProductName,OrderQty,DeliveredQty,ResidualQty,Unit,PlanDate,SalesmanID,Salesman,CstCode,InputQty,ManualStatus,ReviewedStatus,CreateTime) 
                values (@RowID,@SOItem,@SalesOrder,@ItemNo,@CustomerID,@CustomerName,@Werks,@ProductType,@ProductName,@OrderQty,@DeliveredQty,@ResidualQty,@Unit,@PlanDate,@SalesmanID,@Salesman,@CstCode,@InputQty,@ManualStatus,@ReviewedStatus,@CreateTime)";
            try
            {
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = strSql;
                    cmd.Transaction = trans;
                    // All twenty-one parameters are declared once without values and refilled for
                    // each item.
                    db.AddInParameter(cmd, "@RowID", DbType.Guid);
                    db.AddInParameter(cmd, "@SOItem", DbType.String);
                    db.AddInParameter(cmd, "@SalesOrder", DbType.String);
                    db.AddInParameter(cmd, "@ItemNo", DbType.String);
                    db.AddInParameter(cmd, "@CustomerID", DbType.String);
                    db.AddInParameter(cmd, "@CustomerName", DbType.String);
                    db.AddInParameter(cmd, "@Werks", DbType.String);
                    db.AddInParameter(cmd, "@ProductType", DbType.String);
                    db.AddInParameter(cmd, "@ProductName", DbType.String);
                    db.AddInParameter(cmd, "@OrderQty", DbType.Decimal);
                    db.AddInParameter(cmd, "@DeliveredQty", DbType.Decimal);
                    db.AddInParameter(cmd, "@ResidualQty", DbType.Decimal);
                    db.AddInParameter(cmd, "@Unit", DbType.String);
                    db.AddInParameter(cmd, "@PlanDate", DbType.String);
                    db.AddInParameter(cmd, "@SalesmanID", DbType.String);
                    db.AddInParameter(cmd, "@Salesman", DbType.String);
                    db.AddInParameter(cmd, "@CreateTime", DbType.DateTime);
                    db.AddInParameter(cmd, "@CstCode", DbType.String);
                    db.AddInParameter(cmd, "@InputQty", DbType.Decimal);
                    db.AddInParameter(cmd, "@ManualStatus", DbType.Boolean);
                    db.AddInParameter(cmd, "@ReviewedStatus", DbType.Boolean);

                    foreach (SoDetail item in list)
                    {
                        // Each inserted row gets a fresh Guid; any RowID already set on the item
                        // is not used.
                        cmd.Parameters["@RowID"].Value = Guid.NewGuid();
                        cmd.Parameters["@SOItem"].Value = item.SOItem;
                        cmd.Parameters["@SalesOrder"].Value = item.SalesOrder;
                        // ItemNo is left-padded with zeros to six characters: "10" becomes
                        // "000010", while a value of six or more characters is stored unchanged. A
                        // null ItemNo throws here.
                        cmd.Parameters["@ItemNo"].Value = item.ItemNo.PadLeft(6,'0');
                        cmd.Parameters["@CustomerID"].Value = item.CustomerID;
                        cmd.Parameters["@CustomerName"].Value = item.CustomerName;
                        cmd.Parameters["@Werks"].Value = item.Werks;
                        cmd.Parameters["@ProductType"].Value = item.ProductType;
                        cmd.Parameters["@ProductName"].Value = item.ProductName;
                        cmd.Parameters["@OrderQty"].Value = item.OrderQty;
                        cmd.Parameters["@DeliveredQty"].Value = item.DeliveredQty;
                        cmd.Parameters["@ResidualQty"].Value = item.ResidualQty;
                        cmd.Parameters["@Unit"].Value = item.Unit;
                        cmd.Parameters["@PlanDate"].Value = item.PlanDate;
                        cmd.Parameters["@SalesmanID"].Value = item.SalesmanID;
                        cmd.Parameters["@Salesman"].Value = item.Salesman;
                        // CreateTime comes from the item rather than the server clock, and it is
                        // the value SoDetailDA.Get later filters and sorts on.
                        cmd.Parameters["@CreateTime"].Value = item.CreateTime;
                        cmd.Parameters["@CstCode"].Value = item.CstCode;
                        cmd.Parameters["@InputQty"].Value = item.InputQty;
                        cmd.Parameters["@ManualStatus"].Value = item.ManualStatus;
                        cmd.Parameters["@ReviewedStatus"].Value = item.ReviewedStatus;
                        count += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }
            // True when the inserted rows are at least as many as the items. An empty list gives 0
            // >= 0 and returns true.
            return count >= list.Count;
        }


        /// <summary>
        /// 从UT_CstmInfo表查询客户简称方法
        /// </summary>
        /// <returns></returns>
        public IList<KVPairEx<string,string>> GetCustomerName()
        {
            //定义一个返回值类型的集合
            IList<KVPairEx<string,string>> retList = new List<KVPairEx<string,string>>();
            //SQL语句，查客户简称
            string strSql = @"SELECT CstmID,CstmName FROM UT_CstmInfo group by CstmID,CstmName order by CstmName asc";
            // GROUP BY on both columns returns each distinct ID and name pair once, ordered by
            // name. One ID stored with two names still yields two entries.
            using (DbCommand cmd = db.GetSqlStringCommand(strSql))
            {
                try
                {
                    //执行当前读取语句
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        //创建一个新的对象对象，将操作的值放入对象中，值放到2个属性中
                        while (reader.Read())
                        {
                            KVPairEx<string, string> retParam = new KVPairEx<string, string>();
                            // CstmID fills the Key and CstmName fills the Value of each pair.
                            retParam.Key = ReaderHelper.GetValue<string>(reader, "CstmID");
                            retParam.Value = ReaderHelper.GetValue<string>(reader, "CstmName");
                            retList.Add(retParam);
                        }
                    }
                }
                catch
                {
                    //else抛出异常
                    throw;
                }
            }
            //返回集合
            return retList;
        }
        /// <summary>
        /// 从物料表中查询物料名称方法
        /// </summary>
        /// <param name="MtrCode">根据物料号查询对应的数据</param>
        /// <returns>返回的集合</returns>
        public IList<SoDetail> GetProductName(string MtrCode)
        {
            //定义一个返回值类型的集合
            IList<SoDetail> retList = new List<SoDetail>();
            //SQL语句，根据物料号查物料名称
            string strSql = @"SELECT MtrCode,MtrName FROM UT_MaterialData where MtrCode = @MtrCode";
            // The result holds one entry per matching row, with only ProductName filled in.
            try
            {
                //增加参数和打开文档
                using (DbCommand cmd = db.GetSqlStringCommand(strSql))
                {
                    //增加参数
                    db.AddInParameter(cmd, "@MtrCode", System.Data.DbType.String, MtrCode);
                    //执行当前读取语句
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        //创建一个新的对象对象，将操作的值放入对象中，值放到1个属性中
                        while (reader.Read())
                        {
                            SoDetail retParam = new SoDetail();
                            // MtrCode is matched exactly. A code with no row returns an empty
                            // list, and several rows for one code return several names in no set
                            // order.
                            retParam.ProductName = ReaderHelper.GetValue<string>(reader, "MtrName");
                            retList.Add(retParam);
                        }
                    }
                }
            }
            catch
            {
                //else抛出异常
                throw;
            }
            //返回集合
            return retList;
        }
        /// <summary>
        /// 方法名：查询工厂
        /// </summary>
        /// <returns></returns>
        public IList<SoDetail> GetWerks()
        {
            //定义一个返回值类型的集合
            IList<SoDetail> list = new List<SoDetail>();
            //SQL语句，页面显示工厂名称
            string strSql = @"select Werks from T_Werks";
            // Every row of T_Werks is returned as it is, with no ORDER BY and no removal of
            // duplicates.
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(strSql))
                {
                    //执行当前读取语句
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            //创建一个新的对象对象，将操作的值放入对象中，值放到1个属性中
                            SoDetail obj = new SoDetail();
                            // Only Werks is set on each SoDetail.
                            obj.Werks = ReaderHelper.GetValue<string>(reader, "Werks");
                            list.Add(obj);
                        }
                    }
                }
            }
            catch
            {
                //else抛出异常
                throw;
            }
            //返回集合
            return list;
        }

        /// <summary>
        /// 手工查询数据库中是否有SOItem值
        /// </summary>
        /// <param name="soitem">手动输入的字符串</param>
        /// <returns></returns>
        public IList<SoDetail> getSoitem(String soitem)
        {
            //有就返回SOItem号集合，无就返回空值
            //定义一个返回值类型的集合
            IList<SoDetail> List = new List<SoDetail>();
            //SQL语句，根据SOItem号查SOItem号
            string strSql = @"select SOItem  from UT_SODetail where SOItem = @SOItem";
            // The match on SOItem is exact, so every returned value equals the argument. The list
            // therefore carries nothing beyond its count of matching rows.
            try
            {
                //增加参数和打开文档
                using (DbCommand cmd = db.GetSqlStringCommand(strSql))
                {
                    //增加参数
                    db.AddInParameter(cmd, "@SOItem", System.Data.DbType.String, soitem);
                    //执行当前读取语句
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        //创建一个新的对象对象，将操作的值放入对象中，值放到1个属性中
                        while (reader.Read())
                        {
                            SoDetail retParam = new SoDetail();
                            retParam.SOItem = ReaderHelper.GetValue<string>(reader, "SOItem");
                            List.Add(retParam);
                        }
                    }
                }
            }
            catch
            {
                //else抛出异常
                throw;
            }
            //返回集合
            return List;
        }
    }
}

/*
 * Queries and edits sales order detail rows. Get builds a date-range query over UT_SODetail with
 * optional filters on sales order and the two status flags. It binds only the parameters whose
 * clauses it added and maps every selected column of each row into a SoDetail, newest first.
 * UpdateEntry writes one Boolean value into a table and column named by the caller, for rows
 * matching a caller-named key column. Those names are bracket-quoted through QuoteIdentifier, and
 * both values are passed as parameters.
 */
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.BaseInfo;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class SoDetailDA : BaseDAL
    {
        public IList<SoDetail> Get(DateTime startTime, DateTime endTime, int ReviewedStatus, int ManualStatus, string SalesOrder)
        {
            List<SoDetail>  myAllDatas = new List<SoDetail>();
            string strSql1 = @"select RowID,SOItem,SalesOrder,ItemNo,CustomerID,CustomerName,Werks,ProductType,ProductName,OrderQty,DeliveredQty,ResidualQty,
                Unit,PlanDate,SalesmanID,Salesman,CreateTime,CstCode,InputQty,ManualStatus,BeforeQty,ReviewedStatus from UT_SODetail 
                where CreateTime between @startTime and @endTime";
            // Null and empty SalesOrder both skip the filter; this differs from the
            // RaldalixBinCodeInfo Get, where only an empty string skips it.
            if (!string.IsNullOrEmpty(SalesOrder))
            {
                strSql1 += " and SalesOrder=@SalesOrder";
            }
            if (ReviewedStatus != 2)
            {
                strSql1 += " and ReviewedStatus=@ReviewedStatus";
            }
            if (ManualStatus != 2)
            {
                strSql1 += " and ManualStatus=@ManualStatus";
            }
            // ORDER BY is appended last so it follows every optional filter; a filter appended
            // after it would make the SQL invalid.
            strSql1 += " order by CreateTime desc";
            try
            {
                using (System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(strSql1))
                {
                    db.AddInParameter(cmd, "@startTime", System.Data.DbType.DateTime, startTime);
                    db.AddInParameter(cmd, "@endTime", System.Data.DbType.DateTime, endTime);
                    // Each of these conditions repeats the one that appended its clause, so the
                    // two must change together.
                    if (!string.IsNullOrEmpty(SalesOrder))
                    {
                        db.AddInParameter(cmd, "@SalesOrder", System.Data.DbType.String, SalesOrder);
                    }
                    if (ReviewedStatus != 2)
                    {
                        db.AddInParameter(cmd, "@ReviewedStatus", System.Data.DbType.Boolean, ReviewedStatus);
                    }
                    if (ManualStatus != 2)
                    {
                        db.AddInParameter(cmd, "@ManualStatus", System.Data.DbType.Boolean, ManualStatus);
                    }
                    using (System.Data.IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            // Each column in the select list is mapped here by name. A column
                            // added to the select without a line here is never read into the
                            // result.
                            SoDetail mySql = new SoDetail
                            {
                                RowID = ReaderHelper.GetValue<Guid>(reader, "RowID"),
                                SOItem = ReaderHelper.GetValue<string>(reader, "SOItem"),
                                SalesOrder = ReaderHelper.GetValue<string>(reader, "SalesOrder"),
                                ItemNo = ReaderHelper.GetValue<string>(reader, "ItemNo"),
                                CustomerID = ReaderHelper.GetValue<string>(reader, "CustomerID"),
                                CustomerName = ReaderHelper.GetValue<string>(reader, "CustomerName"),
                                Werks = ReaderHelper.GetValue<string>(reader, "Werks"),
                                ProductType = ReaderHelper.GetValue<string>(reader, "ProductType"),
                                ProductName = ReaderHelper.GetValue<string>(reader, "ProductName"),
                                OrderQty = ReaderHelper.GetValue<decimal>(reader, "OrderQty"),
                                DeliveredQty = ReaderHelper.GetValue<decimal>(reader, "DeliveredQty"),
                                ResidualQty = ReaderHelper.GetValue<decimal>(reader, "ResidualQty"),
                                Unit = ReaderHelper.GetValue<string>(reader, "Unit"),
                                PlanDate = ReaderHelper.GetValue<string>(reader, "PlanDate"),
                                SalesmanID = ReaderHelper.GetValue<string>(reader, "SalesmanID"),
                                Salesman = ReaderHelper.GetValue<string>(reader, "Salesman"),
                                CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime"),
                                CstCode = ReaderHelper.GetValue<string>(reader, "CstCode"),
                                InputQty = ReaderHelper.GetValue<decimal>(reader, "InputQty"),
                                ManualStatus = ReaderHelper.GetValue<bool>(reader, "ManualStatus"),
                                BeforeQty = ReaderHelper.GetValue<decimal>(reader, "BeforeQty"),
                                ReviewedStatus = ReaderHelper.GetValue<bool>(reader, "ReviewedStatus"),

                            };
                            myAllDatas.Add(mySql);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            // Returns an empty list when no row matches.
            return myAllDatas;
        }

        /// <summary>
        /// OK按钮修改复选框显隐方法
        /// </summary>
        /// <param name="fromtable">修改的表名</param>
        /// <param name="fromid">条件列名</param>
        /// <param name="fromidvlues">条件值</param>
        /// <param name="fromclum">修改的列名</param>
        /// <param name="fromvlues">修改的值</param>
        public bool UpdateEntry(string fromtable,string fromid,string fromidvlues,string fromclum, bool fromvlues)
        {
            //布尔值转换T和F
            //修改转载SQL语句
            string strSql = "UPDATE " + QuoteIdentifier(fromtable) + " SET " + QuoteIdentifier(fromclum) + " = @fromvlues WHERE " + QuoteIdentifier(fromid) + "=@fromidvlues;";
            // Only identifiers are concatenated into the SQL, and each goes through
            // QuoteIdentifier. The Boolean and the key value are sent as parameters.
            using (System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(strSql))
            {
                // The Boolean is sent as the string "True" or "False", which SQL Server converts
                // when the target column is bit.
                db.AddInParameter(cmd, "@fromvlues", System.Data.DbType.String, fromvlues.ToString());
                // A null key value becomes DBNull. Under the default ANSI_NULLS setting, an
                // equality with NULL matches no row, so the call returns false.
                db.AddInParameter(cmd, "@fromidvlues", System.Data.DbType.String, (object)fromidvlues ?? DBNull.Value);
                try
                {
                    // True when at least one row was updated; every row sharing the key value is
                    // updated.
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Splits on every dot, wraps each part in brackets and doubles any closing bracket inside
        /// a part. Example: dbo.UT_SODetail becomes [dbo].[UT_SODetail], and a]b becomes [a]]b]. A
        /// dot is therefore never part of a single name, and a null name throws from Split.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return string.Join(".", name.Split('.').Select(p => "[" + p.Replace("]", "]]") + "]"));
        }
    }
}

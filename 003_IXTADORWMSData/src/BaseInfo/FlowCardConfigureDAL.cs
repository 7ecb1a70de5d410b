/*
 * Reads and writes flow card templates and the two lists tied to each template: its product types
 * and its ordered routes, linked to the template through FctRowID. The read methods and
 * DeleteTempName run their own commands through the inherited db object. The Add, Update,
 * DeleteProType and DeleteRoute methods instead take a DbTransaction, build their command from its
 * connection and enlist it, so the caller must open the transaction, call them in the order it
 * needs, and commit or roll back. AddProType calls Get to skip product types that already exist in
 * FlowCardProTypeRec. Database errors propagate unchanged from every method.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.BaseInfo;
using IXTADOR.WMS.Entity.Basic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class FlowCardConfigureDAL : BaseDAL
    {
        /// <summary>
        /// 获取生产类别
        /// </summary>
        /// <returns></returns>
        public IList<FlowCardProTypeRec> Get()
        {
            IList<FlowCardProTypeRec> lst = new List<FlowCardProTypeRec>();
            // distinct collapses the product type rows of all templates into one entry per value,
            // so each returned item carries only ProductType and no link to a template.
            string sql = "select distinct ProductType from FlowCardProTypeRec";

            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            FlowCardProTypeRec item = new FlowCardProTypeRec();
                            item.ProductType = ReaderHelper.GetValue<string>(reader, "ProductType");
                            lst.Add(item);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return lst;
        }

        /// <summary>
        /// Lists templates, optionally narrowed by exact template name and by product type; an
        /// empty or null argument drops that filter, so calling with both empty returns every
        /// template.
        /// </summary>
        public IList<FlowCardTempRec> GetTemp(string tempName, string ProductType)
        {
            string sqlj = "";
            string sqlw = "";
            IList<FlowCardTempRec> lst = new List<FlowCardTempRec>();
            if (!string.IsNullOrEmpty(ProductType))
            {
                // The join is added only when filtering by product type, because an inner join
                // would otherwise leave out templates that have no product type rows.
                sqlj += " inner join FlowCardProTypeRec as b on a.RowID=b.FctRowID";
                sqlw += " and b.ProductType=@ProductType";
            }

            // where 1=1 lets each optional condition be appended with a leading and whichever
            // filters are present; with both filters the text ends in where 1=1 and
            // b.ProductType=@ProductType and a.TempName=@TempName.
            string sql = string.Format("select a.RowID,a.TempName,a.UserName,a.CreateTime from FlowCardTempRec as a {0} where 1=1 {1}", sqlj, sqlw);
            bool flag = !string.IsNullOrEmpty(tempName);
            if (flag)
            {
                sql += " and a.TempName=@TempName";
            }

            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    // Parameters are added under the same conditions that put their placeholders
                    // into the SQL, so these checks must stay in step with the ones above.
                    if (flag)
                    {
                        db.AddInParameter(cmd, "@TempName", DbType.String, tempName);
                    }
                    if (!string.IsNullOrEmpty(ProductType))
                    {
                        db.AddInParameter(cmd, "@ProductType", DbType.String, ProductType);
                    }
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            FlowCardTempRec item = new FlowCardTempRec();
                            item.RowID = ReaderHelper.GetValue<Guid>(reader, "RowID");
                            item.TempName = ReaderHelper.GetValue<string>(reader, "TempName");
                            item.UserName = ReaderHelper.GetValue<string>(reader, "UserName");
                            item.CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");
                            lst.Add(item);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return lst;
        }

        /// <summary>
        /// Returns the product types of one template sorted by ProductType; each item is filled
        /// with ProductType, UserName and CreateTime.
        /// </summary>
        public IList<FlowCardProTypeRec> GetProType(Guid FctRowID)
        {
            IList<FlowCardProTypeRec> lst = new List<FlowCardProTypeRec>();
            string sql = "select RowID, FctRowID, ProductType, UserName, CreateTime from FlowCardProTypeRec where FctRowID=@FctRowID order by ProductType";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@FctRowID", DbType.Guid, FctRowID);
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            FlowCardProTypeRec item = new FlowCardProTypeRec();
                            item.ProductType = ReaderHelper.GetValue<string>(reader, "ProductType");
                            item.UserName = ReaderHelper.GetValue<string>(reader, "UserName");
                            item.CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");
                            lst.Add(item);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return lst;
        }

        /// <summary>
        /// Returns one template's routes in SerNo order; because AddRoute numbers SerNo from 1 in
        /// list order, they come back in the order they were saved.
        /// </summary>
        public IList<FlowCardRouteRec> GetRoute(Guid FctRowID)
        {
            IList<FlowCardRouteRec> lst = new List<FlowCardRouteRec>();
            string sql = "select RowID, FctRowID, SerNo, Route, UserName, CreateTime from FlowCardRouteRec where FctRowID=@FctRowID order by SerNo";

            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@FctRowID", DbType.Guid, FctRowID);
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            FlowCardRouteRec item = new FlowCardRouteRec();
                            item.Route = ReaderHelper.GetValue<string>(reader, "Route");
                            item.SerNo = ReaderHelper.GetValue<int>(reader, "SerNo");
                            item.UserName = ReaderHelper.GetValue<string>(reader, "UserName");
                            item.CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");
                            lst.Add(item);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return lst;
        }




        #region 首页Add
        /// <summary>
        /// Inserts the template header inside the caller's transaction, using the RowID the caller
        /// supplies. GetTemp joins product types on RowID = FctRowID, so this same RowID is the one
        /// AddProType and AddRoute must receive. Returns true when the insert wrote a row.
        /// </summary>
        public bool AddTempName(DbTransaction trans, FlowCardTempRec filter)
        {
            string sql = "insert into FlowCardTempRec (RowID, TempName, UserName, CreateTime) values (@RowID,@TempName,@UserName,@CreateTime)";
            try
            {
                // The command is created from the transaction's connection and given the
                // transaction, so it runs in the caller's unit of work; nothing here commits, and
                // a later rollback undoes the insert.
                using (DbCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    db.AddInParameter(cmd, "@RowID", DbType.Guid, filter.RowID);
                    db.AddInParameter(cmd, "@TempName", DbType.String, filter.TempName);
                    db.AddInParameter(cmd, "@UserName", DbType.String, filter.UserName);
                    db.AddInParameter(cmd, "@CreateTime", DbType.DateTime, filter.CreateTime);

                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Attaches new product types to template FctRowID, giving each row a fresh RowID, the
        /// given UserName and the current local time.
        /// </summary>
        public bool AddProType(DbTransaction trans, IList<FlowCardProTypeRec> lst, Guid FctRowID, string UserName)
        {
            // Get runs through db rather than trans and returns the types of every template, so an
            // input type already used by any template is skipped, not just one on this template.
            // Example: existing {A} and input {"A ", "B", " B"} leave one group, B, and one
            // insert.
            IList<FlowCardProTypeRec> lst1 = Get();
            // Drops an input whose trimmed ProductType equals an existing type, then groups by the
            // trimmed value so duplicates insert once. A null ProductType in the input throws here.
            var lst2 = lst.Where(a => lst1.All(t => a.ProductType.Trim() != t.ProductType)).GroupBy(b => b.ProductType.Trim()).ToList();
            string sql = "insert into FlowCardProTypeRec (RowID, FctRowID, ProductType, UserName, CreateTime) values (@RowID, @FctRowID, @ProductType, @UserName, @CreateTime)";
            int resultRowsNum = 0;
            try
            {
                // One command is prepared with value-less parameters and reused; each group
                // overwrites all five values before executing.
                using (DbCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    db.AddInParameter(cmd, "@RowID", DbType.Guid);
                    db.AddInParameter(cmd, "@FctRowID", DbType.Guid);
                    db.AddInParameter(cmd, "@ProductType", DbType.String);
                    db.AddInParameter(cmd, "@UserName", DbType.String);
                    db.AddInParameter(cmd, "@CreateTime", DbType.DateTime);
                    foreach (var item in lst2)
                    {
                        cmd.Parameters["@RowID"].Value = Guid.NewGuid();
                        cmd.Parameters["@FctRowID"].Value = FctRowID;
                        // item.Key already holds the trimmed type from the GroupBy, so the stored
                        // value has no surrounding spaces.
                        cmd.Parameters["@ProductType"].Value = item.Key.Trim();
                        cmd.Parameters["@UserName"].Value = UserName;
                        cmd.Parameters["@CreateTime"].Value = DateTime.Now;
                        resultRowsNum += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }
            // Compares inserted rows to the filtered and merged count; an empty list returns true.
            return resultRowsNum >= lst2.Count;
        }

        /// <summary>
        /// Inserts routes for a template in list order inside the caller's transaction. Unlike
        /// AddProType it removes no duplicates, and each item's own SerNo is not used.
        /// </summary>
        public bool AddRoute(DbTransaction trans, IList<FlowCardRouteRec> lst, Guid FctRowID, string UserName)
        {
            string sql = "insert into FlowCardRouteRec (RowID, FctRowID, SerNo, Route, UserName, CreateTime) values (@RowID,@FctRowID,@SerNo,@Route,@UserName,@CreateTime)";
            int resultRowsNum = 0;
            try
            {
                using (DbCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    db.AddInParameter(cmd, "@RowID", DbType.Guid);
                    db.AddInParameter(cmd, "@FctRowID", DbType.Guid);
                    db.AddInParameter(cmd, "@SerNo", DbType.Int32);
                    db.AddInParameter(cmd, "@Route", DbType.String);
                    db.AddInParameter(cmd, "@UserName", DbType.String);
                    db.AddInParameter(cmd, "@CreateTime", DbType.DateTime);
                    // SerNo is the 1-based position in lst; for three routes the rows get 1, 2 and
                    // 3, which is the order GetRoute returns them in.
                    int i = 0;
                    foreach (var item in lst)
                    {
                        i++;
                        cmd.Parameters["@RowID"].Value = Guid.NewGuid();
                        cmd.Parameters["@FctRowID"].Value = FctRowID;
                        cmd.Parameters["@SerNo"].Value = i;
                        cmd.Parameters["@Route"].Value = item.Route;
                        cmd.Parameters["@UserName"].Value = UserName;
                        cmd.Parameters["@CreateTime"].Value = DateTime.Now;
                        resultRowsNum += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }
            // An empty list inserts nothing and returns true, since 0 >= 0.
            return resultRowsNum >= lst.Count;
        }

        #endregion

        #region 首页Edit
        /// <summary>
        /// Renames a template and overwrites its UserName and CreateTime, matching on filter.RowID.
        /// The new name comes from the TempName argument rather than filter.TempName; the result is
        /// false when no row has that RowID.
        /// </summary>
        public bool UpdateTempName(DbTransaction trans, FlowCardTempRec filter, string TempName)
        {
            string sql = "update FlowCardTempRec set TempName=@TempName,UserName=@UserName,CreateTime=@CreateTime where RowID=@RowID";
            try
            {
                using (DbCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    db.AddInParameter(cmd, "@RowID", DbType.Guid, filter.RowID);
                    db.AddInParameter(cmd, "@TempName", DbType.String, TempName);
                    db.AddInParameter(cmd, "@UserName", DbType.String, filter.UserName);
                    db.AddInParameter(cmd, "@CreateTime", DbType.DateTime, filter.CreateTime);

                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion 

        #region 首页Delete
        /// <summary>
        /// Deletes only the template row, outside any transaction; product type and route rows
        /// pointing at its RowID are not touched by this statement.
        /// </summary>
        public bool DeleteTempName(FlowCardTempRec obj)
        {
            string sql = "delete from FlowCardTempRec where RowID=@RowID";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@RowID", DbType.Guid, obj.RowID);

                    return db.ExecuteNonQuery(cmd) > 0;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Removes the given product types from one template, matching each item's ProductType
        /// exactly as supplied. One statement can remove several rows, hence the &gt;= comparison;
        /// a type that matches nothing adds zero and can make the result false.
        /// </summary>
        public bool DeleteProType(DbTransaction trans, IList<FlowCardProTypeRec> lst, Guid FctRowID)
        {
            string sql = "delete from FlowCardProTypeRec where FctRowID=@FctRowID and ProductType=@ProductType";
            int resultRowsNum = 0;
            try
            {
                using (DbCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    db.AddInParameter(cmd, "@FctRowID", DbType.Guid);
                    db.AddInParameter(cmd, "@ProductType", DbType.String);
                    foreach (var item in lst)
                    {
                        cmd.Parameters["@FctRowID"].Value = FctRowID;
                        cmd.Parameters["@ProductType"].Value = item.ProductType;
                        resultRowsNum += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }
            return resultRowsNum >= lst.Count;
        }

        /// <summary>
        /// Removes a route row only when template, SerNo and Route all match. Returns true when at
        /// least as many rows were deleted as items were given.
        /// </summary>
        public bool DeleteRoute(DbTransaction trans, IList<FlowCardRouteRec> lst, Guid FctRowID)
        {
            string sql = "delete from FlowCardRouteRec where FctRowID=@FctRowID and SerNo=@SerNo and Route=@Route";
            int resultRowsNum = 0;
            try
            {
                using (DbCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    db.AddInParameter(cmd, "@FctRowID", DbType.Guid);
                    db.AddInParameter(cmd, "@SerNo", DbType.String);
                    db.AddInParameter(cmd, "@Route", DbType.String);
                    foreach (var item in lst)
                    {
                        cmd.Parameters["@FctRowID"].Value = FctRowID;
                        cmd.Parameters["@SerNo"].Value = item.SerNo;
                        cmd.Parameters["@Route"].Value = item.Route;
                        resultRowsNum += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }
            return resultRowsNum >= lst.Count;
        }
        /// <summary>
        /// Clears every route of the template in one statement within the caller's transaction.
        /// Returns false when the template had no routes, though nothing failed.
        /// </summary>
        public bool DeleteRoute(DbTransaction trans, Guid FctRowID)
        {
            string sql = "delete from FlowCardRouteRec where FctRowID=@FctRowID";

            try
            {
                using (DbCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    db.AddInParameter(cmd, "@FctRowID", DbType.Guid, FctRowID);

                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch
            {
                throw;
            }
        }


        #endregion  
    }
}

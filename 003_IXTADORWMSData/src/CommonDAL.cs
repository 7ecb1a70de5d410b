/*
 * Shared database helpers: a backup command, factories for opened SqlConnections, thin transaction
 * wrappers, and queries that list the distinct non-null values of one column. The static helpers
 * use the connection string read once from the DBCONN configuration entry. BackupDB instead goes
 * through the Enterprise Library database inherited from BaseDAL. Each list query builds its SQL
 * text from the given column, table and filter names, passes only the filter values as parameters,
 * and disposes its own connection before returning.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using IXTADOR.WMS.Entity;

namespace IXTADOR.WMS.Data
{
    public class CommonDAL : BaseDAL
    {
        /// <summary>
        /// Read when the class is first used; a missing DBCONN entry makes that first use fail.
        /// </summary>
        private static string connStr = ConfigurationManager.ConnectionStrings["DBCONN"].ConnectionString;

        public void BackupDB()
        {
            using (IDbConnection conn = this.db.CreateConnection())
            {
                // The database name comes from the connection string, so it is known before Open.
                string database = conn.Database;
                string strSql = "backup database {0} to disk='D:\\DMS_BMTC.DB.{1}.BAK' with NOINIT";
                // The timestamp to the second gives each run a new file name; WITH NOINIT appends
                // rather than overwrites if the file already exists.
                strSql = string.Format(strSql, database, DateTime.Now.ToString("yyyyMMddHHmmss"));
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = strSql;
                    try
                    {
                        conn.Open();
                        cmd.ExecuteNonQuery();
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// 获取连接
        /// </summary>
        public static SqlConnection GetConnection()
        {
            // Returned already open; the caller owns the connection and must dispose it.
            SqlConnection conn = new SqlConnection(connStr);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 获取连接
        /// </summary>
        /// <param name="connectionStr">连接串</param>
        public static SqlConnection GetConnection(string connectionStr)
        {
            SqlConnection conn = new SqlConnection(connectionStr);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 获取事务
        /// </summary>
        public static SqlTransaction GetTranscation(SqlConnection conn)
        {
            // The caller commits or rolls back this transaction exactly once, on the connection it
            // passed in.
            return conn.BeginTransaction();
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public static void CommitTransaction(SqlTransaction trans)
        {
            trans.Commit();
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public static void RollbackTransaction(SqlTransaction trans)
        {
            trans.Rollback();
        }

        /// <summary>
        /// 获取表字段的所有值的集合（剔除重复的值；剔除为null的值）
        /// </summary>
        /// <param name="fieldName">字段名称</param>
        /// <param name="tableName">表名</param>
        public static IList<T> GetFieldDataList<T>(string fieldName, string tableName, string filter, T filterValue)
        {
            IList<T> result = new List<T>();

            // GROUP BY on the single selected column returns each distinct value once, in no
            // specified order.
            string filterClause = "SELECT {0} FROM {1} WHERE {0} IS NOT NULL{2} GROUP BY {0}";

            // A null filter value, or one equal to default(T) such as 0 or Guid.Empty, turns the
            // filter off, so those values cannot be filtered on; an empty string still filters
            // because default(string) is null.
            bool useFilterValue = filterValue != null 
                && !filterValue.Equals(default(T));

            // fieldName, tableName and filter go into the SQL text as written, and only the value
            // is a parameter. With filter empty the column itself is compared, so Type, MD.MtrType
            // and value A give SELECT Type FROM MD.MtrType WHERE Type IS NOT NULL AND (Type =
            // @fVal) GROUP BY Type.
            filterClause = string.Format(filterClause,
                fieldName,
                tableName,
                useFilterValue ? (" AND (" + (string.IsNullOrEmpty(filter) ? fieldName : filter) + " = @fVal)") : string.Empty
                );

            using (SqlConnection conn = GetConnection())
            {
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = filterClause;
                    if (useFilterValue)
                    {
                        cmd.Parameters.AddWithValue("@fVal", filterValue);
                    }

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            T value = ReaderHelper.GetValue<T>(reader, 0);
                            result.Add(value);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 获取表字段的所有值的集合（剔除重复的值；剔除为null的值）
        /// </summary>
        /// <param name="fieldName">字段名称</param>
        /// <param name="tableName">表名</param>
        public static IList<T> GetFieldDataList<T, FT>(string fieldName, string tableName, string filter, FT filterValue)
        {
            // Runs the same query as the single-type overload, but the filter value has its own
            // type FT, separate from the returned type T.
            IList<T> result = new List<T>();

            string filterClause = "SELECT {0} FROM {1} WHERE {0} IS NOT NULL{2} GROUP BY {0}";

            // Here default(FT) turns the filter off, so a Guid.Empty or 0 key returns the
            // unfiltered list.
            bool useFilterValue = filterValue != null && !filterValue.Equals(default(FT));

            filterClause = string.Format(filterClause,
                fieldName,
                tableName,
                useFilterValue ? (" AND (" + (string.IsNullOrEmpty(filter) ? fieldName : filter) + " = @fVal)") : string.Empty
                );

            using (SqlConnection conn = GetConnection())
            {
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = filterClause;
                    if (useFilterValue)
                    {
                        cmd.Parameters.AddWithValue("@fVal", filterValue);
                    }

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            T value = ReaderHelper.GetValue<T>(reader, 0);
                            result.Add(value);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 获取表字段的所有值的集合（剔除重复的值；剔除为null的值）
        /// </summary>
        public static IList<T> GetFieldDataList<T, FT>(
            string fieldName
            , string tableName
            , IList<KVPairEx<string, FT>> filters)
        {
            // Each filter adds an AND term in list order, numbered from zero; filters A=1 and B=2
            // give WHERE col IS NOT NULL AND (A=@F0) AND (B=@F1) GROUP BY col.
            IList<T> result = new List<T>();
            string sql = "SELECT {0} FROM {1} WHERE {0} IS NOT NULL{2} GROUP BY {0}";

            string filterClause = string.Empty;
            // A null or empty list adds no filter and lists every value.
            if (filters != null)
            {
                int i = 0;
                foreach (var filter in filters)
                {
                    filterClause += string.Format(" AND ({0}=@F{1})", filter.Key, i);
                    i++;
                }
            }
            sql = string.Format(sql, fieldName, tableName, filterClause);
            using (SqlConnection conn = GetConnection())
            {
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    if (filters != null)
                    {
                        // This second pass must visit the filters in the same order as the first,
                        // so each @F index receives its own value.
                        int i = 0;
                        foreach (var filter in filters)
                        {
                            cmd.Parameters.AddWithValue("@F" + i.ToString(), filter.Value);
                            i++;
                        }
                    }
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            T value = ReaderHelper.GetValue<T>(reader, 0);
                            result.Add(value);
                        }
                    }
                }
            }

            return result;
        }
    }
}

/*
 * Returns the database server's current clock by running GetDate() in a single query, so callers
 * get database time rather than the local machine's.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data.SqlClient;

namespace IXTADOR.WMS.Data
{
    /// <summary>
    /// 服务器时间
    /// </summary>
    public class ServerTimeDAL
    {
        public DBHelper DB = new DBHelper();
        /// <summary>
        /// 获取服务器当前时间
        /// </summary>
        public DateTime GetDBServerTime()
        {
            DateTime dateTime;
            // Stays the default DateTime, year 1 at midnight, if the reader returns no row.
            dateTime = new DateTime();
            string cmdText = "Select GetDate();";

            using (SqlCommand cmd = DB.GetSqlStringCommond(cmdText))
            {
                try
                {
                    using (SqlDataReader reader = DB.ExecuteReader(cmd))
                    {
                        if (reader.Read())
                        {
                            // The cast expects a non-null datetime in the first column, which
                            // GetDate() supplies.
                            dateTime = (DateTime)reader[0];
                        }
                    }
                    return dateTime;
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}

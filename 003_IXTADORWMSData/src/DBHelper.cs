/*
 * Builds SQL Server connections and text commands from the DBCONN connection string in the
 * application config. GetSqlStringCommond gives each command its own connection, which is not
 * opened yet. ExecuteReader opens that connection and ties its closing to the reader, so the
 * caller must close or dispose the reader to free the connection.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace IXTADOR.WMS.Data
{
    /// <summary>
    /// 数据库访问帮助类（DBCONN）
    /// </summary>
    public class DBHelper
    {
        private readonly string connectionString;

        public DBHelper()
        {
            // If DBCONN is missing from the config, the indexer returns null and this line throws
            // NullReferenceException.
            connectionString = ConfigurationManager.ConnectionStrings["DBCONN"].ConnectionString;
        }

        /// <summary>
        /// 创建连接（未打开）
        /// </summary>
        public static SqlConnection CreateConnection()
        {
            return new SqlConnection(ConfigurationManager.ConnectionStrings["DBCONN"].ConnectionString);
        }

        public static SqlConnection CreateConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }

        /// <summary>
        /// SQL 语句命令，连接未打开
        /// </summary>
        public SqlCommand GetSqlStringCommond(string sql)
        {
            SqlCommand cmd = new SqlConnection(connectionString).CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = sql;
            return cmd;
        }

        /// <summary>
        /// 打开连接并执行，读取器关闭时关闭连接
        /// </summary>
        public SqlDataReader ExecuteReader(SqlCommand cmd)
        {
            cmd.Connection.Open();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
    }
}

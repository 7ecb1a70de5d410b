/*
 * Holds one open SqlConnection and a transaction begun on it at construction. Callers run their
 * commands through DbConnection, with DbTrans set as each command's transaction. They then call
 * Commit or RollBack, which also close the connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace IXTADOR.WMS.Data
{
    /// <summary>  
    /// 事务处理  
    /// </summary>  
    /// <example>  
    /// Trans tran = new Trans();  
    /// tran.Commit();  
    /// //tran.RollBack();  
    /// </example>  
    public class Trans : IDisposable
    {
        private SqlConnection conn;
        private SqlTransaction dbTrans;

        /// <summary>  
        /// 获取数据库连接  
        /// </summary>  
        public SqlConnection DbConnection
        {
            get { return conn; }
        }

        /// <summary>  
        /// 获取事务  
        /// </summary>  
        public SqlTransaction DbTrans
        {
            get { return dbTrans; }
        }

        public Trans()
        {
            conn = DBHelper.CreateConnection();
            conn.Open();
            dbTrans = conn.BeginTransaction();
        }

        public Trans(string connectionString)
        {
            conn = DBHelper.CreateConnection(connectionString);
            conn.Open();
            dbTrans = conn.BeginTransaction();
        }

        /// <summary>  
        /// 提交事务  
        /// </summary>  
        public void Commit()
        {
            // After Commit or RollBack the transaction is finished, so calling either again
            // throws.
            dbTrans.Commit();
            Colse();
        }

        public void RollBack()
        {
            dbTrans.Rollback();
            Colse();
        }

        public void Dispose()
        {
            Colse();
        }

        /// <summary>
        /// Closes only an open connection, so Commit followed by Dispose closes it once; closing
        /// without Commit makes SqlClient roll back the pending transaction.
        /// </summary>
        public void Colse()
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }
    }
}

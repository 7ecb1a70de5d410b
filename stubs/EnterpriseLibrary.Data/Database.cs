// Stand-in for Enterprise Library Data (Microsoft.Practices.EnterpriseLibrary.Data), which no
// package registry serves: only the members this project calls, doing the real work through
// System.Data.SqlClient on the configured default database.
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// A database reached through one ADO.NET provider; each call opens its own connection.
    /// </summary>
    public abstract class Database
    {
        protected Database(string connectionString, DbProviderFactory factory)
        {
            ConnectionString = connectionString;
            DbProviderFactory = factory;
        }

        public string ConnectionString { get; }

        public DbProviderFactory DbProviderFactory { get; }

        public virtual DbConnection CreateConnection()
        {
            DbConnection connection = DbProviderFactory.CreateConnection();
            connection.ConnectionString = ConnectionString;
            return connection;
        }

        public virtual DbCommand GetSqlStringCommand(string query)
        {
            DbCommand command = DbProviderFactory.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            return command;
        }

        public virtual void AddInParameter(DbCommand command, string name, DbType dbType)
        {
            AddInParameter(command, name, dbType, null);
        }

        public virtual void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = BuildParameterName(name);
            parameter.DbType = dbType;
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public virtual string BuildParameterName(string name)
        {
            return name;
        }

        public virtual IDataReader ExecuteReader(DbCommand command)
        {
            DbConnection connection = CreateConnection();
            try
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Close();
                throw;
            }
        }

        public virtual int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteNonQuery();
            }
        }

        public virtual object ExecuteScalar(DbCommand command)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteScalar();
            }
        }
    }
}

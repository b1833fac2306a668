// Stands in for Enterprise Library Data's Database: runs commands on MariaDB through MySqlConnector.
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// A database reached through one connection string. Each Execute call opens its own
    /// connection and closes it before returning.
    /// </summary>
    public abstract class Database
    {
        private readonly string _connectionString;
        private readonly DbProviderFactory _dbProviderFactory;

        /// <summary>
        /// Creates a database for a connection string and the factory that makes its objects.
        /// </summary>
        protected Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            _connectionString = connectionString;
            _dbProviderFactory = dbProviderFactory;
        }

        /// <summary>
        /// The connection string the database connects with.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
        }

        /// <summary>
        /// The factory that makes connections, commands, parameters and adapters.
        /// </summary>
        public DbProviderFactory DbProviderFactory
        {
            get { return _dbProviderFactory; }
        }

        #region Commands

        /// <summary>
        /// Creates a new, closed connection to the database.
        /// </summary>
        public DbConnection CreateConnection()
        {
            DbConnection connection = _dbProviderFactory.CreateConnection();
            connection.ConnectionString = _connectionString;
            return connection;
        }

        /// <summary>
        /// Creates a command for an SQL statement.
        /// </summary>
        public DbCommand GetSqlStringCommand(string query)
        {
            return CreateCommand(CommandType.Text, query);
        }

        /// <summary>
        /// Creates a command that calls a stored procedure; its parameters are bound by name.
        /// </summary>
        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return CreateCommand(CommandType.StoredProcedure, storedProcedureName);
        }

        /// <summary>
        /// Adds an input parameter. A name without "@" gets one; null is sent as DBNull.
        /// </summary>
        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name.StartsWith("@") ? name : "@" + name;
            parameter.DbType = dbType;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        private DbCommand CreateCommand(CommandType commandType, string commandText)
        {
            DbCommand command = _dbProviderFactory.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            return command;
        }

        #endregion

        #region Execute

        /// <summary>
        /// Runs a command and returns the number of rows affected.
        /// </summary>
        public int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs a statement or procedure and returns the number of rows affected.
        /// </summary>
        public int ExecuteNonQuery(CommandType commandType, string commandText)
        {
            using (DbCommand command = CreateCommand(commandType, commandText))
            {
                return ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Runs a command and returns the first column of its first row.
        /// </summary>
        public object ExecuteScalar(DbCommand command)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs a statement or procedure and returns the first column of its first row.
        /// </summary>
        public object ExecuteScalar(CommandType commandType, string commandText)
        {
            using (DbCommand command = CreateCommand(commandType, commandText))
            {
                return ExecuteScalar(command);
            }
        }

        /// <summary>
        /// Runs a command and returns its result sets as the tables Table, Table1, ...
        /// </summary>
        public DataSet ExecuteDataSet(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection())
            using (DbDataAdapter adapter = _dbProviderFactory.CreateDataAdapter())
            {
                command.Connection = connection;
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);
            }
            return dataSet;
        }

        /// <summary>
        /// Runs a statement or procedure and returns its result sets.
        /// </summary>
        public DataSet ExecuteDataSet(CommandType commandType, string commandText)
        {
            using (DbCommand command = CreateCommand(commandType, commandText))
            {
                return ExecuteDataSet(command);
            }
        }

        #endregion
    }
}

using System;
using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace GLDataLayer
{
    /// <summary>
    /// Runs the data layer's stored procedures and parameterised statements on the default
    /// database of the dataConfiguration section. Every method opens and closes its own
    /// connection; errors are left to the caller.
    /// </summary>
    public static class SqlHelper
    {
        #region Variables

        private static Database _db;

        /// <summary>
        /// The default database, created on first use.
        /// </summary>
        private static Database Db
        {
            get
            {
                if (_db == null)
                {
                    _db = DatabaseFactory.CreateDatabase();
                }
                return _db;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Creates a command that calls the named stored procedure. Add its parameters by name with
        /// AddInParameter.
        /// </summary>
        public static DbCommand GetStoredProcCommand(string spName)
        {
            return Db.GetStoredProcCommand(spName);
        }

        /// <summary>
        /// Creates a command for an SQL statement whose values are named parameters (@0, @1, ...
        /// or @NAME), added with AddInParameter.
        /// </summary>
        public static DbCommand GetSqlStringCommand(string sql)
        {
            return Db.GetSqlStringCommand(sql);
        }

        /// <summary>
        /// Creates a command for an SQL statement whose values are @0, @1, ... in the order given.
        /// </summary>
        public static DbCommand GetSqlStringCommand(string sql, params object[] values)
        {
            DbCommand dbCmd = GetSqlStringCommand(sql);
            for (int i = 0; i < values.Length; i++)
            {
                AddInParameter(dbCmd, "@" + i, values[i]);
            }
            return dbCmd;
        }

        /// <summary>
        /// Adds an input parameter. A name without "@" gets one, so "VT_CODE" and "@VT_CODE" are
        /// the same parameter; null is sent as DBNull.
        /// </summary>
        public static void AddInParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name.StartsWith("@") ? name : "@" + name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        #endregion

        #region Execute

        /// <summary>
        /// Runs a stored procedure with its values given by position: the first value goes to the
        /// procedure's first parameter, and so on. The names are read from information_schema.
        /// </summary>
        public static DataSet ExecuteDataset(string spName, params object[] values)
        {
            DbCommand command = GetStoredProcCommand(spName);
            if (values != null && values.Length > 0)
            {
                DbCommand namesCommand = GetSqlStringCommand(
                    "SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @0 AND PARAMETER_MODE IS NOT NULL ORDER BY ORDINAL_POSITION");
                AddInParameter(namesCommand, "0", spName);
                DataTable names = ExecuteDataset(namesCommand).Tables[0];
                if (names.Rows.Count != values.Length)
                {
                    throw new ArgumentException(spName + " takes " + names.Rows.Count + " parameter(s), " + values.Length + " given.");
                }
                for (int i = 0; i < values.Length; i++)
                {
                    AddInParameter(command, names.Rows[i][0].ToString(), values[i]);
                }
            }
            return ExecuteDataset(command);
        }

        /// <summary>
        /// Runs a command and returns every result set it selects, as Table, Table1, ...
        /// </summary>
        public static DataSet ExecuteDataset(DbCommand command)
        {
            return Db.ExecuteDataSet(command);
        }

        /// <summary>
        /// Runs a command that changes data and returns the number of rows affected.
        /// </summary>
        public static int ExecuteNonQuery(DbCommand command)
        {
            return Db.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Runs a command and returns the first column of its first row, or null when there is
        /// no row.
        /// </summary>
        public static object ExecuteScalar(DbCommand command)
        {
            return Db.ExecuteScalar(command);
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Builds the parameterised INSERT and UPDATE statements of a schema-class row: one column per
    /// property of the row object, named as the property, its value sent as a parameter.
    /// </summary>
    public static class SchemaSql
    {
        /// <summary>
        /// Inserts the row into the table named like its class; properties left null are not
        /// written, so the column keeps its default. Returns the rows affected.
        /// </summary>
        public static int Insert(object row)
        {
            try
            {
                List<string> columns = new List<string>();
                List<object> values = new List<object>();
                foreach (PropertyInfo property in row.GetType().GetProperties())
                {
                    object value = property.GetValue(row, null);
                    if (value == null) continue;
                    columns.Add(property.Name);
                    values.Add(value);
                }
                string[] names = new string[columns.Count];
                for (int i = 0; i < names.Length; i++) names[i] = "@" + i;
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("INSERT INTO " + row.GetType().Name + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", names) + ")");
                for (int i = 0; i < values.Count; i++) SqlHelper.AddInParameter(dbCmd, names[i], values[i]);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates the row of the table named like its class found by the key columns; the
        /// other properties that are not null, and not named in skip, are written. Returns the
        /// rows matched.
        /// </summary>
        public static int Update(object row, string[] keys, params string[] skip)
        {
            try
            {
                List<string> sets = new List<string>();
                List<string> where = new List<string>();
                List<object> values = new List<object>();
                foreach (PropertyInfo property in row.GetType().GetProperties())
                {
                    object value = property.GetValue(row, null);
                    bool isKey = Array.IndexOf(keys, property.Name) >= 0;
                    if (!isKey && (value == null || Array.IndexOf(skip, property.Name) >= 0)) continue;
                    (isKey ? where : sets).Add(property.Name + " = @" + values.Count);
                    values.Add(value);
                }
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("UPDATE " + row.GetType().Name + " SET " + string.Join(", ", sets) + " WHERE " + string.Join(" AND ", where));
                for (int i = 0; i < values.Count; i++) SqlHelper.AddInParameter(dbCmd, "@" + i, values[i]);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs a statement with its values given by position as @0, @1, ... and returns its
        /// result set.
        /// </summary>
        public static System.Data.DataSet Select(string sql, params object[] values)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(sql);
                for (int i = 0; i < values.Length; i++) SqlHelper.AddInParameter(dbCmd, "@" + i, values[i]);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs a statement that changes data, its values given by position as @0, @1, ..., and
        /// returns the rows affected.
        /// </summary>
        public static int Execute(string sql, params object[] values)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(sql);
                for (int i = 0; i < values.Length; i++) SqlHelper.AddInParameter(dbCmd, "@" + i, values[i]);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

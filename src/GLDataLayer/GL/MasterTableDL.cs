using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Shared statements of the setup tables (analysis codes, departments, designations, cities,
    /// parties, bank accounts, currencies and rate types). Values always go as parameters @0..@n;
    /// table and column names come from the schema classes. Each method rethrows what it catches.
    /// </summary>
    public static class MasterTableDL
    {
        #region Execute

        /// <summary>
        /// Runs a query whose values are @0..@n, in the order given.
        /// </summary>
        public static DataSet Select(string sql, params object[] values)
        {
            try
            {
                return SqlHelper.ExecuteDataset(SqlHelper.GetSqlStringCommand(sql, values));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs a statement whose values are @0..@n and returns the rows affected.
        /// </summary>
        public static int Execute(string sql, params object[] values)
        {
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand(sql, values));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs a query whose values are @0..@n and returns its first value as a number.
        /// </summary>
        public static int Count(string sql, params object[] values)
        {
            try
            {
                object result = SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand(sql, values));
                return result == null || result == DBNull.Value ? 0 : Convert.ToInt32(result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of a list: "SELECT columns FROM/WHERE ... ORDER BY ... LIMIT size OFFSET".
        /// The rows of all pages are counted into total.
        /// </summary>
        public static DataSet Page(string columns, string fromWhere, string orderBy, int pageIndex, int pageSize, out int total, params object[] values)
        {
            try
            {
                total = Count("SELECT COUNT(*) " + fromWhere, values);
                if (pageSize <= 0)
                {
                    pageSize = 10;
                }
                List<object> pageValues = new List<object>(values);
                pageValues.Add(pageSize);
                pageValues.Add(Math.Max(pageIndex, 0) * pageSize);
                string sql = "SELECT " + columns + " " + fromWhere + " ORDER BY " + orderBy +
                    " LIMIT @" + values.Length + " OFFSET @" + (values.Length + 1);
                return Select(sql, pageValues.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Rows

        /// <summary>
        /// Inserts a schema object into its table: one column per property that holds a value.
        /// </summary>
        public static int Insert(string table, object row)
        {
            try
            {
                List<string> names = new List<string>();
                List<object> values = new List<object>();
                foreach (PropertyInfo property in row.GetType().GetProperties())
                {
                    object value = property.GetValue(row, null);
                    if (value != null)
                    {
                        names.Add(property.Name);
                        values.Add(value);
                    }
                }
                StringBuilder marks = new StringBuilder();
                for (int i = 0; i < names.Count; i++)
                {
                    marks.Append(i == 0 ? "@" : ", @").Append(i);
                }
                return Execute("INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (" + marks + ")", values.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates the row of a schema object found by its key columns; the other properties that
        /// hold a value are written.
        /// </summary>
        public static int Update(string table, object row, params string[] keys)
        {
            try
            {
                List<string> sets = new List<string>();
                List<string> wheres = new List<string>();
                List<object> values = new List<object>();
                foreach (PropertyInfo property in row.GetType().GetProperties())
                {
                    object value = property.GetValue(row, null);
                    if (value != null && Array.IndexOf(keys, property.Name) < 0)
                    {
                        sets.Add(property.Name + " = @" + values.Count);
                        values.Add(value);
                    }
                }
                foreach (string key in keys)
                {
                    wheres.Add(key + " = @" + values.Count);
                    values.Add(row.GetType().GetProperty(key).GetValue(row, null));
                }
                return Execute("UPDATE " + table + " SET " + string.Join(", ", sets) + " WHERE " + string.Join(" AND ", wheres), values.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        /// <summary>
        /// A filter value as a LIKE pattern: empty matches everything.
        /// </summary>
        public static string Like(string filter)
        {
            return "%" + (filter ?? "").Trim() + "%";
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer.iSherpDataSql
{
    /// <summary>
    /// Entity context of the ISHERPEntities database: each table is read into its schema class,
    /// so the queries of the screens run over the rows with LINQ.
    /// </summary>
    public class ISHERPEntities : IDisposable
    {
        #region Tables
        public IQueryable<GL_VCHRMASTER> GL_VCHRMASTER
        {
            get { return Table<GL_VCHRMASTER>("GL_VCHRMASTER"); }
        }

        public IQueryable<GL_VCHRTYPE> GL_VCHRTYPE
        {
            get { return Table<GL_VCHRTYPE>("GL_VCHRTYPE"); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads every row of a table into objects of its schema class, column by property name.
        /// </summary>
        private static IQueryable<T> Table<T>(string tableName) where T : new()
        {
            DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM " + tableName);
            DataTable table = SqlHelper.ExecuteDataset(dbCmd).Tables[0];
            List<T> rows = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (DataColumn col in table.Columns)
                {
                    PropertyInfo prop = typeof(T).GetProperty(col.ColumnName);
                    if (prop == null || row[col] == DBNull.Value) continue;
                    Type type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    prop.SetValue(item, Convert.ChangeType(row[col], type), null);
                }
                rows.Add(item);
            }
            return rows.AsQueryable();
        }

        public void Dispose()
        {
        }
        #endregion
    }
}

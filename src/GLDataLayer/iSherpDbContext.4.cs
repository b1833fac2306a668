using System;
using System.Data;
using System.Reflection;

namespace GLDataLayer
{
    public static partial class iSherpDbContext
    {
        /// <summary>
        /// An empty table with the columns of the named table's schema class
        /// (iSherp_Core.Schema_Classes), or null when the table has no schema class. The row the
        /// context keeps for that table, if any, starts again empty.
        /// </summary>
        public static iSherpTable GetSchemaObject(string tableName)
        {
            Type type = typeof(iSherpDbContext).Assembly.GetType("iSherp_Core.Schema_Classes." + tableName);
            if (type == null)
            {
                return null;
            }
            PropertyInfo row = typeof(iSherpDbContext).GetProperty(tableName, BindingFlags.Public | BindingFlags.Static);
            if (row != null && row.CanWrite)
            {
                row.SetValue(null, Activator.CreateInstance(row.PropertyType), null);
            }
            iSherpTable table = new iSherpTable(tableName);
            foreach (PropertyInfo property in type.GetProperties())
            {
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }
            return table;
        }
    }
}

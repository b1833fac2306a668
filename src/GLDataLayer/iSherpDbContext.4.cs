using System;

namespace GLDataLayer
{
    public static partial class iSherpDbContext
    {
        /// <summary>
        /// A new, empty schema object of the named table (iSherp_Core.Schema_Classes), or null
        /// when the table has no schema class.
        /// </summary>
        public static object GetSchemaObject(string tableName)
        {
            Type type = typeof(iSherpDbContext).Assembly.GetType("iSherp_Core.Schema_Classes." + tableName);
            return type == null ? null : Activator.CreateInstance(type);
        }
    }
}

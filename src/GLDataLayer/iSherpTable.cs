using System;
using System.Data;

namespace GLDataLayer
{
    /// <summary>
    /// The empty table of a schema class that iSherpDbContext.GetSchemaObject gives: one column
    /// per property of the class.
    /// </summary>
    [Serializable]
    public class iSherpTable : DataTable
    {
        public iSherpTable()
        {
        }

        public iSherpTable(string tableName) : base(tableName)
        {
        }
    }
}

using System;
using iSherp_Core.Schema_Classes;
using GLDataLayer.iSherpDataSql;

namespace GLDataLayer
{
    /// <summary>
    /// Access to the database context and to the schema objects the voucher screens fill in.
    /// </summary>
    public static class iSherpDbContext
    {
        /// <summary>
        /// A new context over the ISHERPEntities database; the caller disposes it.
        /// </summary>
        public static ISHERPEntities GetiSHerpDBContext()
        {
            return new ISHERPEntities();
        }

        /// <summary>
        /// A new, empty schema object of the named table (iSherp_Core.Schema_Classes), or null
        /// when the table has no schema class.
        /// </summary>
        public static object GetSchemaObject(string tableName)
        {
            Type type = typeof(iSherpDbContext).Assembly.GetType("iSherp_Core.Schema_Classes." + tableName);
            return type == null ? null : Activator.CreateInstance(type);
        }

        private static GL_COSTCNTR _costCenter;

        /// <summary>
        /// The cost-centre row the cost-centre detail screen fills in before saving it.
        /// </summary>
        public static GL_COSTCNTR GL_COSTCNTR
        {
            get { return _costCenter ?? (_costCenter = new GL_COSTCNTR()); }
            set { _costCenter = value; }
        }
    }
}

using System;
using GLDataLayer.iSherpDataSql;

namespace GLDataLayer
{
    /// <summary>
    /// Access to the database context and to the schema objects the voucher screens fill in.
    /// </summary>
    public static partial class iSherpDbContext
    {
        /// <summary>
        /// A new context over the ISHERPEntities database; the caller disposes it.
        /// </summary>
        public static ISHERPEntities GetiSHerpDBContext()
        {
            return new ISHERPEntities();
        }
    }
}

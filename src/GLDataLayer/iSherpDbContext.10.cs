using System;

namespace GLDataLayer
{
    public static partial class iSherpDbContext
    {
        private static iSherpDataSql.GL_SUPP_WHT _supplierWht;

        /// <summary>
        /// The party's withholding tax of a year the cheque payment fills in before inserting it.
        /// </summary>
        public static iSherpDataSql.GL_SUPP_WHT GL_SUPP_WHT
        {
            get { return _supplierWht ?? (_supplierWht = new iSherpDataSql.GL_SUPP_WHT()); }
            set { _supplierWht = value; }
        }
    }
}

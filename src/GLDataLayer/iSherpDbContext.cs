using System;
using System.Data;
using System.Reflection;
using iSherp_Core.Schema_Classes;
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

        private static GL_COSTCNTR _costCenter;

        /// <summary>
        /// The cost-centre row the cost-centre detail screen fills in before saving it.
        /// </summary>
        public static GL_COSTCNTR GL_COSTCNTR
        {
            get { return _costCenter ?? (_costCenter = new GL_COSTCNTR()); }
            set { _costCenter = value; }
        }

        private static GL_VCHRMASTER _voucherMaster;
        private static GL_VCHRDETAIL _voucherDetail;
        private static GL_DFLTACCVCHR _defaultVoucher;
        private static GL_VCHRREFDOC _voucherDocument;

        /// <summary>
        /// The voucher header the voucher screens fill in before saving it.
        /// </summary>
        public static GL_VCHRMASTER GL_VCHRMASTER
        {
            get { return _voucherMaster ?? (_voucherMaster = new GL_VCHRMASTER()); }
            set { _voucherMaster = value; }
        }

        /// <summary>
        /// The voucher line the voucher screens fill in before saving it.
        /// </summary>
        public static GL_VCHRDETAIL GL_VCHRDETAIL
        {
            get { return _voucherDetail ?? (_voucherDetail = new GL_VCHRDETAIL()); }
            set { _voucherDetail = value; }
        }

        /// <summary>
        /// The default voucher line the voucher entry screen keeps for a voucher type.
        /// </summary>
        public static GL_DFLTACCVCHR GL_DFLTACCVCHR
        {
            get { return _defaultVoucher ?? (_defaultVoucher = new GL_DFLTACCVCHR()); }
            set { _defaultVoucher = value; }
        }

        /// <summary>
        /// The document attached to a voucher.
        /// </summary>
        public static GL_VCHRREFDOC GL_VCHRREFDOC
        {
            get { return _voucherDocument ?? (_voucherDocument = new GL_VCHRREFDOC()); }
            set { _voucherDocument = value; }
        }

        private static iSherpDataSql.GL_SUPP_WHT _supplierWht;

        /// <summary>
        /// The party's withholding tax of a year the cheque payment fills in before inserting it.
        /// </summary>
        public static iSherpDataSql.GL_SUPP_WHT GL_SUPP_WHT
        {
            get { return _supplierWht ?? (_supplierWht = new iSherpDataSql.GL_SUPP_WHT()); }
            set { _supplierWht = value; }
        }

        #region Envelopes

        /// <summary>
        /// Sets the envelope up for the named table: its master is the table's empty schema
        /// object (see GetSchemaObject) until a row is put in its place.
        /// </summary>
        public static void SetSchemaObject(iSherp_Core.IEnvelope entity, string tableName)
        {
            entity.SetMaster(GetSchemaObject(tableName));
        }

        #endregion
    

        private static AP_DRCRNOTE_MST _supplierNote;
        private static AP_DRCRNOTE_DTL _supplierNoteLine;

        /// <summary>
        /// The supplier debit or credit voucher the voucher screens fill in before saving it.
        /// </summary>
        public static AP_DRCRNOTE_MST AP_DRCRNOTE_MST
        {
            get { return _supplierNote ?? (_supplierNote = new AP_DRCRNOTE_MST()); }
            set { _supplierNote = value; }
        }

        /// <summary>
        /// A line of the supplier debit or credit voucher.
        /// </summary>
        public static AP_DRCRNOTE_DTL AP_DRCRNOTE_DTL
        {
            get { return _supplierNoteLine ?? (_supplierNoteLine = new AP_DRCRNOTE_DTL()); }
            set { _supplierNoteLine = value; }
        }
    }
}

/*
 * Holds one AP_SUPPLIER_TYPE row as plain settable properties. The last two properties carry the
 * SUP_ prefix while the others carry SP_, so a search by one prefix finds only part of the row.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_SUPPLIER_TYPE: a property per column.
    /// </summary>
    [Serializable]
    public class AP_SUPPLIER_TYPE
    {
        public string SP_ACTIVE { get; set; }
        public string SP_CREATEDBY { get; set; }
        public DateTime? SP_CREATEDWHEN { get; set; }
        public string SP_MODIFIEDBY { get; set; }
        public DateTime? SP_MODIFIEDWHEN { get; set; }
        public string SP_TYPEDESC { get; set; }
        public string SP_TYPE_CODE { get; set; }
        public string SUP_CO_CODE { get; set; }
        public string SUP_SITE_CODE { get; set; }
    }
}

/*
 * Holds one AP_CUSTOMER_TYPE row as string properties plus two DateTime? timestamps, all null
 * until set. CP_ACTIVE is text rather than a bool, and the class checks neither its value nor its
 * pairing with CP_CO_CODE and CP_SITE_CODE.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_CUSTOMER_TYPE: a property per column.
    /// </summary>
    [Serializable]
    public class AP_CUSTOMER_TYPE
    {
        public string CP_ACTIVE { get; set; }
        public string CP_CREATEDBY { get; set; }
        public DateTime? CP_CREATEDWHEN { get; set; }
        public string CP_MODIFIEDBY { get; set; }
        public DateTime? CP_MODIFIEDWHEN { get; set; }
        public string CP_TYPEDESC { get; set; }
        public string CP_TYPE_CODE { get; set; }
        public string CP_CO_CODE { get; set; }
        public string CP_SITE_CODE { get; set; }
    }
}

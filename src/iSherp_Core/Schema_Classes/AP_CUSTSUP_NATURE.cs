/*
 * Holds one AP_CUSTSUP_NATURE row as plain properties, each null until set. It has CSN_CREATEDBY,
 * CSN_CREATEDWHEN and CSN_MODIFIEDWHEN but no modified-by property, so only the creating user can
 * be recorded here.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_CUSTSUP_NATURE: a property per column.
    /// </summary>
    [Serializable]
    public class AP_CUSTSUP_NATURE
    {
        public string CSN_ACTIVE { get; set; }
        public string CSN_CODE { get; set; }
        public string CSN_CO_CODE { get; set; }
        public string CSN_CREATEDBY { get; set; }
        public DateTime? CSN_CREATEDWHEN { get; set; }
        public string CSN_DESC { get; set; }
        public DateTime? CSN_MODIFIEDWHEN { get; set; }
        public string CSN_SITE_CODE { get; set; }
    }
}

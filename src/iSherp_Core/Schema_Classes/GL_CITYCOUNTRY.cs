/*
 * Keeps GL_CITYCOUNTRY column values in public auto-properties with no validation, so every string
 * may be null, empty or any text, and each instance can be serialized whole.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CITYCOUNTRY: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CITYCOUNTRY
    {
        /// <summary>
        /// Held as string rather than bool, so callers compare its text themselves.
        /// </summary>
        public string CC_ACTIVE { get; set; }
        public string CC_CITY { get; set; }
        public string CC_CITY_ARB { get; set; }
        public string CC_CODE { get; set; }
        public string CC_COUNTRY { get; set; }
        public string CC_COUNTRY_ARB { get; set; }
        public string CC_CO_CODE { get; set; }
        public string CC_CREATEDBY { get; set; }
        public DateTime? CC_CREATEDWHEN { get; set; }
        public string CC_MODIFIEDBY { get; set; }
        public DateTime? CC_MODIFIEDWHEN { get; set; }
        public string CC_PROVINCE { get; set; }
        public string CC_SITE_CODE { get; set; }
        public string CC_TRANSFERTAG { get; set; }
    }
}

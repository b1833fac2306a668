/*
 * Keeps GL_SECMASTER column values as settable properties, all strings but the two DateTime?
 * timestamps; the class has no behaviour and can be serialized whole.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_SECMASTER: a property per column.
    /// </summary>
    [Serializable]
    public class GL_SECMASTER
    {
        public string SM_CO_CODE { get; set; }
        public string SM_CREATEDBY { get; set; }
        public DateTime? SM_CREATEDWHEN { get; set; }
        public string SM_MODIFIEDBY { get; set; }
        public DateTime? SM_MODIFIEDWHEN { get; set; }
        public string SM_RPTTITLE { get; set; }
        /// <summary>
        /// Any string, null or empty, is accepted.
        /// </summary>
        public string SM_SECCOA_CODE { get; set; }
        public string SM_SITE_CODE { get; set; }
        public string SM_TITLE { get; set; }
    }
}

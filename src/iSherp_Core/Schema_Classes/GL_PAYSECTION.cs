/*
 * Keeps GL_PAYSECTION column values in settable auto-properties: strings apart from two DateTime?
 * timestamps, with no behaviour beyond storage and serialization.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_PAYSECTION: a property per column.
    /// </summary>
    [Serializable]
    public class GL_PAYSECTION
    {
        public string PSC_ACTIVE { get; set; }
        /// <summary>
        /// Both this and PSC_ACTIVE are strings, not bool, so any text or null is accepted.
        /// </summary>
        public string PSC_ADDTAX { get; set; }
        public string PSC_CODE { get; set; }
        public string PSC_CO_CODE { get; set; }
        public string PSC_CREATEDBY { get; set; }
        public DateTime? PSC_CREATEDWHEN { get; set; }
        public string PSC_DESCRIPTION { get; set; }
        public string PSC_MODIFIEDBY { get; set; }
        public DateTime? PSC_MODIFIEDWHEN { get; set; }
        public string PSC_NAME { get; set; }
        public string PSC_PAY_NATURE { get; set; }
        public string PSC_PAY_SECTION { get; set; }
        public string PSC_SITE_CODE { get; set; }
    }
}

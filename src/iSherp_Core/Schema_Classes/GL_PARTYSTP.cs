/*
 * Holds GL_PARTYSTP column values in public auto-properties: all strings except the two DateTime?
 * timestamps, with no check of format or length, so outside code does all filling and reading.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_PARTYSTP: a property per column.
    /// </summary>
    [Serializable]
    public class GL_PARTYSTP
    {
        /// <summary>
        /// Text, not bool, so callers compare its value as a string.
        /// </summary>
        public string PS_ACTIVE { get; set; }
        public string PS_ADDRESS1 { get; set; }
        public string PS_ADDRESS2 { get; set; }
        public string PS_ADDRESS3 { get; set; }
        public string PS_CITY { get; set; }
        public string PS_CNIC { get; set; }
        public string PS_CO_CODE { get; set; }
        public string PS_CREATEDBY { get; set; }
        public DateTime? PS_CREATEDWHEN { get; set; }
        public string PS_MODIFIEDBY { get; set; }
        public DateTime? PS_MODIFIEDWHEN { get; set; }
        public string PS_PARTY_CODE { get; set; }
        public string PS_PARTY_DESC { get; set; }
        public string PS_PARTY_DESC_ARB { get; set; }
        public string PS_PHONE1 { get; set; }
        public string PS_PHONE2 { get; set; }
        public string PS_SITE_CODE { get; set; }
    }
}

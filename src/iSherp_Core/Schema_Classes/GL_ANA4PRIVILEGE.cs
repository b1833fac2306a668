/*
 * Holds one GL_ANA4PRIVILEGE row as plain settable properties, shaped like the other
 * GL_ANA*PRIVILEGE classes. Its range bounds are strings, so a range comparison is on text, where
 * "10" precedes "9".
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_ANA4PRIVILEGE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_ANA4PRIVILEGE
    {
        public string AN4P_AN_CODE_FR { get; set; }
        public string AN4P_AN_CODE_TO { get; set; }
        public string AN4P_CO_CODE { get; set; }
        public string AN4P_CREATEDBY { get; set; }
        public DateTime? AN4P_CREATEDWHEN { get; set; }
        public string AN4P_CREATION { get; set; }
        public string AN4P_DATAENTRY { get; set; }
        public string AN4P_MODIFIEDBY { get; set; }
        /// <summary>
        /// Spelled MODIFIEDWHN, not MODIFIEDWHEN as elsewhere.
        /// </summary>
        public DateTime? AN4P_MODIFIEDWHN { get; set; }
        public string AN4P_REPORT { get; set; }
        public string AN4P_UG_CODE { get; set; }
        public string AN4P_WORKINGSITE { get; set; }
    }
}

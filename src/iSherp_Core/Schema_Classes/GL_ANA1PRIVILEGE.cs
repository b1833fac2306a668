/*
 * Holds one GL_ANA1PRIVILEGE row as plain settable properties. AN1P_AN_CODE_FR and AN1P_AN_CODE_TO
 * are strings, so a range test between them compares text, and in an ordinal comparison "10" sorts
 * before "9".
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_ANA1PRIVILEGE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_ANA1PRIVILEGE
    {
        public string AN1P_AN_CODE_FR { get; set; }
        public string AN1P_AN_CODE_TO { get; set; }
        public string AN1P_CO_CODE { get; set; }
        public string AN1P_CREATEDBY { get; set; }
        public DateTime? AN1P_CREATEDWHEN { get; set; }
        public string AN1P_CREATION { get; set; }
        public string AN1P_DATAENTRY { get; set; }
        public string AN1P_MODIFIEDBY { get; set; }
        /// <summary>
        /// Spelled MODIFIEDWHN, not MODIFIEDWHEN as in most classes here.
        /// </summary>
        public DateTime? AN1P_MODIFIEDWHN { get; set; }
        public string AN1P_REPORT { get; set; }
        public string AN1P_UG_CODE { get; set; }
        public string AN1P_WORKINGSITE { get; set; }
    }
}

/*
 * Holds one GL_ANA3PRIVILEGE row as plain settable properties with no logic. AN3P_AN_CODE_FR and
 * AN3P_AN_CODE_TO are strings, so a range check between them is textual and "10" comes before "9".
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_ANA3PRIVILEGE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_ANA3PRIVILEGE
    {
        public string AN3P_AN_CODE_FR { get; set; }
        public string AN3P_AN_CODE_TO { get; set; }
        public string AN3P_CO_CODE { get; set; }
        public string AN3P_CREATEDBY { get; set; }
        public DateTime? AN3P_CREATEDWHEN { get; set; }
        public string AN3P_CREATION { get; set; }
        public string AN3P_DATAENTRY { get; set; }
        public string AN3P_MODIFIEDBY { get; set; }
        /// <summary>
        /// Spelled MODIFIEDWHN, not MODIFIEDWHEN, so code matching column names by the usual
        /// spelling misses it.
        /// </summary>
        public DateTime? AN3P_MODIFIEDWHN { get; set; }
        public string AN3P_REPORT { get; set; }
        public string AN3P_UG_CODE { get; set; }
        public string AN3P_WORKINGSITE { get; set; }
    }
}

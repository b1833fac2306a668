/*
 * Holds one GL_ANA5PRIVILEGE row as plain settable properties with no logic. AN5P_AN_CODE_FR and
 * AN5P_AN_CODE_TO are strings, so comparing a code against them is textual, and "10" sorts before
 * "9".
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_ANA5PRIVILEGE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_ANA5PRIVILEGE
    {
        public string AN5P_AN_CODE_FR { get; set; }
        public string AN5P_AN_CODE_TO { get; set; }
        public string AN5P_CO_CODE { get; set; }
        public string AN5P_CREATEDBY { get; set; }
        public DateTime? AN5P_CREATEDWHEN { get; set; }
        public string AN5P_CREATION { get; set; }
        public string AN5P_DATAENTRY { get; set; }
        public string AN5P_MODIFIEDBY { get; set; }
        /// <summary>
        /// Spelled MODIFIEDWHN, where most classes here use MODIFIEDWHEN.
        /// </summary>
        public DateTime? AN5P_MODIFIEDWHN { get; set; }
        public string AN5P_REPORT { get; set; }
        public string AN5P_UG_CODE { get; set; }
        public string AN5P_WORKINGSITE { get; set; }
    }
}

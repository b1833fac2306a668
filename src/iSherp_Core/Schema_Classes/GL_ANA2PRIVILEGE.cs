/*
 * Holds one GL_ANA2PRIVILEGE row as plain settable properties with the same shape as
 * GL_ANA1PRIVILEGE. The FR and TO bounds are strings, so ranges compare as text, and "10" sorts
 * before "9".
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_ANA2PRIVILEGE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_ANA2PRIVILEGE
    {
        public string AN2P_AN_CODE_FR { get; set; }
        public string AN2P_AN_CODE_TO { get; set; }
        public string AN2P_CO_CODE { get; set; }
        public string AN2P_CREATEDBY { get; set; }
        public DateTime? AN2P_CREATEDWHEN { get; set; }
        public string AN2P_CREATION { get; set; }
        public string AN2P_DATAENTRY { get; set; }
        public string AN2P_MODIFIEDBY { get; set; }
        /// <summary>
        /// Spelled MODIFIEDWHN, unlike the MODIFIEDWHEN used by most other classes.
        /// </summary>
        public DateTime? AN2P_MODIFIEDWHN { get; set; }
        public string AN2P_REPORT { get; set; }
        public string AN2P_UG_CODE { get; set; }
        public string AN2P_WORKINGSITE { get; set; }
    }
}

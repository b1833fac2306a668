/*
 * Stores GL_COAPRIVILEGE column values as settable properties with no logic of its own.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_COAPRIVILEGE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_COAPRIVILEGE
    {
        /// <summary>
        /// CP_ACC_CODE_FR and CP_ACC_CODE_TO are independent strings and nothing here orders them;
        /// under ordinal comparison "10" sorts before "9".
        /// </summary>
        public string CP_ACC_CODE_FR { get; set; }
        public string CP_ACC_CODE_TO { get; set; }
        public string CP_CO_CODE { get; set; }
        public string CP_CREATEDBY { get; set; }
        public DateTime? CP_CREATEDWHEN { get; set; }
        public string CP_CREATION { get; set; }
        public string CP_DATAENTRY { get; set; }
        public string CP_MODIFIEDBY { get; set; }
        public DateTime? CP_MODIFIEDWHEN { get; set; }
        public string CP_REPORT { get; set; }
        public string CP_UG_CODE { get; set; }
        public string CP_WORKINGSITE { get; set; }
    }
}

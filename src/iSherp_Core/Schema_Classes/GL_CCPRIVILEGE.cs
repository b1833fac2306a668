/*
 * Holds one GL_CCPRIVILEGE row as plain settable properties, shaped like the GL_ANA*PRIVILEGE
 * classes but with CCP_CC_CODE_FR and CCP_CC_CODE_TO as bounds and with CCP_MODIFIEDWHEN spelled
 * in full. The bounds are strings, so they compare as text.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CCPRIVILEGE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CCPRIVILEGE
    {
        public string CCP_CC_CODE_FR { get; set; }
        public string CCP_CC_CODE_TO { get; set; }
        public string CCP_CO_CODE { get; set; }
        public string CCP_CREATEDBY { get; set; }
        public DateTime? CCP_CREATEDWHEN { get; set; }
        public string CCP_CREATION { get; set; }
        public string CCP_DATAENTRY { get; set; }
        public string CCP_MODIFIEDBY { get; set; }
        public DateTime? CCP_MODIFIEDWHEN { get; set; }
        public string CCP_REPORT { get; set; }
        public string CCP_UG_CODE { get; set; }
        public string CCP_WORKINGSITE { get; set; }
    }
}

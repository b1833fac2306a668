/*
 * Holds one AP_DRCRNOTE_TYPE row as plain properties, each null until set. DCN_GL_AC is a string,
 * AP_DRCRNOTE_DTL carries its own DND_DCN_GL_ACC_CODE, and nothing here keeps the two in step.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_DRCRNOTE_TYPE: a property per column.
    /// </summary>
    [Serializable]
    public class AP_DRCRNOTE_TYPE
    {
        public string DCN_CODE { get; set; }
        public string DCN_CO_CODE { get; set; }
        public string DCN_CREATEDBY { get; set; }
        public DateTime? DCN_CREATEDWHEN { get; set; }
        public string DCN_DESC { get; set; }
        public string DCN_GL_AC { get; set; }
        public DateTime? DCN_MODIFIEDWHEN { get; set; }
        public string DCN_SITE_CODE { get; set; }
    }
}

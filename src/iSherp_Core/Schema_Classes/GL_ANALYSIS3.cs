/*
 * Holds one GL_ANALYSIS3 row as plain settable properties with no logic. It has the same shape as
 * GL_ANALYSIS1 and GL_ANALYSIS4, differing only in the prefix and in its AN3_CRM_COSTHD column.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_ANALYSIS3: a property per column.
    /// </summary>
    [Serializable]
    public class GL_ANALYSIS3
    {
        public string AN3_ACTIVE_TAG { get; set; }
        public string AN3_CODE { get; set; }
        public string AN3_CO_CODE { get; set; }
        public string AN3_CREATEDBY { get; set; }
        public DateTime? AN3_CREATEDWHEN { get; set; }
        public string AN3_CRM_COSTHD { get; set; }
        public string AN3_DESC { get; set; }
        public string AN3_MODIFIEDBY { get; set; }
        public DateTime? AN3_MODIFIEDWHEN { get; set; }
        public string AN3_SITE_CODE { get; set; }
        public string AN3_TRANSFERTAG { get; set; }
    }
}

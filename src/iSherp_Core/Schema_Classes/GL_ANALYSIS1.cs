/*
 * Holds one GL_ANALYSIS1 row as plain settable properties with no logic. Every column is a string
 * except the two nullable audit times, so each property starts as null until set. [Serializable]
 * includes all of them in the serialized form.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_ANALYSIS1: a property per column.
    /// </summary>
    [Serializable]
    public class GL_ANALYSIS1
    {
        public string AN1_ACTIVE_TAG { get; set; }
        public string AN1_CODE { get; set; }
        public string AN1_CO_CODE { get; set; }
        public string AN1_CREATEDBY { get; set; }
        public DateTime? AN1_CREATEDWHEN { get; set; }
        public string AN1_CRM_DONORCODE { get; set; }
        public string AN1_DESC { get; set; }
        public string AN1_MODIFIEDBY { get; set; }
        public DateTime? AN1_MODIFIEDWHEN { get; set; }
        public string AN1_SITE_CODE { get; set; }
        public string AN1_TRANSFERTAG { get; set; }
    }
}

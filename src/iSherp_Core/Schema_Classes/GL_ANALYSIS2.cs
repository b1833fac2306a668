/*
 * Holds one GL_ANALYSIS2 row as plain settable properties. Besides the audit times, it has
 * AN2_START_DATE and AN2_END_DATE as nullable DateTime values, and nothing here checks that either
 * is set or that the start comes before the end.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_ANALYSIS2: a property per column.
    /// </summary>
    [Serializable]
    public class GL_ANALYSIS2
    {
        public string AN2_ACTIVE_TAG { get; set; }
        public string AN2_CODE { get; set; }
        public string AN2_CO_CODE { get; set; }
        public string AN2_CREATEDBY { get; set; }
        public DateTime? AN2_CREATEDWHEN { get; set; }
        public string AN2_CRM_SECTOR { get; set; }
        public string AN2_DESC { get; set; }
        public DateTime? AN2_END_DATE { get; set; }
        public string AN2_MODIFIEDBY { get; set; }
        public DateTime? AN2_MODIFIEDWHEN { get; set; }
        public string AN2_SITE_CODE { get; set; }
        public DateTime? AN2_START_DATE { get; set; }
        public string AN2_TRANSFERTAG { get; set; }
    }
}

/*
 * Holds one GL_ANALYSIS4 row as plain settable properties with no logic. All columns are strings
 * apart from the nullable creation and modification times, and [Serializable] puts each one in the
 * serialized form.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_ANALYSIS4: a property per column.
    /// </summary>
    [Serializable]
    public class GL_ANALYSIS4
    {
        public string AN4_ACTIVE_TAG { get; set; }
        public string AN4_CODE { get; set; }
        public string AN4_CO_CODE { get; set; }
        public string AN4_CREATEDBY { get; set; }
        public DateTime? AN4_CREATEDWHEN { get; set; }
        public string AN4_CRM_PO_CODE { get; set; }
        public string AN4_DESC { get; set; }
        public string AN4_MODIFIEDBY { get; set; }
        public DateTime? AN4_MODIFIEDWHEN { get; set; }
        public string AN4_SITE_CODE { get; set; }
        public string AN4_TRANSFERTAG { get; set; }
    }
}

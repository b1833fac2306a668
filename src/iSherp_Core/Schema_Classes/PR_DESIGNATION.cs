/*
 * Carries DG_CODE, DG_DESC, a string active flag, company and site codes, and created and modified
 * stamps as DateTime? that stay null until set.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of PR_DESIGNATION: a property per column.
    /// </summary>
    [Serializable]
    public class PR_DESIGNATION
    {
        public string DG_ACTIVE { get; set; }
        public string DG_CODE { get; set; }
        public string DG_CO_CODE { get; set; }
        public string DG_CREATEDBY { get; set; }
        public DateTime? DG_CREATEDWHEN { get; set; }
        public string DG_DESC { get; set; }
        public string DG_MODIFIEDBY { get; set; }
        public DateTime? DG_MODIFIEDWHEN { get; set; }
        public string DG_SITE_CODE { get; set; }
    }
}

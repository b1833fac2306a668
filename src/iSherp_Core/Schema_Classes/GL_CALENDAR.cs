/*
 * Holds one GL_CALENDAR row as plain settable properties. CL_YEAR and CL_DISPLAY_YEAR are strings
 * while CL_PER is int?, and nothing here checks that CL_ST_DT is before CL_END_DT or that periods
 * do not overlap.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CALENDAR: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CALENDAR
    {
        /// <summary>
        /// CL_CLOSED, CL_CLOSED_PF and CL_CLOSED_PKG are separate strings, and setting one leaves
        /// the others unchanged.
        /// </summary>
        public string CL_CLOSED { get; set; }
        public string CL_CLOSED_PF { get; set; }
        public string CL_CLOSED_PKG { get; set; }
        public string CL_CO_CODE { get; set; }
        public string CL_CREATEDBY { get; set; }
        public DateTime? CL_CREATEDWHEN { get; set; }
        public string CL_DISPLAY_YEAR { get; set; }
        public DateTime? CL_END_DT { get; set; }
        public string CL_MODIFIEDBY { get; set; }
        public DateTime? CL_MODIFIEDWHEN { get; set; }
        public int? CL_PER { get; set; }
        public string CL_SITE_CODE { get; set; }
        public DateTime? CL_ST_DT { get; set; }
        public string CL_TITLE { get; set; }
        public string CL_YEAR { get; set; }
    }
}

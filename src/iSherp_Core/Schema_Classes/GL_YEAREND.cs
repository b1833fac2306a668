/*
 * Keeps one record with YR_YEAR as a string, YR_NO_OF_PER as decimal?, status texts, and created
 * and modified stamps.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_YEAREND: a property per column.
    /// </summary>
    [Serializable]
    public class GL_YEAREND
    {
        public string YR_CO_CODE { get; set; }
        public string YR_YEAR { get; set; }
        public string YR_DESC { get; set; }
        public string YR_DESC_ARB { get; set; }
        public string YR_STATUS { get; set; }
        public string YR_EXECUTED { get; set; }
        public string YR_CLOSED_PKG { get; set; }
        /// <summary>
        /// YR_NO_OF_PER is decimal? but Utilities.Curr_Per is int. (int)12m gives 12, while a null
        /// needs GetValueOrDefault() or a check before any cast.
        /// </summary>
        public decimal? YR_NO_OF_PER { get; set; }
        public string YR_YEARFORMAT { get; set; }
        public string YR_CREATEDBY { get; set; }
        public DateTime? YR_CREATEDWHEN { get; set; }
        public string YR_MODIFIEDBY { get; set; }
        public DateTime? YR_MODIFIEDWHEN { get; set; }
    }
}

/*
 * Holds GL_RECURRINGENT column values in settable auto-properties: the three period fields are
 * decimal?, the two timestamps are DateTime?, the rest are strings, and nothing here computes
 * anything.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_RECURRINGENT: a property per column.
    /// </summary>
    [Serializable]
    public class GL_RECURRINGENT
    {
        public string REC_ACTIVE { get; set; }
        public string REC_CO_CODE { get; set; }
        public string REC_CREATEDBY { get; set; }
        public DateTime? REC_CREATEDWHEN { get; set; }
        public string REC_MODIFIEDBY { get; set; }
        public DateTime? REC_MODIFIEDWHEN { get; set; }
        public decimal? REC_PERIOD { get; set; }
        public decimal? REC_PERIOD_DAY { get; set; }
        /// <summary>
        /// REC_PROCESSED and REC_REVERSE are strings, not bool, so any text is accepted and callers
        /// compare text.
        /// </summary>
        public string REC_PROCESSED { get; set; }
        public string REC_RECURRENCE { get; set; }
        public string REC_REVERSE { get; set; }
        public string REC_SITE_CODE { get; set; }
        public decimal? REC_STARTPERIOD { get; set; }
        /// <summary>
        /// REC_STARTYEAR is a string while REC_STARTPERIOD is decimal?, so ordering by start values
        /// needs a conversion first.
        /// </summary>
        public string REC_STARTYEAR { get; set; }
        public string REC_VCHRNO { get; set; }
        public string REC_VCHR_TYPE { get; set; }
        public string REC_YEAR { get; set; }
    }
}

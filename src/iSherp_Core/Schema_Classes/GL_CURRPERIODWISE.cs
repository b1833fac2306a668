/*
 * Holds GL_CURRPERIODWISE column values in settable auto-properties with no validation; it has the
 * same five rate fields as GL_CURRDATEWISE but carries CP_PER instead of a date.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CURRPERIODWISE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CURRPERIODWISE
    {
        public string CP_CO_CODE { get; set; }
        public string CP_CURR_CODE { get; set; }
        public decimal? CP_EXCH_RATEREP1 { get; set; }
        public decimal? CP_EXCH_RATEREP2 { get; set; }
        public decimal? CP_EXCH_RATEREP3 { get; set; }
        public decimal? CP_EXCH_RATEREP4 { get; set; }
        public decimal? CP_EXCH_RATEREP5 { get; set; }
        /// <summary>
        /// decimal?, so values such as 3.5m, or null, are accepted as given.
        /// </summary>
        public decimal? CP_PER { get; set; }
        public string CP_SITE_CODE { get; set; }
        public string CP_YEAR { get; set; }
    }
}

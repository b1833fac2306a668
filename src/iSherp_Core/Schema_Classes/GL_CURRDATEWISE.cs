/*
 * Keeps GL_CURRDATEWISE column values as settable properties, with five separate decimal? rates
 * and one DateTime?, and no logic linking them.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CURRDATEWISE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CURRDATEWISE
    {
        public string CD_CO_CODE { get; set; }
        public string CD_CURR_CODE { get; set; }
        public DateTime? CD_DATE { get; set; }
        /// <summary>
        /// The five REP properties are independent; nothing here requires any of them to be set,
        /// and each may be null.
        /// </summary>
        public decimal? CD_EXCH_RATEREP1 { get; set; }
        public decimal? CD_EXCH_RATEREP2 { get; set; }
        public decimal? CD_EXCH_RATEREP3 { get; set; }
        public decimal? CD_EXCH_RATEREP4 { get; set; }
        public decimal? CD_EXCH_RATEREP5 { get; set; }
        public string CD_FC_RATE_TYPE { get; set; }
        public string CD_SITE_CODE { get; set; }
        public string CD_YEAR { get; set; }
    }
}

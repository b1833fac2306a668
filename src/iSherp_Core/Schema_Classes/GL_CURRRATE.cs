/*
 * Stores GL_CURRRATE column values as settable properties with no behaviour: two decimal? fields,
 * three DateTime? fields, and strings for the rest.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CURRRATE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CURRRATE
    {
        public string CR_CODE { get; set; }
        public string CR_CO_CODE { get; set; }
        public DateTime? CR_CREATEDWHEN { get; set; }
        /// <summary>
        /// A null rate propagates, so 100m times null is null rather than 0.
        /// </summary>
        public decimal? CR_EXCH_RATE { get; set; }
        public string CR_FRAC_NAME { get; set; }
        public DateTime? CR_MODIFIEDWHEN { get; set; }
        public DateTime? CR_RATE_CHG_ON { get; set; }
        public decimal? CR_REP_CURRNO { get; set; }
        public string CR_SITE_CODE { get; set; }
        public string CR_SYMBOL { get; set; }
        public string CR_TITLE { get; set; }
    }
}

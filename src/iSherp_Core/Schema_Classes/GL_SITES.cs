/*
 * Holds GL_SITES column values in settable auto-properties, with two decimal? fields and strings
 * for the rest, and no check on any value.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_SITES: a property per column.
    /// </summary>
    [Serializable]
    public class GL_SITES
    {
        public string SI_ACTIVE { get; set; }
        public string SI_ADDRESS { get; set; }
        public string SI_CODE { get; set; }
        public string SI_CO_CODE { get; set; }
        public string SI_DESC { get; set; }
        public string SI_EMAIL { get; set; }
        public string SI_FAX { get; set; }
        public string SI_LEVEL { get; set; }
        /// <summary>
        /// decimal? allows fractions and negatives, and applying ++ to a null value leaves it null.
        /// </summary>
        public decimal? SI_PACKETRECVD { get; set; }
        public decimal? SI_PACKETSENT { get; set; }
        public string SI_PHONE { get; set; }
        public string SI_SITE_CODE { get; set; }
    }
}

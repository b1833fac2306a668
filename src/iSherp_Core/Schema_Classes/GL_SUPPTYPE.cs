/*
 * Keeps one record's values in public auto-properties. Text is held as string, and null columns
 * stay null rather than becoming 0 or DateTime.MinValue. Because the class is [Serializable],
 * binary serialization writes the backing fields that the compiler names after each property, so
 * renaming a property changes the serialized form.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_SUPPTYPE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_SUPPTYPE
    {
        public string ST_ACTIVE { get; set; }
        public string ST_ADDITIONAL { get; set; }
        public string ST_CODE { get; set; }
        public string ST_CO_CODE { get; set; }
        public string ST_CREATEDBY { get; set; }
        public DateTime? ST_CREATEDWHEN { get; set; }
        public string ST_DESC { get; set; }
        public string ST_DESC_ARB { get; set; }
        public string ST_MODIFIEDBY { get; set; }
        public DateTime? ST_MODIFIEDWHEN { get; set; }
        public string ST_RENT { get; set; }
        public string ST_SECTION { get; set; }
        public string ST_SITE_CODE { get; set; }
        /// <summary>
        /// Both WHT values are nullable, so lifted arithmetic gives null when either side is null:
        /// 1000m * a null ST_WHT_RATE is null, not 0.
        /// </summary>
        public decimal? ST_WHT_LIMIT { get; set; }
        public decimal? ST_WHT_RATE { get; set; }
    }
}

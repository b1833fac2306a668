/*
 * Stores GL_SECDETAIL column values in settable auto-properties with no logic: strings apart from
 * the int? SD_LVL and two DateTime? timestamps.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_SECDETAIL: a property per column.
    /// </summary>
    [Serializable]
    public class GL_SECDETAIL
    {
        public string SD_CO_CODE { get; set; }
        public string SD_CREATEDBY { get; set; }
        public DateTime? SD_CREATEDWHEN { get; set; }
        /// <summary>
        /// int? holds whole numbers. A null here compares false with any number, so null &gt; 0 is
        /// false.
        /// </summary>
        public int? SD_LVL { get; set; }
        public string SD_MODIFIEDBY { get; set; }
        public DateTime? SD_MODIFIEDWHEN { get; set; }
        public string SD_SECACC_CODE { get; set; }
        public string SD_SECCOA_CODE { get; set; }
        public string SD_SITE_CODE { get; set; }
        public string SD_TITLE { get; set; }
        public string SD_TYPE { get; set; }
    }
}

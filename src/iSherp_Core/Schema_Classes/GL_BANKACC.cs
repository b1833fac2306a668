/*
 * Holds one GL_BANKACC row as plain settable properties with no logic. It keeps creation and
 * modification times but has no CREATEDBY or MODIFIEDBY columns.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_BANKACC: a property per column.
    /// </summary>
    [Serializable]
    public class GL_BANKACC
    {
        public string BA_ADD { get; set; }
        public string BA_BANK_ACC_NO { get; set; }
        public string BA_CONT_PERSON { get; set; }
        public string BA_CO_CODE { get; set; }
        public DateTime? BA_CREATEDWHEN { get; set; }
        public string BA_DW_NAME { get; set; }
        public string BA_FAX { get; set; }
        public string BA_GL_BANK_CODE { get; set; }
        /// <summary>
        /// Stored as a string, so any next number worked out from it must be parsed first, whereas
        /// GL_CHEQUES stores CHQ_NO as a decimal?.
        /// </summary>
        public string BA_LAST_CHQ_NO { get; set; }
        public DateTime? BA_MODIFIEDWHEN { get; set; }
        public string BA_NAME { get; set; }
        public decimal? BA_ORIENTATION { get; set; }
        public string BA_PHONE { get; set; }
        public string BA_SITE_CODE { get; set; }
        public string BA_ZOOM { get; set; }
    }
}

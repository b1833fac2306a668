/*
 * Carries one GL_DELVCHRMST row in settable auto-properties with no logic. The numeric columns are
 * decimal?, DVM_CREATEDWHEN, DVM_DT and DVM_MODIFIEDWHEN are DateTime?, and the rest are strings,
 * including DVM_DT_HIJ, which nothing here parses or matches against DVM_DT.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_DELVCHRMST: a property per column, kept when a voucher is deleted.
    /// </summary>
    [Serializable]
    public class GL_DELVCHRMST
    {
        public string DVM_ACCRU_TAG { get; set; }
        public string DVM_CO_CODE { get; set; }
        public string DVM_CREATEDBY { get; set; }
        public DateTime? DVM_CREATEDWHEN { get; set; }
        public decimal? DVM_CREDIT_PER { get; set; }
        /// <summary>
        /// Held as string rather than bool, so the class accepts any text and callers compare it as
        /// text.
        /// </summary>
        public string DVM_DELETED { get; set; }
        public string DVM_DESC { get; set; }
        public string DVM_DESC_ARB { get; set; }
        public DateTime? DVM_DT { get; set; }
        public string DVM_DT_HIJ { get; set; }
        public string DVM_DUALCURR_TAG { get; set; }
        public string DVM_MODIFIEDBY { get; set; }
        public DateTime? DVM_MODIFIEDWHEN { get; set; }
        public string DVM_NO { get; set; }
        public decimal? DVM_PACKET_RECVD { get; set; }
        public decimal? DVM_PACKET_SENT { get; set; }
        public decimal? DVM_PER { get; set; }
        public string DVM_POSTDCHQ { get; set; }
        public string DVM_PST_TAG { get; set; }
        public decimal? DVM_SERNO { get; set; }
        public string DVM_SITE_CODE { get; set; }
        public string DVM_TRANSFERTAG { get; set; }
        public string DVM_VCHR_TYPE { get; set; }
        public string DVM_VERIFIED { get; set; }
        /// <summary>
        /// These two HIST fields are single strings with no list view, so any structure inside them
        /// is up to the code that reads and writes them.
        /// </summary>
        public string DVM_VERLVL_HIST { get; set; }
        public string DVM_VERUSR_HIST { get; set; }
        public string DVM_YEAR { get; set; }
    }
}

/*
 * Holds one GL_DELVCHRDTL row as independent auto-properties: the numeric columns are decimal?,
 * DVD_DT and DVD_RECON_DT are DateTime? with string companions ending _HIJ, and the rest are
 * strings. Nothing is derived, so each DR/CR amount and its REPCURR1 to REPCURR5 figures, or a
 * date and its _HIJ text, agree only if the code that fills them makes them agree.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_DELVCHRDTL: a property per column, kept when a voucher line is deleted.
    /// </summary>
    [Serializable]
    public class GL_DELVCHRDTL
    {
        public string DVD_ACC_CODE { get; set; }
        public decimal? DVD_AMT_SETOFF { get; set; }
        public string DVD_ANALYSIS1 { get; set; }
        public string DVD_ANALYSIS2 { get; set; }
        public string DVD_ANALYSIS3 { get; set; }
        public string DVD_ANALYSIS4 { get; set; }
        public string DVD_ANALYSIS5 { get; set; }
        public string DVD_BANK_STNO { get; set; }
        public string DVD_COSTCNTR_CODE { get; set; }
        public string DVD_CO_CODE { get; set; }
        public string DVD_CREATEDBY { get; set; }
        public DateTime? DVD_CREATEDWHEN { get; set; }
        /// <summary>
        /// Adding nullable amounts with + gives null if any term is null, so 100m + null is null.
        /// Use ?? 0m, or Enumerable.Sum (which skips nulls), to get 100m.
        /// </summary>
        public decimal? DVD_CR_AMT { get; set; }
        public decimal? DVD_CR_REPCURR1 { get; set; }
        public decimal? DVD_CR_REPCURR2 { get; set; }
        public decimal? DVD_CR_REPCURR3 { get; set; }
        public decimal? DVD_CR_REPCURR4 { get; set; }
        public decimal? DVD_CR_REPCURR5 { get; set; }
        public string DVD_CURR_CODE { get; set; }
        public string DVD_CUSTSUPP_CODE { get; set; }
        public string DVD_CUSTSUPP_TYPE { get; set; }
        public string DVD_DESC { get; set; }
        public string DVD_DESC_ARB { get; set; }
        public decimal? DVD_DR_AMT { get; set; }
        public decimal? DVD_DR_REPCURR1 { get; set; }
        public decimal? DVD_DR_REPCURR2 { get; set; }
        public decimal? DVD_DR_REPCURR3 { get; set; }
        public decimal? DVD_DR_REPCURR4 { get; set; }
        public decimal? DVD_DR_REPCURR5 { get; set; }
        /// <summary>
        /// DVD_DT_HIJ is a plain string, so the class never parses it or checks it against this
        /// value.
        /// </summary>
        public DateTime? DVD_DT { get; set; }
        public string DVD_DT_HIJ { get; set; }
        public decimal? DVD_EXCH_RATE { get; set; }
        public string DVD_FCTRANS_TAG { get; set; }
        public string DVD_MODIFIEDBY { get; set; }
        public DateTime? DVD_MODIFIEDWHEN { get; set; }
        public decimal? DVD_PACKET_RECVD { get; set; }
        public decimal? DVD_PACKET_SENT { get; set; }
        public string DVD_PARTY_CODE { get; set; }
        public string DVD_PST_TAG { get; set; }
        public decimal? DVD_QUANTITY { get; set; }
        public DateTime? DVD_RECON_DT { get; set; }
        public string DVD_RECON_DT_HIJ { get; set; }
        public string DVD_RECON_TAG { get; set; }
        public string DVD_REF { get; set; }
        public string DVD_REF1 { get; set; }
        public string DVD_REF2 { get; set; }
        public string DVD_REF3 { get; set; }
        public string DVD_REF_11 { get; set; }
        public string DVD_REF_12 { get; set; }
        public string DVD_REF_13 { get; set; }
        /// <summary>
        /// This one is decimal?, while DVD_REF, DVD_REF1 to DVD_REF3 and DVD_REF_11 to DVD_REF_13
        /// are strings.
        /// </summary>
        public decimal? DVD_REF_14 { get; set; }
        public decimal? DVD_SERNO { get; set; }
        public string DVD_SITE_CODE { get; set; }
        public decimal? DVD_TRANS_NO { get; set; }
        public string DVD_VCHR_NO { get; set; }
        /// <summary>
        /// decimal?, while GL_RECEIPTS keeps its period values as int?; moving a value across needs
        /// an explicit cast that truncates, so (int?)3.0m is 3.
        /// </summary>
        public decimal? DVD_VCHR_PER { get; set; }
        public string DVD_VCHR_TYPE { get; set; }
        public string DVD_VERIFIED { get; set; }
        public string DVD_YEAR { get; set; }
    }
}

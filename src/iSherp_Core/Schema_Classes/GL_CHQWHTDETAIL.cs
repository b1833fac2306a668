/*
 * Holds one GL_CHQWHTDETAIL row as independent settable properties: amounts and rates are
 * decimal?, the three date fields are DateTime?, and everything else is a string. No member
 * derives one value from another, so callers keep related amounts consistent themselves.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CHQWHTDETAIL: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CHQWHTDETAIL
    {
        /// <summary>
        /// decimal? keeps base-10 fractions exact, so 0.1m + 0.2m is exactly 0.3m, which double
        /// does not guarantee.
        /// </summary>
        public decimal? CWD_AMT_PAID { get; set; }
        public string CWD_BANKBRANCH { get; set; }
        public string CWD_BANKTAX { get; set; }
        public string CWD_CHALANNO { get; set; }
        public string CWD_CHEQUETAX { get; set; }
        public string CWD_CHQ_BANK_ACC { get; set; }
        public string CWD_CHQ_CO_CODE { get; set; }
        public decimal? CWD_CHQ_NO { get; set; }
        /// <summary>
        /// Stored as string, not bool, so the class accepts any text here.
        /// </summary>
        public string CWD_CHQ_PRINTED { get; set; }
        public string CWD_CHQ_VCHR_TYPE { get; set; }
        public string CWD_CHQ_YEAR { get; set; }
        public string CWD_CONTRACT_NO { get; set; }
        public DateTime? CWD_DATETAX { get; set; }
        public string CWD_EXMPAUTH { get; set; }
        public string CWD_EXMPCERTNO { get; set; }
        public DateTime? CWD_EXMPDATE { get; set; }
        public decimal? CWD_LUMPSUM_AMT { get; set; }
        public decimal? CWD_NET_AMT { get; set; }
        public string CWD_PD_PO_CODE { get; set; }
        public string CWD_PD_VCHR_TYPE { get; set; }
        public string CWD_PD_YEAR { get; set; }
        public decimal? CWD_SER_NO { get; set; }
        public decimal? CWD_TAXABLE_AMT { get; set; }
        public string CWD_TAXEXMPTREASON { get; set; }
        public decimal? CWD_TRANS_AMT { get; set; }
        public decimal? CWD_VCHR_TRNSNO { get; set; }
        public string CWD_WHT_ACC { get; set; }
        public decimal? CWD_WHT_AMT { get; set; }
        public string CWD_WHT_CODE { get; set; }
        /// <summary>
        /// A null rate makes lifted arithmetic on it null, so 50000m times null yields null, and a
        /// comparison such as rate &gt; 0 is false for null.
        /// </summary>
        public decimal? CWD_WHT_RATE { get; set; }
        public string CWD_WHT_TYPE { get; set; }
    }
}

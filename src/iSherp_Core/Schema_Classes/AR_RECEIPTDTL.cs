/*
 * Holds one AR_RECEIPTDTL row as settable properties with no logic, and with no audit columns,
 * unlike AR_RECEIPTMST. Amounts, rate, period and transaction number are nullable decimals and
 * RD_CHQ_DATE is a nullable DateTime, so any of them may be null.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AR_RECEIPTDTL (the lines of a customer receipt): a property per column.
    /// </summary>
    [Serializable]
    public class AR_RECEIPTDTL
    {
        public string RD_ACC_CODE { get; set; }
        public decimal? RD_AMT { get; set; }
        public DateTime? RD_CHQ_DATE { get; set; }
        public string RD_COSTCNTR_CODE { get; set; }
        public string RD_CO_CODE { get; set; }
        public string RD_NARR { get; set; }
        public string RD_NO { get; set; }
        public string RD_PARTY_CODE { get; set; }
        public decimal? RD_PERIOD { get; set; }
        /// <summary>
        /// RD_RCPT_TYPE and RD_RECEIPT_TYPE are separate strings; setting one does not set the
        /// other.
        /// </summary>
        public string RD_RCPT_TYPE { get; set; }
        public string RD_RECEIPT_TYPE { get; set; }
        public string RD_SITE_CODE { get; set; }
        public decimal? RD_TAX_AMT { get; set; }
        public decimal? RD_TRANSNO { get; set; }
        public decimal? RD_WHT_RATE { get; set; }
        public string RD_YEAR { get; set; }
    }
}

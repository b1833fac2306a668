/*
 * Holds one AR_RECEIPTMST row as settable properties with no logic or validation. Money columns,
 * rates, period and pack counters are nullable decimals, and RM_DT and the creation time are
 * nullable DateTime values. [Serializable] makes each property part of the serialized form.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AR_RECEIPTMST (the customer receipts): a property per column.
    /// </summary>
    [Serializable]
    public class AR_RECEIPTMST
    {
        public string RM_BANK_CODE { get; set; }
        public string RM_COSTCNTR_CODE { get; set; }
        public string RM_CO_CODE { get; set; }
        public string RM_CREATEDBY { get; set; }
        public DateTime? RM_CREATEDWHEN { get; set; }
        public string RM_CURR_CODE { get; set; }
        public string RM_CUST_CODE { get; set; }
        public string RM_DOCTYPE { get; set; }
        public DateTime? RM_DT { get; set; }
        /// <summary>
        /// As in AR_DRCRNOTE_MST, these are five nullable exchange-rate slots, and any lifted
        /// arithmetic with a null slot yields null.
        /// </summary>
        public decimal? RM_EXCHRT_REPCURR1 { get; set; }
        public decimal? RM_EXCHRT_REPCURR2 { get; set; }
        public decimal? RM_EXCHRT_REPCURR3 { get; set; }
        public decimal? RM_EXCHRT_REPCURR4 { get; set; }
        public decimal? RM_EXCHRT_REPCURR5 { get; set; }
        public string RM_GL_BANK_CODE { get; set; }
        public string RM_GL_CUST_CODE { get; set; }
        public string RM_NARR { get; set; }
        public string RM_NO { get; set; }
        public decimal? RM_PACK_RECVD { get; set; }
        public decimal? RM_PACK_SENT { get; set; }
        public string RM_PARTY_CODE { get; set; }
        public decimal? RM_PERIOD { get; set; }
        public string RM_PST_TAG { get; set; }
        public string RM_RCPT_TYPE { get; set; }
        /// <summary>
        /// RM_SETOFF_AMT is a decimal? and RM_SETOFF_TAG is a string, whereas AR_DRCRNOTE_MST
        /// stores its set-off tag as a decimal?, so shared code cannot read the two tags the same
        /// way.
        /// </summary>
        public decimal? RM_SETOFF_AMT { get; set; }
        public string RM_SETOFF_TAG { get; set; }
        public string RM_SITE_CODE { get; set; }
        public decimal? RM_TOTAL_AMT { get; set; }
        public string RM_TRANS_TAG { get; set; }
        public string RM_TYPE { get; set; }
        public string RM_VCHR_TYPE { get; set; }
        public string RM_VER_TAG { get; set; }
        public string RM_YEAR { get; set; }
    }
}

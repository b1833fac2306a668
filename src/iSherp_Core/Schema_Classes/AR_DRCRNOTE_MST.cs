/*
 * Holds one AR_DRCRNOTE_MST row as settable properties with no logic or checks. Numbers are
 * nullable decimals and dates are nullable DateTime values, so an unset amount, rate or date reads
 * as null. [Serializable] includes each property in the serialized form, so renaming or retyping
 * one changes that form.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AR_DRCRNOTE_MST (the customer debit/credit notes (master)): a property per column.
    /// </summary>
    [Serializable]
    public class AR_DRCRNOTE_MST
    {
        public decimal? DNM_AMOUNT { get; set; }
        public string DNM_CO_CODE { get; set; }
        public string DNM_CURR_CODE { get; set; }
        public string DNM_CUST_CODE { get; set; }
        public string DNM_CUST_TYPE { get; set; }
        public string DNM_DOCTYPE { get; set; }
        public DateTime? DNM_DT { get; set; }
        public string DNM_NO { get; set; }
        /// <summary>
        /// DNM_OPNBAL_TAG is a decimal?, as is DNM_SETOFF_TAG, while DNM_PST_TAG, DNM_TRANS_TAG and
        /// DNM_VER_TAG are strings, so the tags here cannot all be tested the same way.
        /// </summary>
        public decimal? DNM_OPNBAL_TAG { get; set; }
        public decimal? DNM_PACK_RECVD { get; set; }
        public decimal? DNM_PACK_SENT { get; set; }
        public decimal? DNM_PERIOD { get; set; }
        public string DNM_PST_TAG { get; set; }
        public string DNM_SITE_CODE { get; set; }
        public string DNM_TRANS_TAG { get; set; }
        public string DNM_TYPE { get; set; }
        public string DNM_VCHR_TYPE { get; set; }
        public string DNM_VER_TAG { get; set; }
        public string DNM_YEAR { get; set; }
        public string DNM_ANALYSIS1 { get; set; }
        public string DNM_ANALYSIS2 { get; set; }
        public string DNM_ANALYSIS3 { get; set; }
        public string DNM_ANALYSIS4 { get; set; }
        public string DNM_ANALYSIS5 { get; set; }
        public string DNM_CC_CODE { get; set; }
        public string DNM_CREATEDBY { get; set; }
        public DateTime? DNM_CREATEDWHEN { get; set; }
        public string DNM_DESC { get; set; }
        /// <summary>
        /// Five exchange-rate slots, REPCURR1 to REPCURR5, each nullable. In C#, multiplying a
        /// decimal by a null slot gives null, not 0.
        /// </summary>
        public decimal? DNM_EXCHRT_REPCURR1 { get; set; }
        public decimal? DNM_EXCHRT_REPCURR2 { get; set; }
        public decimal? DNM_EXCHRT_REPCURR3 { get; set; }
        public decimal? DNM_EXCHRT_REPCURR4 { get; set; }
        public decimal? DNM_EXCHRT_REPCURR5 { get; set; }
        public string DNM_MODIFIEDBY { get; set; }
        public DateTime? DNM_MODIFIEDWHEN { get; set; }
        public string DNM_REF { get; set; }
        public string DNM_SALMAN_CODE { get; set; }
        public decimal? DNM_SETOFF_AMT { get; set; }
        public decimal? DNM_SETOFF_TAG { get; set; }
        public string DNM_USR_HIST { get; set; }
        public string DNM_VER_LVL_HIST { get; set; }
    }
}

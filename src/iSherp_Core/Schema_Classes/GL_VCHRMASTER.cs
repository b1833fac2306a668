/*
 * Stores one record: flags and tags as string, VM_DT and the created, modified, posted and
 * post-dated-cheque stamps as DateTime?, and VM_PER, VM_CREDIT_PER and the packet counters as
 * decimal?.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_VCHRMASTER: a property per column.
    /// </summary>
    [Serializable]
    public class GL_VCHRMASTER
    {
        public string VM_ACCRU_TAG { get; set; }
        public string VM_CO_CODE { get; set; }
        public string VM_CREATEDBY { get; set; }
        public DateTime? VM_CREATEDWHEN { get; set; }
        public decimal? VM_CREDIT_PER { get; set; }
        public string VM_DELETED { get; set; }
        public string VM_DESC { get; set; }
        public string VM_DESC_ARB { get; set; }
        public DateTime? VM_DT { get; set; }
        public string VM_DT_HIJ { get; set; }
        public string VM_DUALCURR_TAG { get; set; }
        public string VM_FIN_EFFECT { get; set; }
        public string VM_MODIFIEDBY { get; set; }
        public DateTime? VM_MODIFIEDWHEN { get; set; }
        public string VM_NO { get; set; }
        public decimal? VM_PACKET_RECVD { get; set; }
        public decimal? VM_PACKET_SENT { get; set; }
        public string VM_PAYEE { get; set; }
        /// <summary>
        /// VM_PER is decimal? while Utilities.Curr_Per is int. Comparing them lifts the int to
        /// decimal, and a null VM_PER makes == false and != true.
        /// </summary>
        public decimal? VM_PER { get; set; }
        public string VM_PERMNT_CREATD { get; set; }
        /// <summary>
        /// VM_POSTDCHQ and VM_POSTDCHQ_DATE are set separately, so changing the string tag neither
        /// clears nor fills the date.
        /// </summary>
        public string VM_POSTDCHQ { get; set; }
        public DateTime? VM_POSTDCHQ_DATE { get; set; }
        public string VM_POSTEDBY { get; set; }
        public DateTime? VM_POSTEDWHEN { get; set; }
        public string VM_PST_TAG { get; set; }
        public string VM_SITE_CODE { get; set; }
        public string VM_TRANSFERTAG { get; set; }
        /// <summary>
        /// VM_VCHRTYPE and VM_VCHR_TYPE are two independent properties. Setting one leaves the
        /// other as it was, so code must pick the one it means.
        /// </summary>
        public string VM_VCHRTYPE { get; set; }
        public string VM_VCHR_TYPE { get; set; }
        public string VM_VERIFIED { get; set; }
        public string VM_VERLVL_HIST { get; set; }
        public string VM_VERUSR_HIST { get; set; }
        public string VM_YEAR { get; set; }
    }
}

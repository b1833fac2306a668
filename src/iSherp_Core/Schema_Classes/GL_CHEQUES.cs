/*
 * Holds one GL_CHEQUES row as settable properties with no logic or validation. Numbers are
 * nullable decimals, except CHQ_VCHR_PER, which is int?, and dates are nullable DateTime values,
 * so an unset amount, rate or date reads as null. [Serializable] includes every property in the
 * serialized form.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CHEQUES: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CHEQUES
    {
        public string CHQ_BANKCHQUENO { get; set; }
        public decimal? CHQ_BANK_TRANS_NO { get; set; }
        public string CHQ_CO_CODE { get; set; }
        public string CHQ_CREATEDBY { get; set; }
        public DateTime? CHQ_CREATEDWHEN { get; set; }
        public string CHQ_CURR_CODE { get; set; }
        public DateTime? CHQ_DT { get; set; }
        public DateTime? CHQ_DUEDATE { get; set; }
        /// <summary>
        /// These exchange-rate slots use the EXRT prefix rather than EXCHRT as in AR_RECEIPTMST and
        /// AR_DRCRNOTE_MST. Each slot is nullable, and lifted arithmetic with a null slot gives
        /// null.
        /// </summary>
        public decimal? CHQ_EXRT_REPCURR1 { get; set; }
        public decimal? CHQ_EXRT_REPCURR2 { get; set; }
        public decimal? CHQ_EXRT_REPCURR3 { get; set; }
        public decimal? CHQ_EXRT_REPCURR4 { get; set; }
        public decimal? CHQ_EXRT_REPCURR5 { get; set; }
        public string CHQ_GL_BANK_CODE { get; set; }
        public string CHQ_INCLTRANS_DRAMT { get; set; }
        public string CHQ_MODIFIEDBY { get; set; }
        public DateTime? CHQ_MODIFIEDWHEN { get; set; }
        /// <summary>
        /// CHQ_NO is a decimal?, while CHQ_BANKCHQUENO and CHQ_VCHR_NO are strings.
        /// </summary>
        public decimal? CHQ_NO { get; set; }
        public string CHQ_PAID_TO { get; set; }
        public string CHQ_PAYEE { get; set; }
        public string CHQ_ROUNDWHT { get; set; }
        /// <summary>
        /// Spelled CHQ_SITECODE, without the underscore that other classes, such as RM_SITE_CODE,
        /// put before CODE.
        /// </summary>
        public string CHQ_SITECODE { get; set; }
        public string CHQ_STATUS { get; set; }
        public string CHQ_STSP_ACCCODE { get; set; }
        public decimal? CHQ_STSP_TRANS_NO { get; set; }
        public decimal? CHQ_SUPP_TRANS_NO { get; set; }
        public decimal? CHQ_TAXAMT { get; set; }
        public decimal? CHQ_TOTAL_COST { get; set; }
        public string CHQ_TRANSFERTAG { get; set; }
        public string CHQ_TYPE { get; set; }
        public string CHQ_VCHR_NO { get; set; }
        public int? CHQ_VCHR_PER { get; set; }
        public string CHQ_VCHR_TYPE { get; set; }
        public string CHQ_WHT_ACC_CODE { get; set; }
        public decimal? CHQ_WHT_RATE { get; set; }
        public decimal? CHQ_WHT_TRANS_NO { get; set; }
        public string CHQ_WHT_TYPE { get; set; }
        public string CHQ_YEAR { get; set; }
    }
}

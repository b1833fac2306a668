/*
 * Carries one GL_RECEIPTS row in settable auto-properties with no logic. RE_AMOUNT, RE_EXCH_RATE,
 * RE_SER_NO and RE_TAX_AMT are decimal?, the two period fields are int?, five date fields are
 * DateTime?, and the rest are strings. Any link between amount, tax and rate is kept by outside
 * code.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_RECEIPTS: a property per column.
    /// </summary>
    [Serializable]
    public class GL_RECEIPTS
    {
        /// <summary>
        /// Lifted arithmetic propagates null, so RE_AMOUNT - RE_TAX_AMT is null if either one is
        /// null.
        /// </summary>
        public decimal? RE_AMOUNT { get; set; }
        public DateTime? RE_CANCEL_DATE { get; set; }
        public DateTime? RE_CHQ_DT { get; set; }
        public string RE_CONTRACT_NO { get; set; }
        public string RE_CO_CODE { get; set; }
        public string RE_CREATEDBY { get; set; }
        public DateTime? RE_CREATEDWHEN { get; set; }
        public string RE_CURR_CODE { get; set; }
        public string RE_DRAWNON { get; set; }
        public DateTime? RE_DT { get; set; }
        public decimal? RE_EXCH_RATE { get; set; }
        public string RE_GL_DEBIT_CODE { get; set; }
        public string RE_INCLTRANS_CRAMT { get; set; }
        public string RE_MODIFIEDBY { get; set; }
        public DateTime? RE_MODIFIEDWHEN { get; set; }
        public string RE_ONACCOF { get; set; }
        public string RE_PAYER { get; set; }
        /// <summary>
        /// int?, while the period fields in other row classes such as GL_DELVCHRDTL are decimal?,
        /// so assigning between them needs an explicit cast.
        /// </summary>
        public int? RE_PERIOD { get; set; }
        public string RE_RECEIPT_NO { get; set; }
        public string RE_RECEIVED_FROM { get; set; }
        public string RE_REF { get; set; }
        public string RE_REFNO { get; set; }
        public decimal? RE_SER_NO { get; set; }
        public string RE_SITECODE { get; set; }
        public string RE_STATUS { get; set; }
        public decimal? RE_TAX_AMT { get; set; }
        public string RE_THROUGH { get; set; }
        public string RE_TRANSFERTAG { get; set; }
        public string RE_VCHR_NO { get; set; }
        public int? RE_VCHR_PER { get; set; }
        public string RE_VCHR_TYPE { get; set; }
        public string RE_WHT_ACC_CODE { get; set; }
        public string RE_WHT_TYPE { get; set; }
        public string RE_YEAR { get; set; }
    }
}

/*
 * Holds one detail record in auto-properties, plus three references to other row objects that stay
 * null until set. Because the class is [Serializable], binary serialization also walks those
 * references and fails if the type of one that is set is not serializable.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_VCHRDETAIL: a property per column.
    /// </summary>
    [Serializable]
    public class GL_VCHRDETAIL
    {
        public string VD_ACC_CODE { get; set; }
        public decimal? VD_AMT_SETOFF { get; set; }
        public string VD_ANALYSIS1 { get; set; }
        public string VD_ANALYSIS2 { get; set; }
        public string VD_ANALYSIS3 { get; set; }
        public string VD_ANALYSIS4 { get; set; }
        public string VD_ANALYSIS5 { get; set; }
        public string VD_BANK_STNO { get; set; }
        public string VD_COSTCNTR_CODE { get; set; }
        public string VD_CO_CODE { get; set; }
        public string VD_CREATEDBY { get; set; }
        public DateTime? VD_CREATEDWHEN { get; set; }
        /// <summary>
        /// VD_CR_AMT and its five VD_CR_REPCURR values are separate nullable fields that match the
        /// debit fields below one for one. Nothing here computes one of them from another.
        /// </summary>
        public decimal? VD_CR_AMT { get; set; }
        public decimal? VD_CR_REPCURR1 { get; set; }
        public decimal? VD_CR_REPCURR2 { get; set; }
        public decimal? VD_CR_REPCURR3 { get; set; }
        public decimal? VD_CR_REPCURR4 { get; set; }
        public decimal? VD_CR_REPCURR5 { get; set; }
        public string VD_CURR_CODE { get; set; }
        public string VD_CUSTSUPP_CODE { get; set; }
        public string VD_CUSTSUPP_TYPE { get; set; }
        public string VD_DESC { get; set; }
        public string VD_DESC_ARB { get; set; }
        /// <summary>
        /// A null amount makes lifted sums null: VD_DR_AMT of 100m plus a null VD_CR_AMT gives
        /// null. A balance taken over rows therefore needs GetValueOrDefault(), which turns null
        /// into 0.
        /// </summary>
        public decimal? VD_DR_AMT { get; set; }
        public decimal? VD_DR_REPCURR1 { get; set; }
        public decimal? VD_DR_REPCURR2 { get; set; }
        public decimal? VD_DR_REPCURR3 { get; set; }
        public decimal? VD_DR_REPCURR4 { get; set; }
        public decimal? VD_DR_REPCURR5 { get; set; }
        /// <summary>
        /// VD_DT_HIJ is a separate string, so setting VD_DT leaves it unchanged. The same holds for
        /// VD_RECON_DT and VD_RECON_DT_HIJ.
        /// </summary>
        public DateTime? VD_DT { get; set; }
        public string VD_DT_HIJ { get; set; }
        /// <summary>
        /// The exchange rate is nullable like the amounts, so a product such as VD_DR_AMT *
        /// VD_EXCH_RATE is null when either side is null.
        /// </summary>
        public decimal? VD_EXCH_RATE { get; set; }
        public string VD_FCTRANS_TAG { get; set; }
        public string VD_FIN_EFFECT { get; set; }
        public string VD_ISSUED { get; set; }
        public string VD_ISSUED_BY { get; set; }
        public DateTime? VD_ISSUED_DATE { get; set; }
        public DateTime? VD_ISSUED_WHEN { get; set; }
        public string VD_MODIFIEDBY { get; set; }
        public DateTime? VD_MODIFIEDWHEN { get; set; }
        public decimal? VD_PACKET_RECVD { get; set; }
        public decimal? VD_PACKET_SENT { get; set; }
        public string VD_PARTY_CODE { get; set; }
        public string VD_PST_TAG { get; set; }
        public decimal? VD_QUANTITY { get; set; }
        public DateTime? VD_RECON_DT { get; set; }
        public string VD_RECON_DT_HIJ { get; set; }
        public string VD_RECON_TAG { get; set; }
        public string VD_REF { get; set; }
        public string VD_REF1 { get; set; }
        public string VD_REF2 { get; set; }
        public string VD_REF3 { get; set; }
        public string VD_REF_11 { get; set; }
        public string VD_REF_12 { get; set; }
        public string VD_REF_13 { get; set; }
        public decimal? VD_REF_14 { get; set; }
        public string VD_SITE_CODE { get; set; }
        public decimal? VD_TEMP_SETOFF { get; set; }
        public decimal? VD_TRANS_NO { get; set; }
        public string VD_VCHR_NO { get; set; }
        public decimal? VD_VCHR_PER { get; set; }
        public string VD_VCHR_TYPE { get; set; }
        public string VD_VERIFIED { get; set; }
        public string VD_YEAR { get; set; }
        public string VD_YEAREND_TAG { get; set; }
        /// <summary>
        /// These three hold object references rather than codes. A new GL_VCHRDETAIL has all three
        /// null, so code that reads through them must check for null first.
        /// </summary>
        public GL_ANALYSIS1 GL_ANALYSIS1 { get; set; }
        public GL_SITES GL_SITES { get; set; }
        public GL_PARTYSTP GL_PARTYSTP { get; set; }
    }
}

/*
 * Holds one AP_PAYMENTMST row as public settable properties with no behaviour, and every value is
 * null until assigned. Most columns, including flags such as PAY_POSTED, PAY_VERIFIED and
 * PAY_CHQPRN, are strings, so their allowed values are not expressed here. Numbered groups such as
 * PAY_BNKANALYSIS1 to 5, PAY_SUPPANALYSIS1 to 5, PAY_CURRENCY1 to 5 and PAY_SIGN1 and 2 are
 * separate properties rather than arrays. Company and site are spelled PAY_COCODE and
 * PAY_SITECODE, without the underscore used in PAYDTL_CO_CODE and PAYDTL_SITE_CODE, so they cannot
 * be matched to the detail's properties by name suffix.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_PAYMENTMST (the supplier payment): a property per column.
    /// </summary>
    [Serializable]
    public class AP_PAYMENTMST
    {
        public string PAY_COCODE { get; set; }
        public string PAY_SITECODE { get; set; }
        public string PAY_YEAR { get; set; }
        public decimal? PAY_PERIOD { get; set; }
        public string PAY_NO { get; set; }
        public string PAY_CHQTYPE { get; set; }
        public DateTime? PAY_DT { get; set; }
        public string PAY_TYPE { get; set; }
        public string PAY_VCHRGEN { get; set; }
        public string PAY_VCHRTYPE { get; set; }
        public string PAY_VCHRNO { get; set; }
        public string PAY_NARRATION { get; set; }
        public string PAY_BNKCODE { get; set; }
        public string PAY_BNKCSTCNTR { get; set; }
        public string PAY_BNKPARTY { get; set; }
        public string PAY_BNKACC { get; set; }
        public string PAY_BNKNARRATION { get; set; }
        public string PAY_CHQNO { get; set; }
        public DateTime? PAY_VCHRDT { get; set; }
        public string PAY_SUPPCODE { get; set; }
        public string PAY_SUPPTYPE { get; set; }
        public string PAY_SUPPCSTCNTR { get; set; }
        public string PAY_SUPPPARTY { get; set; }
        public string PAY_SUPPACC { get; set; }
        public string PAY_DRNARRATION { get; set; }
        public string PAY_PAYEE { get; set; }
        public string PAY_WHTACC { get; set; }
        public string PAY_WHTCSTCNTR { get; set; }
        public string PAY_WHTPARTY { get; set; }
        public string PAY_WHTNARRATION { get; set; }
        public string PAY_WHTROUND { get; set; }
        /// <summary>
        /// PAY_CURRENCY is a string, while PAY_CURRENCY1 to PAY_CURRENCY5 are decimal?, so these
        /// names share a prefix but not a type.
        /// </summary>
        public string PAY_CURRENCY { get; set; }
        public string PAY_CHQPRN { get; set; }
        public string PAY_POSTED { get; set; }
        public string PAY_VERIFIED { get; set; }
        public string PAY_TRANSFERRED { get; set; }
        public decimal? PAY_PACKETSENT { get; set; }
        public decimal? PAY_PACKETREC { get; set; }
        /// <summary>
        /// PAY_CHALLANDUEDT and PAY_CHALLANDT are independent DateTime? values, and no order
        /// between them is checked here.
        /// </summary>
        public DateTime? PAY_CHALLANDUEDT { get; set; }
        public string PAY_CHALLANNO { get; set; }
        public string PAY_CHALLANPRN { get; set; }
        public string PAY_CHALLAN_BANK { get; set; }
        /// <summary>
        /// PAY_CHALLANCHQ and PAY_CHQBOOKNO are decimal?, while PAY_CHQNO and PAY_CHALLANNO are
        /// strings, so these numbers compare by value in some properties and by characters in
        /// others.
        /// </summary>
        public decimal? PAY_CHALLANCHQ { get; set; }
        public DateTime? PAY_CHALLANDT { get; set; }
        public string PAY_VERIHISTORY { get; set; }
        public string PAY_USERHISTORY { get; set; }
        public string PAY_STATUS { get; set; }
        public string PAY_EXEMPREASON { get; set; }
        public string PAY_DOCTYPE { get; set; }
        public string PAY_CROSSCHQ { get; set; }
        public string PAY_BNKANALYSIS1 { get; set; }
        public string PAY_BNKANALYSIS2 { get; set; }
        public string PAY_BNKANALYSIS3 { get; set; }
        public string PAY_BNKANALYSIS4 { get; set; }
        public string PAY_BNKANALYSIS5 { get; set; }
        public string PAY_SUPPANALYSIS1 { get; set; }
        public string PAY_SUPPANALYSIS2 { get; set; }
        public string PAY_SUPPANALYSIS3 { get; set; }
        public string PAY_SUPPANALYSIS4 { get; set; }
        public string PAY_SUPPANALYSIS5 { get; set; }
        public string PAY_ACCNO { get; set; }
        public string PAY_BNKDETAIL { get; set; }
        public string PAY_DR_ACC_CODE { get; set; }
        public string PAY_REFNO { get; set; }
        public string PAY_SIGN1 { get; set; }
        public string PAY_SIGN2 { get; set; }
        public string PAY_DESIGSIGN1 { get; set; }
        public string PAY_DESIGSIGN2 { get; set; }
        public string PAY_BNKBRANCH { get; set; }
        public string PAY_CREATEDBY { get; set; }
        public DateTime? PAY_CREATEDWHEN { get; set; }
        public string PAY_MODIFIEDBY { get; set; }
        public DateTime? PAY_MODIFIEDWHEN { get; set; }
        public decimal? PAY_CHQBOOKNO { get; set; }
        /// <summary>
        /// PAY_POSTDATED_TAG and PAY_POSTDATED_DATE are set independently, and the class does not
        /// require a date when the tag is set.
        /// </summary>
        public string PAY_POSTDATED_TAG { get; set; }
        public DateTime? PAY_POSTDATED_DATE { get; set; }
        public string PAY_CRO_NUM { get; set; }
        public decimal? PAY_KNOCKOFF_FROM { get; set; }
        /// <summary>
        /// No total is computed here. Enumerable.Sum over decimal? values skips nulls, so summing
        /// the lines' PAYDTL_CHEQUEAMT treats unset lines as zero, unlike chaining +, where one
        /// null makes the whole result null.
        /// </summary>
        public decimal? PAY_CHEQUEAMT { get; set; }
        public string PAY_FORM_NO { get; set; }
        /// <summary>
        /// RGSTRTON_NO is the one property in this class without the PAY_ prefix.
        /// </summary>
        public string RGSTRTON_NO { get; set; }
        public string PAY_OPPSTN_NO { get; set; }
        public string PAY_ACKNWLDG_NO { get; set; }
        public decimal? PAY_CURRENCY1 { get; set; }
        public decimal? PAY_CURRENCY2 { get; set; }
        public decimal? PAY_CURRENCY3 { get; set; }
        public decimal? PAY_CURRENCY4 { get; set; }
        public decimal? PAY_CURRENCY5 { get; set; }
    }
}

/*
 * Holds one AP_PAYMENTDTL row as public settable properties without logic, and each starts null.
 * Besides the PAYDTL_ values for the row itself, the PAYDTL_PD_* group holds a second set of
 * company, branch, site, year, period, number, transaction, document and sequence values as plain
 * scalars, not as an object reference. Period and transaction numbers are decimal?, while year,
 * number and sequence values are strings.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_PAYMENTDTL (the line of a supplier payment): a property per column.
    /// </summary>
    [Serializable]
    public class AP_PAYMENTDTL
    {
        public string PAYDTL_CO_CODE { get; set; }
        public string PAYDTL_SITE_CODE { get; set; }
        public string PAYDTL_YEAR { get; set; }
        public decimal? PAYDTL_CD_PERIOD { get; set; }
        public string PAYDTL_NO { get; set; }
        public string PAYDTL_CHQTYPE { get; set; }
        public decimal? PAYDTL_TRANNO { get; set; }
        public string PAYDTL_NARRATION { get; set; }
        /// <summary>
        /// PAYDTL_CHQAMT and PAYDTL_CHEQUEAMT are two separate decimal? properties, and nothing in
        /// the class ties one to the other.
        /// </summary>
        public decimal? PAYDTL_CHQAMT { get; set; }
        public decimal? PAYDTL_TXABLEAMT { get; set; }
        public string PAYDTL_WHTTYPE { get; set; }
        public decimal? PAYDTL_WHTRATE { get; set; }
        /// <summary>
        /// PAYDTL_WHTAMT is stored, not derived from PAYDTL_TXABLEAMT and PAYDTL_WHTRATE. Because
        /// of lifted arithmetic, code that computes it gets null when the rate is null.
        /// </summary>
        public decimal? PAYDTL_WHTAMT { get; set; }
        public string PAYDTL_CONTNO { get; set; }
        public string PAYDTL_WHTACC { get; set; }
        public string PAYDTL_WHTCSTCNTR { get; set; }
        public string PAYDTL_PDC_CHQ { get; set; }
        public string PAYDTL_WHTANLYS1 { get; set; }
        public string PAYDTL_WHTANLYS2 { get; set; }
        public string PAYDTL_WHTANLYS3 { get; set; }
        public string PAYDTL_WHTANLYS4 { get; set; }
        public string PAYDTL_WHTANLYS5 { get; set; }
        public string PAYDTL_EXEMPREASON { get; set; }
        public string PAYDTL_PD_SITE_CODE { get; set; }
        public string PAYDTL_PD_YEAR { get; set; }
        public decimal? PAYDTL_PD_PERIOD { get; set; }
        public string PAYDTL_PD_NO { get; set; }
        public decimal? PAYDTL_PD_TRANSNO { get; set; }
        public string PAYDTL_CHALANNO { get; set; }
        public string PAYDTL_BANKTAX { get; set; }
        public string PAYDTL_BANKBRANCH { get; set; }
        public string PAYDTL_CHEQUETAX { get; set; }
        public DateTime? PAYDTL_DATETAX { get; set; }
        public string PAYDTL_CHQ_PRINTED { get; set; }
        public string PAYDTL_CRPMNO { get; set; }
        public string PAYDTL_PD_CO_CODE { get; set; }
        public string PAYDTL_PD_BR_CODE { get; set; }
        public string PAYDTL_PD_DOCCODE { get; set; }
        public string PAYDTL_PD_DOCTYPE { get; set; }
        public string PAYDTL_PD_SEQNO { get; set; }
        public string PAYDTL_SCM_CHRG_TYPE { get; set; }
        public string PAYDTL_STSP_TYPE { get; set; }
        public decimal? PAYDTL_STSP_RATE { get; set; }
        public decimal? PAYDTL_STSP_AMT { get; set; }
        public decimal? PAYDTL_STAX_AMT { get; set; }
        public string PAYDTL_STSP_ACC { get; set; }
        public decimal? PAYDTL_SETOFFAMT { get; set; }
        public string PAYDTL_PARTY_CODE { get; set; }
        /// <summary>
        /// REG_CODE and CNT_CODE carry no PAYDTL_ prefix, and the same two names also appear on
        /// AP_BILLDTL.
        /// </summary>
        public string REG_CODE { get; set; }
        public decimal? PAYDTL_CHEQUEAMT { get; set; }
        public string CNT_CODE { get; set; }
        public string PAYDTL_EXEMPNO { get; set; }
        /// <summary>
        /// PAYDTL_EXEMPDATE is set independently of PAYDTL_EXEMPNO and PAYDTL_EXEMPISSUEAUTH, so
        /// any of them may be null while the others hold values.
        /// </summary>
        public DateTime? PAYDTL_EXEMPDATE { get; set; }
        public string PAYDTL_EXEMPISSUEAUTH { get; set; }
        public decimal? PAYDTL_GAINLOSS { get; set; }
        public decimal? PAYDTL_PD_STSP_AMT { get; set; }
        public decimal? PAYDTL_PRT_STSP_PERC { get; set; }
        public string PAYDTL_STAXAPPLY { get; set; }
        public string PAYDTL_PRT_TYPE { get; set; }
        public decimal? PAYDTL_PRT_STAX_AMT { get; set; }
    }
}

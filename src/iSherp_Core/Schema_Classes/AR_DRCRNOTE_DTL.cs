/*
 * Holds one AR_DRCRNOTE_DTL row as settable properties with no behaviour or validation. Amounts,
 * rates and period numbers are nullable decimals, so none of them is guaranteed to be set, and
 * null stays distinct from 0. [Serializable] includes every property in the serialized form.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AR_DRCRNOTE_DTL (the customer debit/credit note lines): a property per column.
    /// </summary>
    [Serializable]
    public class AR_DRCRNOTE_DTL
    {
        public string DND_CO_CODE { get; set; }
        public string DND_CUST_CODE { get; set; }
        public string DND_DESC { get; set; }
        public string DND_DRCRNT_TYPE { get; set; }
        public decimal? DND_GROSSAMT { get; set; }
        public decimal? DND_NET_AMT { get; set; }
        public string DND_NO { get; set; }
        /// <summary>
        /// DND_PERIOD and DND_TRANSNO are decimal?, while DND_YEAR is a string, so a year
        /// comparison is textual and a period comparison is numeric.
        /// </summary>
        public decimal? DND_PERIOD { get; set; }
        public decimal? DND_SED_AMT { get; set; }
        public decimal? DND_SED_RATE { get; set; }
        public string DND_SED_TYPE { get; set; }
        public string DND_SITE_CODE { get; set; }
        /// <summary>
        /// Set-off appears as decimal? amounts (DND_STAX_SETOFF, DND_SETOFF_AMT) and as a string
        /// tag (DND_SETOFF_TAG), and nothing here keeps them consistent.
        /// </summary>
        public decimal? DND_STAX_SETOFF { get; set; }
        public string DND_STAX_TYPE { get; set; }
        public decimal? DND_TAXABLE_AMT { get; set; }
        public decimal? DND_TRANSNO { get; set; }
        public string DND_TYPE { get; set; }
        public decimal? DND_VAL_EXCLUD_STAX { get; set; }
        public string DND_YEAR { get; set; }
        public string DND_ANALYSIS1 { get; set; }
        public string DND_ANALYSIS2 { get; set; }
        public string DND_ANALYSIS3 { get; set; }
        public string DND_ANALYSIS4 { get; set; }
        public string DND_ANALYSIS5 { get; set; }
        public string DND_CC_CODE { get; set; }
        public string DND_CUST_TYPE { get; set; }
        public string DND_DCN_GL_ACC_CODE { get; set; }
        public string DND_PARTY_CODE { get; set; }
        public string DND_SED_ACC { get; set; }
        public decimal? DND_SETOFF_AMT { get; set; }
        public string DND_SETOFF_TAG { get; set; }
        public string DND_STAX_ACC { get; set; }
        public decimal? DND_STAX_AMT { get; set; }
        public decimal? DND_STAX_RATE { get; set; }
    }
}

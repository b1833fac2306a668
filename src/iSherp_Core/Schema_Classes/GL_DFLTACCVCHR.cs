/*
 * Holds GL_DFLTACCVCHR column values in settable auto-properties: decimal? for the DR, CR,
 * REPCURR, rate, quantity and TRANS_NO columns, DateTime? for the two timestamps, and strings
 * otherwise. Nothing here computes a value, so an instance is only as consistent as the code that
 * fills it.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_DFLTACCVCHR: a property per column (the default voucher lines kept for a voucher type).
    /// </summary>
    [Serializable]
    public class GL_DFLTACCVCHR
    {
        public string DAC_ANALYSIS1 { get; set; }
        public string DAC_ANALYSIS2 { get; set; }
        public string DAC_ANALYSIS3 { get; set; }
        public string DAC_ANALYSIS4 { get; set; }
        public string DAC_ANALYSIS5 { get; set; }
        public string DAC_COSTCNTR_CODE { get; set; }
        public string DAC_CO_CODE { get; set; }
        public string DAC_CREATEDBY { get; set; }
        public DateTime? DAC_CREATEDWHEN { get; set; }
        /// <summary>
        /// REPCURR1 to REPCURR5 are separate properties on each side, so code that loops over them
        /// must name each one, and nothing here ties them to DAC_EXCH_RATE.
        /// </summary>
        public decimal? DAC_CR_REPCURR1 { get; set; }
        public decimal? DAC_CR_REPCURR2 { get; set; }
        public decimal? DAC_CR_REPCURR3 { get; set; }
        public decimal? DAC_CR_REPCURR4 { get; set; }
        public decimal? DAC_CR_REPCURR5 { get; set; }
        public string DAC_CURR_CODE { get; set; }
        public string DAC_CUSTSUPP_CODE { get; set; }
        public string DAC_CUSTSUPP_TYPE { get; set; }
        public string DAC_DFLT_ACC_CODE { get; set; }
        /// <summary>
        /// As with DAC_DFLT_DR, null is not zero: null + 50m is null, while (DAC_DFLT_CR ?? 0m) +
        /// 50m gives 50m.
        /// </summary>
        public decimal? DAC_DFLT_CR { get; set; }
        public string DAC_DFLT_DESC { get; set; }
        public string DAC_DFLT_DESC_ARB { get; set; }
        public decimal? DAC_DFLT_DR { get; set; }
        public decimal? DAC_DR_REPCURR1 { get; set; }
        public decimal? DAC_DR_REPCURR2 { get; set; }
        public decimal? DAC_DR_REPCURR3 { get; set; }
        public decimal? DAC_DR_REPCURR4 { get; set; }
        public decimal? DAC_DR_REPCURR5 { get; set; }
        public decimal? DAC_EXCH_RATE { get; set; }
        public string DAC_MODIFIEDBY { get; set; }
        public DateTime? DAC_MODIFIEDWHEN { get; set; }
        public string DAC_PARTY_CODE { get; set; }
        /// <summary>
        /// A decimal? quantity accepts fractions and negatives, and the class sets no range.
        /// </summary>
        public decimal? DAC_QUANTITY { get; set; }
        public string DAC_REF { get; set; }
        public string DAC_SITE_CODE { get; set; }
        public decimal? DAC_TRANS_NO { get; set; }
        public string DAC_VCHRTITLE { get; set; }
        public string DAC_VCHRTYPE { get; set; }
        public string DAC_VCHR_DESC { get; set; }
        public string DAC_VCHR_NO { get; set; }
    }
}

/*
 * Holds the column values of one ACR_INVDTL row as public settable properties, with no
 * constructor, validation or behaviour, so the code that fills or reads it owns every rule about
 * the values. Text columns are string and numeric columns are decimal?, so every property starts
 * out null and an unset number stays distinct from zero. The class keeps only scalar values and
 * holds no reference to an ACR_INVMST or any other object. As a plain class it uses reference
 * equality, so two instances with equal values are still unequal under == and Equals.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of ACR_INVDTL (the customer invoice lines): a property per column.
    /// </summary>
    [Serializable]
    public class ACR_INVDTL
    {
        public string ID_CED_RULE { get; set; }
        /// <summary>
        /// decimal? arithmetic is lifted: if either operand is null the result is null. For
        /// example, ID_CED_UNITRATE * ID_QTY with a null unit rate gives null rather than 0, so use
        /// GetValueOrDefault() where zero is meant.
        /// </summary>
        public decimal? ID_CED_UNITRATE { get; set; }
        public string ID_COSTCNTR_CODE { get; set; }
        public string ID_CO_CODE { get; set; }
        public decimal? ID_CUSTOMDUTY_AMT { get; set; }
        public decimal? ID_CUSTOMDUTY_RATE { get; set; }
        public decimal? ID_DISC_AMT { get; set; }
        public decimal? ID_DISC_RATE { get; set; }
        public string ID_DISC_TYPE { get; set; }
        public decimal? ID_FRGTCHRG { get; set; }
        public decimal? ID_GROSSAMT { get; set; }
        public decimal? ID_LOADCHRG { get; set; }
        public string ID_NARR { get; set; }
        public decimal? ID_NETAMT { get; set; }
        public string ID_NO { get; set; }
        public decimal? ID_PACKCHRG { get; set; }
        /// <summary>
        /// ID_PERIOD is numeric while ID_YEAR is text, so periods compare as numbers but years
        /// compare as strings.
        /// </summary>
        public decimal? ID_PERIOD { get; set; }
        public decimal? ID_SALESTAX_AMT { get; set; }
        public decimal? ID_SALESTAX_RATE { get; set; }
        public string ID_SALESTAX_TYPE { get; set; }
        public string ID_SED_RULE { get; set; }
        public decimal? ID_SED_UNITRATE { get; set; }
        public string ID_SITE_CODE { get; set; }
        public decimal? ID_SPEXCSDUTY_AMT { get; set; }
        public decimal? ID_SPEXCSDUTY_RATE { get; set; }
        public decimal? ID_SRVCCHRG { get; set; }
        public decimal? ID_TAXABLE_AMT { get; set; }
        public decimal? ID_TOTAL_COSTING { get; set; }
        public decimal? ID_TRANSNO { get; set; }
        public decimal? ID_VAL_EXCLUD_STAX { get; set; }
        public string ID_YEAR { get; set; }
        public string ID_PRD_CODE { get; set; }
        public string ID_UNIT_CODE { get; set; }
        public decimal? ID_RATE { get; set; }
        /// <summary>
        /// Relational operators on nullable values return false when either side is null, so ID_QTY
        /// &gt; 0 and ID_QTY &lt;= 0 are both false for an unset quantity.
        /// </summary>
        public decimal? ID_QTY { get; set; }
        public decimal? ID_FURTHERTAX_RATE { get; set; }
        public decimal? ID_FURTHERTAX_AMT { get; set; }
        public decimal? ID_EXCISEDUTYRATE { get; set; }
        public decimal? ID_EXCISEDUTYAMT { get; set; }
        public decimal? ID_WHTRATE { get; set; }
        public decimal? ID_WHTAMT { get; set; }
        public string ID_PARTY_CODE { get; set; }
        public string ID_STSP_TYPE { get; set; }
        public decimal? ID_STSP_RATE { get; set; }
        public decimal? ID_STSP_AMT { get; set; }
        public string ID_STSP_ACC { get; set; }
        public string ID_ANALYSIS1 { get; set; }
    }
}

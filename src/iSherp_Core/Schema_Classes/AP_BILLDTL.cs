/*
 * Holds one AP_BILLDTL row as public settable properties, with no constructor or logic, and every
 * property is null until assigned. Most numeric columns are decimal?, but BD_CUSTOMDUTY_AMT,
 * BD_SB_SER_NO, BD_SED_UNITRATE, BD_SETOFF_QTY, the BD_SPEXCSDUTY pair, BD_TOTAL_COSTING and
 * BD_VAL_EXCLUD_STAX are int?, so those hold whole numbers only. The BD_PARENTREF* and BD_GD_*
 * groups and the CNT, REG, SCT and TRM codes are plain values, not references to other objects.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_BILLDTL: a property per column.
    /// </summary>
    [Serializable]
    public class AP_BILLDTL
    {
        public string BD_ADV_ACC { get; set; }
        public decimal? BD_ADV_AMT { get; set; }
        public decimal? BD_ADV_RATE { get; set; }
        public DateTime? BD_AGING_DT { get; set; }
        public decimal? BD_AGING_TAG { get; set; }
        public string BD_CED_RULE { get; set; }
        public decimal? BD_CED_UNITRATE { get; set; }
        public decimal? BD_CHQ_SETOFF_AMT { get; set; }
        public string BD_CHQ_SETOFF_TAG { get; set; }
        public string BD_COSTCNTR_CODE { get; set; }
        public string BD_CO_CODE { get; set; }
        /// <summary>
        /// BD_CUSTOMDUTY_AMT is int? while BD_CUSTOMDUTY_RATE is decimal?. Storing a decimal result
        /// here needs an explicit cast, which truncates toward zero: (int)12.75m gives 12 and
        /// (int)-12.75m gives -12. A decimal beyond the Int32 range makes that cast throw
        /// OverflowException.
        /// </summary>
        public int? BD_CUSTOMDUTY_AMT { get; set; }
        public decimal? BD_CUSTOMDUTY_RATE { get; set; }
        public string BD_DEBIT_ACC { get; set; }
        public decimal? BD_DISC_AMT { get; set; }
        public decimal? BD_DISC_RATE { get; set; }
        public string BD_DISC_TYPE { get; set; }
        public string BD_DOCNAME { get; set; }
        public decimal? BD_EXCLSIV_TXAMT_PYBL { get; set; }
        public decimal? BD_EXCLSIV_TXAMT_SETOFF { get; set; }
        public decimal? BD_EXCSDUTY_AMT { get; set; }
        public decimal? BD_EXCSDUTY_RATE { get; set; }
        public string BD_FILENAME { get; set; }
        public decimal? BD_FRGTCHRG { get; set; }
        public decimal? BD_FURTAX_AMT { get; set; }
        public decimal? BD_FURTAX_RATE { get; set; }
        public string BD_FUR_AC { get; set; }
        public string BD_GD_NO { get; set; }
        /// <summary>
        /// BD_GD_PERIOD and BD_GD_TRANSNO are decimal? while BD_GD_NO, BD_GD_SITE_CODE and
        /// BD_GD_YEAR are strings, so this group mixes numeric and text comparison.
        /// </summary>
        public decimal? BD_GD_PERIOD { get; set; }
        public string BD_GD_SITE_CODE { get; set; }
        public decimal? BD_GD_TRANSNO { get; set; }
        public string BD_GD_YEAR { get; set; }
        public decimal? BD_GROSS_AMT { get; set; }
        public decimal? BD_INVOICE_AMOUNT { get; set; }
        public decimal? BD_LOADCHRG { get; set; }
        public string BD_NARR { get; set; }
        public decimal? BD_NET_AMT { get; set; }
        public string BD_NO { get; set; }
        public decimal? BD_PACKCHRG { get; set; }
        public string BD_PARENTREFDOCCODE { get; set; }
        public string BD_PARENTREFDOCNO { get; set; }
        public string BD_PARENTREFDOCTYPE { get; set; }
        /// <summary>
        /// BD_PARENTREFPER is decimal?, but BD_PARENTREFSEQNO is a string, so sequence numbers in
        /// this group order by characters, not by value.
        /// </summary>
        public decimal? BD_PARENTREFPER { get; set; }
        public string BD_PARENTREFSEQNO { get; set; }
        public string BD_PARENTREFYEAR { get; set; }
        public string BD_PARTY_CODE { get; set; }
        public decimal? BD_PERIOD { get; set; }
        public string BD_PRD_CODE { get; set; }
        public string BD_PRODANALYSIS1 { get; set; }
        public string BD_PRODANALYSIS2 { get; set; }
        public string BD_PRODANALYSIS3 { get; set; }
        public string BD_PRODANALYSIS4 { get; set; }
        public string BD_PRODANALYSIS5 { get; set; }
        public decimal? BD_PRT_STAX_AMT { get; set; }
        public string BD_PRT_STSP_ACC { get; set; }
        public decimal? BD_QTY_ORD { get; set; }
        public decimal? BD_QTY_RECVD { get; set; }
        public decimal? BD_RATE { get; set; }
        public decimal? BD_SALESTAX_AMT { get; set; }
        public decimal? BD_SALESTAX_RATE { get; set; }
        public string BD_SALESTAX_TYPE { get; set; }
        public decimal? BD_SALES_TAX_PYBLE { get; set; }
        public decimal? BD_SALES_TAX_SETOFF { get; set; }
        public int? BD_SB_SER_NO { get; set; }
        public string BD_SED_RULE { get; set; }
        /// <summary>
        /// BD_SED_UNITRATE is int?, unlike BD_CED_UNITRATE, which is decimal?, so a unit rate such
        /// as 2.5 cannot be held here; casting it stores 2.
        /// </summary>
        public int? BD_SED_UNITRATE { get; set; }
        /// <summary>
        /// BD_SETOFF_QTY is int? while BD_QTY_ORD and BD_QTY_RECVD are decimal?. Mixing them in
        /// arithmetic promotes the int to decimal, and the result is decimal?, which is null if
        /// either side is null.
        /// </summary>
        public int? BD_SETOFF_QTY { get; set; }
        public string BD_SETOFF_TAG { get; set; }
        public string BD_SITE_CODE { get; set; }
        /// <summary>
        /// Both BD_SPEXCSDUTY values are int?, while the BD_EXCSDUTY amount and rate are decimal?,
        /// so the two duty pairs cannot share one numeric type in code that handles both.
        /// </summary>
        public int? BD_SPEXCSDUTY_AMT { get; set; }
        public int? BD_SPEXCSDUTY_RATE { get; set; }
        public decimal? BD_SRVCCHRG { get; set; }
        public string BD_STAXAPPLY { get; set; }
        public string BD_STSP_ACC { get; set; }
        public decimal? BD_STSP_AMT { get; set; }
        public decimal? BD_STSP_RATE { get; set; }
        public string BD_STSP_TYPE { get; set; }
        public DateTime? BD_SUPDELVR_DT { get; set; }
        public DateTime? BD_SUPPINV_DT { get; set; }
        public string BD_SUPP_INV { get; set; }
        public decimal? BD_TAXABLE_AMT { get; set; }
        public string BD_TAXEXMPTREASON { get; set; }
        /// <summary>
        /// ID_TOTAL_COSTING in ACR_INVDTL is decimal?, but this is int?, so copying that value
        /// across needs a cast that drops the fraction.
        /// </summary>
        public int? BD_TOTAL_COSTING { get; set; }
        public decimal? BD_TRANSNO { get; set; }
        public string BD_UNIT_CODE { get; set; }
        /// <summary>
        /// BD_VAL_EXCLUD_STAX is int?, whereas ID_VAL_EXCLUD_STAX in ACR_INVDTL is decimal?. The
        /// same cast and truncation rule applies when moving a value between them.
        /// </summary>
        public int? BD_VAL_EXCLUD_STAX { get; set; }
        public decimal? BD_WHTRATE { get; set; }
        public string BD_WHT_TYPE { get; set; }
        public string BD_YEAR { get; set; }
        public string CNT_CODE { get; set; }
        public string REG_CODE { get; set; }
        public string SCT_CODE { get; set; }
        public string TRM_CODE { get; set; }
    }
}

/*
 * Holds one AP_PRODUCT row as settable properties with no logic or checks. Most columns are
 * strings ending in _AC or _ACC. Rates and defaults are nullable decimals, and the audit columns
 * are nullable DateTime values, so an unset number or date reads as null rather than 0 or
 * DateTime.MinValue. [Serializable] makes each property part of the serialized form.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_PRODUCT: a property per column.
    /// </summary>
    [Serializable]
    public class AP_PRODUCT
    {
        public string PROD_ADV_AC { get; set; }
        public string PROD_BUY_UNIT_CODE { get; set; }
        public string PROD_CEDADV_AC { get; set; }
        public string PROD_CEDADV_ACC { get; set; }
        public string PROD_CEDEXP_AC { get; set; }
        public string PROD_CODE { get; set; }
        public string PROD_CO_CODE { get; set; }
        public string PROD_CREATEDBY { get; set; }
        public DateTime? PROD_CREATEDWHEN { get; set; }
        public string PROD_CSTOFGD_AC { get; set; }
        /// <summary>
        /// The PROD_DEF* numbers are all decimal? except PROD_DEFREF_VAL, which is a string, so it
        /// cannot be read or summed the way its neighbours are.
        /// </summary>
        public decimal? PROD_DEFCED { get; set; }
        public decimal? PROD_DEFDISC_RATE { get; set; }
        public decimal? PROD_DEFPUR_RATE { get; set; }
        public string PROD_DEFREF_VAL { get; set; }
        public decimal? PROD_DEFSTX_RATE { get; set; }
        public decimal? PROD_DEFWHT { get; set; }
        public string PROD_DESC { get; set; }
        public string PROD_DISCDR_AC { get; set; }
        public string PROD_FUR_AC { get; set; }
        public string PROD_HSCODE { get; set; }
        public string PROD_INV_AC { get; set; }
        public string PROD_ISSERVICE { get; set; }
        public decimal? PROD_LVL { get; set; }
        public string PROD_MODIFIEDBY { get; set; }
        public DateTime? PROD_MODIFIEDWHEN { get; set; }
        public string PROD_NATURE { get; set; }
        public string PROD_REF_AC { get; set; }
        public string PROD_SALES_AC { get; set; }
        public string PROD_SED_AC { get; set; }
        public string PROD_SITE_CODE { get; set; }
        public string PROD_STAXEXP_AC { get; set; }
        public string PROD_STAX_INCL_CED { get; set; }
        /// <summary>
        /// The other PROD_STAX_INCL_* columns are strings, but this one is a decimal?, so code that
        /// tests these flags together must read this one as a number.
        /// </summary>
        public decimal? PROD_STAX_INCL_CHRGS { get; set; }
        public string PROD_STAX_INCL_DISC { get; set; }
        public string PROD_STAX_INCL_SED { get; set; }
        public string PROD_STPAY_ACC { get; set; }
        public string PROD_STXPAYB_AC { get; set; }
        public string PROD_TYPE { get; set; }
        public string PROD_WHT_AC { get; set; }
    }
}

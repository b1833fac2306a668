/*
 * Holds one GL_SUPPLIER row as a flat set of public auto-properties, mostly strings.
 * SUP_CREDITLIMIT, SUP_REF1, SUP_REF2, SUP_REGTYPE, SUP_SALTAX_RATE, SUP_STAX_STSP and
 * SUP_STSP_RATE are decimal?, and the four date fields are DateTime?. The class does no
 * validation, derivation or defaulting, so every value is exactly what outside code assigned, and
 * [Serializable] lets the whole row be serialized as one object.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_SUPPLIER: a property per column.
    /// </summary>
    [Serializable]
    public class GL_SUPPLIER
    {
        /// <summary>
        /// ALLOW_CHKBOOK is the one property without the SUP_ prefix; refer to it exactly as
        /// spelled.
        /// </summary>
        public string ALLOW_CHKBOOK { get; set; }
        public string SUP_ACTIVE_TAG { get; set; }
        public string SUP_AC_OPERATION { get; set; }
        public string SUP_AC_PURPOSE { get; set; }
        public string SUP_ADD { get; set; }
        public string SUP_ADD_ARB { get; set; }
        public string SUP_BANKACCCODE { get; set; }
        public string SUP_BANKACCDESC { get; set; }
        public string SUP_BANKACC_NO { get; set; }
        public string SUP_BANK_REF1 { get; set; }
        public string SUP_BANK_REF2 { get; set; }
        public string SUP_BANK_REF3 { get; set; }
        public string SUP_BANK_REF4 { get; set; }
        public string SUP_BUSINESSNAT { get; set; }
        public string SUP_CDC_NO { get; set; }
        public string SUP_CED_GLCODE { get; set; }
        public string SUP_CIRCLE { get; set; }
        public string SUP_CNIC { get; set; }
        /// <summary>
        /// null is distinct from DateTime.MinValue; check HasValue before reading .Value, which
        /// throws InvalidOperationException on null.
        /// </summary>
        public DateTime? SUP_CNIC_DATE { get; set; }
        public string SUP_CODE { get; set; }
        public string SUP_CONSM_REGNO { get; set; }
        public string SUP_CONTACT_ARB { get; set; }
        public string SUP_CONT_PERSON { get; set; }
        public string SUP_CO_CODE { get; set; }
        public string SUP_CO_STATUS { get; set; }
        public string SUP_CREATEDBY { get; set; }
        public DateTime? SUP_CREATEDWHEN { get; set; }
        public decimal? SUP_CREDITLIMIT { get; set; }
        /// <summary>
        /// Stored as string, unlike the decimal? SUP_CREDITLIMIT, so comparing it with a number
        /// needs parsing. Under a dot-decimal culture, decimal.Parse("1500.50") gives 1500.50m, and
        /// non-numeric text throws FormatException.
        /// </summary>
        public string SUP_CRNT_BAL { get; set; }
        public string SUP_CR_PER { get; set; }
        public string SUP_CTY_CNT_CODE { get; set; }
        public string SUP_CUST_TYPE { get; set; }
        public string SUP_EDUCATION { get; set; }
        public string SUP_E_MAIL { get; set; }
        public string SUP_FATHER_NAME { get; set; }
        public string SUP_FAX { get; set; }
        public string SUP_GENDER { get; set; }
        public string SUP_GL_CODE { get; set; }
        public string SUP_HOLDMAIL { get; set; }
        public string SUP_MOBILENO { get; set; }
        public string SUP_MODIFIEDBY { get; set; }
        public DateTime? SUP_MODIFIEDWHEN { get; set; }
        public string SUP_NATIONALITY { get; set; }
        public string SUP_NEXTOFKINS { get; set; }
        public string SUP_NOTE { get; set; }
        public string SUP_NOTE_ARB { get; set; }
        public string SUP_NTN { get; set; }
        public string SUP_OCCUPATION { get; set; }
        public string SUP_PHONE { get; set; }
        /// <summary>
        /// SUP_REF1 and SUP_REF2 are decimal? while SUP_REF3 to SUP_REF9 are strings, so the
        /// numbered refs cannot be handled as one type.
        /// </summary>
        public decimal? SUP_REF1 { get; set; }
        public decimal? SUP_REF2 { get; set; }
        public string SUP_REF3 { get; set; }
        public string SUP_REF4 { get; set; }
        public string SUP_REF5 { get; set; }
        public string SUP_REF6 { get; set; }
        public string SUP_REF7 { get; set; }
        public string SUP_REF8 { get; set; }
        public string SUP_REF9 { get; set; }
        public DateTime? SUP_REF_DATE { get; set; }
        public string SUP_REF_NO { get; set; }
        public decimal? SUP_REGTYPE { get; set; }
        public string SUP_RESIDENT { get; set; }
        public string SUP_SALESTAXREGNO { get; set; }
        /// <summary>
        /// SUP_SALTAX_RATE and SUP_STSP_RATE are decimal?, so a value like 17.5 is held exactly. A
        /// null rate makes any product with it null, so 1000m times null is null.
        /// </summary>
        public decimal? SUP_SALTAX_RATE { get; set; }
        /// <summary>
        /// SUP_SAL_TAXABLE, SUP_RESIDENT and SUP_HOLDMAIL are strings rather than bool, so any text
        /// or null is accepted.
        /// </summary>
        public string SUP_SAL_TAXABLE { get; set; }
        public string SUP_SBP_CODE { get; set; }
        public string SUP_SITE_CODE { get; set; }
        public decimal? SUP_STAX_STSP { get; set; }
        public string SUP_STSP_ACCCODE { get; set; }
        public decimal? SUP_STSP_RATE { get; set; }
        public string SUP_ST_GLCODE { get; set; }
        public string SUP_TAXEXMPTREASON { get; set; }
        public string SUP_TAX_CR_ACC { get; set; }
        public string SUP_TRANSFERTAG { get; set; }
        public string SUP_WHTTYPE { get; set; }
        public string SUP_ZIP { get; set; }
        public string SUP_ZONE { get; set; }
    }
}

/*
 * Holds one AP_CUSTSUPPLIER row as public settable properties and no logic, with every value
 * starting null. Most columns are strings, including flags such as CST_ACTIVE and CST_BOTH and
 * identifiers such as CST_NTN and CST_CNIC, so any leading zeros and separators in them are kept
 * exactly as assigned. Rates and levels are decimal?, CST_CRLIMIT is int?, and the two timestamps
 * are DateTime?.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_CUSTSUPPLIER: a property per column.
    /// </summary>
    [Serializable]
    public class AP_CUSTSUPPLIER
    {
        public string CST_ACTIVE { get; set; }
        public string CST_ADDRESS { get; set; }
        public string CST_ADVANCE_AC { get; set; }
        public decimal? CST_ADV_RATE { get; set; }
        public string CST_BANKACCCODE { get; set; }
        public string CST_BANKACCDESC { get; set; }
        public string CST_BOTH { get; set; }
        public string CST_BRNCH_CODE { get; set; }
        public string CST_BRNCH_NAME { get; set; }
        public string CST_BUSNATURE { get; set; }
        public string CST_CIRCLE { get; set; }
        public string CST_CITYCODE { get; set; }
        public decimal? CST_CLDAYS { get; set; }
        public string CST_CNIC { get; set; }
        public string CST_CODE { get; set; }
        public string CST_CODE_MASK { get; set; }
        public string CST_CONREG { get; set; }
        public string CST_CONTPERSON { get; set; }
        public string CST_COSTCNTR_CODE { get; set; }
        public string CST_CO_CODE { get; set; }
        public string CST_CO_STATUS { get; set; }
        public string CST_CREATEDBY { get; set; }
        public DateTime? CST_CREATEDWHEN { get; set; }
        /// <summary>
        /// CST_CRLIMIT is int?, so it holds only whole numbers within the Int32 range. Comparing a
        /// decimal? amount against it promotes it to decimal, and a null limit makes amount &gt;
        /// CST_CRLIMIT false rather than true.
        /// </summary>
        public int? CST_CRLIMIT { get; set; }
        public string CST_EMAIL { get; set; }
        public string CST_FAX { get; set; }
        public string CST_FURTAX_ACC { get; set; }
        public decimal? CST_FURTHERTAX_RATE { get; set; }
        public string CST_GRPDTL { get; set; }
        public decimal? CST_LEVEL { get; set; }
        public string CST_LNKCODE { get; set; }
        public string CST_LNKSCM { get; set; }
        public string CST_MODIFIEDBY { get; set; }
        public DateTime? CST_MODIFIEDWHEN { get; set; }
        public string CST_NATIONALITY { get; set; }
        public string CST_NATURE { get; set; }
        public string CST_NTN { get; set; }
        public string CST_PHONE { get; set; }
        public string CST_REF { get; set; }
        public string CST_SEGCODE { get; set; }
        public string CST_SITE_CODE { get; set; }
        /// <summary>
        /// CST_STAX_STSP is decimal?, whereas the neighbouring CST_STSP_TYPE and CST_STSP_ACCCODE
        /// are strings.
        /// </summary>
        public decimal? CST_STAX_STSP { get; set; }
        public string CST_STSP_ACCCODE { get; set; }
        public decimal? CST_STSP_RATE { get; set; }
        public string CST_STSP_TYPE { get; set; }
        public string CST_TAXEXPTREASON { get; set; }
        public string CST_TAXREGISTRATION { get; set; }
        public string CST_TITLE { get; set; }
        public string CST_TXCREDITAC { get; set; }
        public string CST_TYPE { get; set; }
        public string CST_WHTTYPE { get; set; }
        public string CST_ZONE { get; set; }
        public string CST_ZPCODE { get; set; }
        public string CS_CSTTYPE_CODE { get; set; }
        public string DVN_CODE { get; set; }
    }
}

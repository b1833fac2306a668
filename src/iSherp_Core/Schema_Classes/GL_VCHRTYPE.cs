/*
 * Stores one record, almost entirely as string tags and texts. VT_FINALAPP_LVL, VT_FOOTER_LINE and
 * VT_LOGO_VERSION are decimal?, and the two stamps are DateTime?. The class only carries values,
 * so what a tag's value means is settled by the code that reads it.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_VCHRTYPE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_VCHRTYPE
    {
        /// <summary>
        /// Every *_TAG and flag is a string, so a test like tag == "Y" is an ordinal,
        /// case-sensitive match: "y", " Y" and null all fail it.
        /// </summary>
        public string VT_ACCTITLE_TAG { get; set; }
        public string VT_ACC_CODE_TAG { get; set; }
        public string VT_ACKNOWLEDGE_DESC { get; set; }
        public string VT_ACKNOWLEDGE_TAG { get; set; }
        public string VT_ACTIVE { get; set; }
        public string VT_ANALYSIS1_TAG { get; set; }
        public string VT_ANALYSIS2_TAG { get; set; }
        public string VT_ANALYSIS3_TAG { get; set; }
        public string VT_ANALYSIS4_TAG { get; set; }
        public string VT_ANALYSIS5_TAG { get; set; }
        /// <summary>
        /// Each ..._DESC text here sits beside a ..._TAG string (APPROVEDBY, AUDITEDBY, and later
        /// PREPAREDBY, RECEIVEDBY and VERIFIEDBY). The two members of a pair are set and read
        /// separately.
        /// </summary>
        public string VT_APPROVEDBY_DESC { get; set; }
        public string VT_APPROVEDBY_TAG { get; set; }
        public string VT_ASSIGNCHQNO { get; set; }
        public string VT_AUDITEDBY_DESC { get; set; }
        public string VT_AUDITEDBY_TAG { get; set; }
        public string VT_AUTO_NO { get; set; }
        public string VT_AUTO_SYSNO { get; set; }
        public string VT_CANCEL_VCHRTYPE { get; set; }
        public string VT_CC_TITLE_TAG { get; set; }
        public string VT_CODE { get; set; }
        public string VT_COSTCNTR_TAG { get; set; }
        public string VT_CO_CODE { get; set; }
        public string VT_CREATEDBY { get; set; }
        public DateTime? VT_CREATEDWHEN { get; set; }
        public string VT_CURR_CODE { get; set; }
        public string VT_CUSTSUPP_TAG { get; set; }
        public string VT_DATETIME_TAG { get; set; }
        public string VT_DFLT_ACCOUNT { get; set; }
        public string VT_DFLT_NARRATION { get; set; }
        /// <summary>
        /// VT_FINALAPP_LVL is decimal? while GL_VCHRTYPEUSER.VTU_VERLVL is a string, so comparing
        /// them needs a conversion. Utilities.ConvertDecimalStrToInt turns "3.00" into 3 and
        /// returns 0 for null or empty text.
        /// </summary>
        public decimal? VT_FINALAPP_LVL { get; set; }
        public string VT_FININFO_TAG { get; set; }
        public decimal? VT_FOOTER_LINE { get; set; }
        public string VT_INIT_AT_PER_END { get; set; }
        public string VT_INIT_AT_PER_SYS { get; set; }
        public string VT_ISOTEXT { get; set; }
        public string VT_ISOTEXT_TAG { get; set; }
        public string VT_LOGO_TAG { get; set; }
        /// <summary>
        /// A new object has VT_LOGO_VERSION and VT_FOOTER_LINE null, not 0, so reading .Value
        /// without a HasValue check throws InvalidOperationException.
        /// </summary>
        public decimal? VT_LOGO_VERSION { get; set; }
        public string VT_MEMO { get; set; }
        public DateTime? VT_MODIFIEDWHEN { get; set; }
        public string VT_PARTY_PRN { get; set; }
        public string VT_PAYEE_NARR { get; set; }
        public string VT_POST_STATUS { get; set; }
        public string VT_PREPAREDBY_DESC { get; set; }
        public string VT_PREPAREDBY_TAG { get; set; }
        public string VT_PREPAREDBY_UID { get; set; }
        public string VT_PRN_AMTWORDS { get; set; }
        public string VT_QTY_TAG { get; set; }
        public string VT_RECEIVEDBY_DESC { get; set; }
        public string VT_RECEIVEDBY_TAG { get; set; }
        public string VT_REF_TAG { get; set; }
        public string VT_SHORT_NAME { get; set; }
        public string VT_SHOWDRCR_TAG { get; set; }
        public string VT_SHOW_SYSVCHRNO { get; set; }
        public string VT_SHOW_TRANSNARR { get; set; }
        public string VT_SHOW_VCHRNUMBER { get; set; }
        public string VT_SITE_CODE { get; set; }
        public string VT_SORTVCHR_ACCCODE { get; set; }
        public string VT_SYSTYPE { get; set; }
        public string VT_SYSTYPE_PRN { get; set; }
        public string VT_TITLE { get; set; }
        public string VT_TRANSNARR_TAG { get; set; }
        public string VT_UNAPPROVE_TAG { get; set; }
        /// <summary>
        /// Six VERIFIEDn and VERIFIEDn_TAG pairs follow as separate properties, not an array. Code
        /// handling level n must name its pair directly, and a seventh level would need two new
        /// properties.
        /// </summary>
        public string VT_VERIFIED1 { get; set; }
        public string VT_VERIFIED1_TAG { get; set; }
        public string VT_VERIFIED2 { get; set; }
        public string VT_VERIFIED2_TAG { get; set; }
        public string VT_VERIFIED3 { get; set; }
        public string VT_VERIFIED3_TAG { get; set; }
        public string VT_VERIFIED4 { get; set; }
        public string VT_VERIFIED4_TAG { get; set; }
        public string VT_VERIFIED5 { get; set; }
        public string VT_VERIFIED5_TAG { get; set; }
        public string VT_VERIFIED6 { get; set; }
        public string VT_VERIFIED6_TAG { get; set; }
        public string VT_VERIFIEDBY_DESC { get; set; }
        public string VT_VERIFIEDBY_TAG { get; set; }
        public string VT_VERIFIEDBY_UID { get; set; }
        /// <summary>
        /// VT_VERSEQ is plain text, and nothing in the class relates it to the six VERIFIEDn
        /// properties.
        /// </summary>
        public string VT_VERSEQ { get; set; }
    }
}

/*
 * Carries the 43 GL_COINFO column values in settable auto-properties with no logic. All are
 * strings except the two DateTime? fields, so the instance only holds data, and [Serializable]
 * lets it be serialized whole.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_COINFO: a property per column.
    /// </summary>
    [Serializable]
    public class GL_COINFO
    {
        public string CI_ADD { get; set; }
        public string CI_ADDRESS_OTHER { get; set; }
        public string CI_CIRCLE { get; set; }
        public string CI_CODE { get; set; }
        public string CI_CONT_CNIC { get; set; }
        public string CI_CONT_DESIG { get; set; }
        public string CI_CONT_PERSON { get; set; }
        public string CI_CO_REG { get; set; }
        public string CI_CREATEDBY { get; set; }
        /// <summary>
        /// The class fills neither this nor CI_MODIFIEDWHEN itself; both stay null until assigned,
        /// and null is distinct from DateTime.MinValue.
        /// </summary>
        public DateTime? CI_CREATEDWHEN { get; set; }
        public string CI_CTY_CNT_CODE { get; set; }
        public string CI_EMAIL { get; set; }
        public string CI_EMAIL_OTHER { get; set; }
        public string CI_FAX { get; set; }
        public string CI_FAX_OTHER { get; set; }
        public string CI_FORM_OF_BUSI { get; set; }
        /// <summary>
        /// The five CR and five DR properties are separate strings with no array or indexer, so
        /// code that picks one by number must map the number to the property itself, for example 3
        /// to CI_GAINLOSS_CR3.
        /// </summary>
        public string CI_GAINLOSS_CR1 { get; set; }
        public string CI_GAINLOSS_CR2 { get; set; }
        public string CI_GAINLOSS_CR3 { get; set; }
        public string CI_GAINLOSS_CR4 { get; set; }
        public string CI_GAINLOSS_CR5 { get; set; }
        public string CI_GAINLOSS_DR1 { get; set; }
        public string CI_GAINLOSS_DR2 { get; set; }
        public string CI_GAINLOSS_DR3 { get; set; }
        public string CI_GAINLOSS_DR4 { get; set; }
        public string CI_GAINLOSS_DR5 { get; set; }
        /// <summary>
        /// Stored as text, not bool, so any string, including null, is accepted.
        /// </summary>
        public string CI_INACTIVE { get; set; }
        public string CI_ISO { get; set; }
        public string CI_LMTOCODE { get; set; }
        public string CI_LMTONAME { get; set; }
        public string CI_MODIFIEDBY { get; set; }
        public DateTime? CI_MODIFIEDWHEN { get; set; }
        public string CI_NAME { get; set; }
        public string CI_NTN { get; set; }
        public string CI_PHONE { get; set; }
        public string CI_PHONE_OTHER { get; set; }
        public string CI_PROFITLOSS_ACCOUNT { get; set; }
        public string CI_SALESTAXREGNO { get; set; }
        public string CI_SHORTNAME { get; set; }
        public string CI_VT_CODE { get; set; }
        public string CI_WEBSITE { get; set; }
        public string CI_ZIP { get; set; }
        public string CI_ZONE { get; set; }
    }
}

/*
 * Holds one GL_CHARTOFACC row as settable properties with no logic. Flags such as CA_ACTIVE_TAG,
 * CA_ISNEGATIVE and CA_IS_FC_TRANS are strings, while CA_FC_GL_TAG, CA_BGT_ENTRY_LVL and
 * CA_CREDIT_PER are int? and CA_LVL is a decimal?, so level and flag columns are not read alike.
 * [Serializable] puts each property in the serialized form.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CHARTOFACC: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CHARTOFACC
    {
        public string CA_ACCOUNT_TYPE { get; set; }
        public string CA_ACC_CODE { get; set; }
        public string CA_ACC_CODE_MASK { get; set; }
        public string CA_ACTIVE_TAG { get; set; }
        /// <summary>
        /// These are four separate level strings, and nothing here ties them to CA_LVL.
        /// </summary>
        public string CA_AC_LVL1 { get; set; }
        public string CA_AC_LVL2 { get; set; }
        public string CA_AC_LVL3 { get; set; }
        public string CA_AC_LVL4 { get; set; }
        public int? CA_BGT_ENTRY_LVL { get; set; }
        public string CA_COSTCNTR { get; set; }
        public string CA_CO_CODE { get; set; }
        public DateTime? CA_CREATEDWHEN { get; set; }
        /// <summary>
        /// CA_CREATE_DT and CA_LS_TRANS_DT each have a string *_HIJ companion. The DateTime and the
        /// string are set separately, and nothing here keeps them in step.
        /// </summary>
        public DateTime? CA_CREATE_DT { get; set; }
        public string CA_CREATE_DT_HIJ { get; set; }
        public int? CA_CREDIT_PER { get; set; }
        public int? CA_FC_GL_TAG { get; set; }
        public string CA_FC_RATE_TYPE { get; set; }
        public string CA_ISNEGATIVE { get; set; }
        public string CA_ISQUANTITY { get; set; }
        public string CA_IS_FC_TRANS { get; set; }
        public string CA_LINKEDSPI { get; set; }
        public DateTime? CA_LS_TRANS_DT { get; set; }
        public string CA_LS_TRANS_DT_HIJ { get; set; }
        public decimal? CA_LVL { get; set; }
        public string CA_MODIFIEDBY { get; set; }
        public DateTime? CA_MODIFIEDWHEN { get; set; }
        public string CA_NATURE { get; set; }
        public string CA_OPENITEM { get; set; }
        public string CA_SEC_ACC_CODE { get; set; }
        public string CA_SITE_CODE { get; set; }
        public string CA_TITLE { get; set; }
        public string CA_TITLE_ARB { get; set; }
        public string CA_TYPE { get; set; }
    }
}

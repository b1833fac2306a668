/*
 * Holds one GI_USERS row as settable properties with no logic. Every USR_ALLOW_*,
 * USR_OVERWRITE_AUTO* and *_PAYTYPE column is a nullable decimal rather than a bool, so a caller
 * must decide how null and each number are read. USR_LANGUAGE and USR_SYS_ALERT are int? instead.
 * [Serializable] puts every property in the serialized form.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GI_USERS: a property per column.
    /// </summary>
    [Serializable]
    public class GI_USERS
    {
        /// <summary>
        /// This is the only property with the URS_ prefix where every other uses USR_, so a lookup
        /// by the USR_ prefix misses it.
        /// </summary>
        public decimal? URS_ALLOW_MAX_RATE { get; set; }
        public decimal? USR_ACPBILL_PAYTYPE { get; set; }
        /// <summary>
        /// USR_ACTIVE_TAG is a string, while other tags such as USR_CONNDB_TAG and USR_WIN_ID_TAG
        /// are decimal?, so the two kinds are tested differently.
        /// </summary>
        public string USR_ACTIVE_TAG { get; set; }
        public decimal? USR_ALLOW_DTR { get; set; }
        public decimal? USR_ALLOW_GL_IMP { get; set; }
        public decimal? USR_ALLOW_ITEM_GL { get; set; }
        public decimal? USR_ALLOW_RECON_TAG { get; set; }
        public decimal? USR_BYPASS_AUTOCLOSEDAY { get; set; }
        public decimal? USR_CONNDB_TAG { get; set; }
        public string USR_CREATEDBY { get; set; }
        public DateTime? USR_CREATEDWHEN { get; set; }
        public string USR_CRNT_CO_CODE { get; set; }
        public decimal? USR_CRNT_PER { get; set; }
        public string USR_CRNT_YEAR { get; set; }
        public decimal? USR_CROSS_CHQ { get; set; }
        public string USR_DEPTCODE { get; set; }
        public string USR_DESIGCODE { get; set; }
        public string USR_DOCNO_PREFIX { get; set; }
        public string USR_EMAIL { get; set; }
        public string USR_EMP_CODE { get; set; }
        public string USR_GRP { get; set; }
        public decimal? USR_HR_BACKDATE { get; set; }
        public string USR_ID { get; set; }
        public int? USR_LANGUAGE { get; set; }
        public decimal? USR_LOCKOUTTIME { get; set; }
        public DateTime? USR_LS_LOG_DT { get; set; }
        public string USR_MOBLE_NO { get; set; }
        /// <summary>
        /// There is a USR_CREATEDBY but no USR_MODIFIEDBY, so only the time of modification is kept
        /// here.
        /// </summary>
        public DateTime? USR_MODIFIEDWHEN { get; set; }
        public string USR_NAME { get; set; }
        public decimal? USR_OPB_UNALWD_YRS { get; set; }
        public decimal? USR_OTHER_PAYTYPE { get; set; }
        public decimal? USR_OVERWRITE_AUTO { get; set; }
        public decimal? USR_OVERWRITE_AUTO_CUST { get; set; }
        public decimal? USR_OVERWRITE_AUTO_SUP { get; set; }
        public decimal? USR_POSTDATE_CHQ { get; set; }
        /// <summary>
        /// This property is separate from USR_POSTDATE_CHQ, and the two hold independent values.
        /// </summary>
        public decimal? USR_PSTDT_CHQ { get; set; }
        public DateTime? USR_PW_CHANGEDATE { get; set; }
        public string USR_REPORT_ID { get; set; }
        public string USR_REPORT_ID_GL { get; set; }
        public decimal? USR_SCMBILL_PAYTYPE { get; set; }
        public decimal? USR_SITE_ADMIN { get; set; }
        public int? USR_SYS_ALERT { get; set; }
        public decimal? USR_TMPCLOSPER_TAG { get; set; }
        public decimal? USR_VENDOR_PAYTYPE { get; set; }
        public string USR_WIN_ID { get; set; }
        public decimal? USR_WIN_ID_TAG { get; set; }
    }
}

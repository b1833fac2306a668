/*
 * Links DSU_USERID, DSU_TYPE_CODE and a decimal? DSU_DOCID to the access and edit strings,
 * alongside created and modified stamps.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of PKG_DOCSETDTL_USR: a property per column.
    /// </summary>
    [Serializable]
    public class PKG_DOCSETDTL_USR
    {
        public string DSU_ACCESS { get; set; }
        public string DSU_CREATEDBY { get; set; }
        public DateTime? DSU_CREATEDWHEN { get; set; }
        /// <summary>
        /// PKG_DOCSETUP_DTL.DSD_DOCID is also decimal?, so the two compare directly. Under the
        /// lifted ==, two nulls compare as equal.
        /// </summary>
        public decimal? DSU_DOCID { get; set; }
        public string DSU_DOC_NAME { get; set; }
        public string DSU_EDIT_VER { get; set; }
        public string DSU_MODIFIEDBY { get; set; }
        public DateTime? DSU_MODIFIEDWHEN { get; set; }
        public string DSU_TYPE_CODE { get; set; }
        public string DSU_USERID { get; set; }
    }
}

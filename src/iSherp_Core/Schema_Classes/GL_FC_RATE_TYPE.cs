/*
 * Holds GL_FC_RATE_TYPE column values as settable strings plus two DateTime? timestamps, with no
 * logic, and each instance can be serialized whole.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_FC_RATE_TYPE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_FC_RATE_TYPE
    {
        /// <summary>
        /// Any string, including null or empty, is accepted here.
        /// </summary>
        public string FCT_CODE { get; set; }
        public string FCT_CO_CODE { get; set; }
        public string FCT_CREATEDBY { get; set; }
        public DateTime? FCT_CREATEDWHEN { get; set; }
        public string FCT_DESC { get; set; }
        public string FCT_MODIFIEDBY { get; set; }
        public DateTime? FCT_MODIFIEDWHEN { get; set; }
        public string FCT_SITE_CODE { get; set; }
    }
}

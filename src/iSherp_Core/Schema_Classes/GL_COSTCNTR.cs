/*
 * Holds GL_COSTCNTR column values in settable properties with no checks. Only CC_LVL is numeric
 * (decimal?), the two timestamps are DateTime?, and all other values are strings.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_COSTCNTR: a property per column.
    /// </summary>
    [Serializable]
    public class GL_COSTCNTR
    {
        public string CC_ACTIVE_TAG { get; set; }
        public string CC_COSTCNTR_CODE { get; set; }
        public string CC_COSTCNTR_CODE_MASK { get; set; }
        public string CC_CO_CODE { get; set; }
        public string CC_CREATEDBY { get; set; }
        public DateTime? CC_CREATEDWHEN { get; set; }
        public string CC_CRM_PPAFUNIT { get; set; }
        public string CC_DESC { get; set; }
        public string CC_DESC_ARB { get; set; }
        /// <summary>
        /// Converting this to int needs an explicit cast, which truncates, so (int)2.9m is 2.
        /// Casting a null CC_LVL to int throws InvalidOperationException.
        /// </summary>
        public decimal? CC_LVL { get; set; }
        public string CC_MODIFIEDBY { get; set; }
        public DateTime? CC_MODIFIEDWHEN { get; set; }
        public string CC_SITE_CODE { get; set; }
        public string CC_TRANSFERTAG { get; set; }
        public string CC_TYPE { get; set; }
    }
}

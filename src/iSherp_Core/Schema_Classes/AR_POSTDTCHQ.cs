/*
 * Carries one AR_POSTDTCHQ row as plain settable properties with no behaviour. Its columns match
 * AP_POSTDTCHQ one for one under the APC_ prefix, except that the customer code comes before the
 * customer type.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AR_POSTDTCHQ: a property per column.
    /// </summary>
    [Serializable]
    public class AR_POSTDTCHQ
    {
        public string APC_COCODE { get; set; }
        public string APC_SITE_CODE { get; set; }
        public string APC_CHQ_CODE { get; set; }
        public string APC_BANK { get; set; }
        public string APC_CHQ_NO { get; set; }
        public DateTime? APC_DATE { get; set; }
        public string APC_CST_CODE { get; set; }
        public string APC_CST_TYPE { get; set; }
        /// <summary>
        /// Null when unset, not 0.
        /// </summary>
        public decimal? APC_AMT { get; set; }
        public string APC_CREATEDBY { get; set; }
        public DateTime? APC_CREATEDWHEN { get; set; }
        public string APC_MODIFIEDBY { get; set; }
        public DateTime? APC_MODIFIEDWHEN { get; set; }
    }
}

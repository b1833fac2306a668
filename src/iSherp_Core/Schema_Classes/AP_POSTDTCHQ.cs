/*
 * Carries one AP_POSTDTCHQ row as plain settable properties with no behaviour. [Serializable] puts
 * every property's value into the serialized form, so renaming or retyping one changes that form.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_POSTDTCHQ: a property per column.
    /// </summary>
    [Serializable]
    public class AP_POSTDTCHQ
    {
        public string PDC_COCODE { get; set; }
        public string PDC_SITE_CODE { get; set; }
        public string PDC_CHQ_CODE { get; set; }
        public string PDC_BANK { get; set; }
        public string PDC_CHQ_NO { get; set; }
        public DateTime? PDC_DATE { get; set; }
        public string PDC_CST_TYPE { get; set; }
        public string PDC_CST_CODE { get; set; }
        /// <summary>
        /// Nullable, so a missing amount is null rather than 0, and any sum over rows has to handle
        /// that.
        /// </summary>
        public decimal? PDC_AMT { get; set; }
        public string PDC_CREATEDBY { get; set; }
        public DateTime? PDC_CREATEDWHEN { get; set; }
        public string PDC_MODIFIEDBY { get; set; }
        public DateTime? PDC_MODIFIEDWHEN { get; set; }
    }
}

/*
 * Carries GL_CHQADVICE column values in public auto-properties with no constructor and no checks,
 * and [Serializable] lets a whole instance be serialized with all its property values.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CHQADVICE: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CHQADVICE
    {
        /// <summary>
        /// decimal? allows null, so a missing value stays distinct from 0m.
        /// </summary>
        public decimal? CAD_CHQNO { get; set; }
        public string CAD_CHQ_VCHR_TYPE { get; set; }
        public string CAD_CONTRACTREF { get; set; }
        public string CAD_CO_CODE { get; set; }
        public string CAD_GL_BANK_CODE { get; set; }
        public string CAD_GRNREF { get; set; }
        public DateTime? CAD_INVOICE_DT { get; set; }
        public string CAD_INVOICE_NO { get; set; }
        public string CAD_POREF { get; set; }
        public decimal? CAD_SERIAL_NO { get; set; }
        public string CAD_YEAR { get; set; }
    }
}

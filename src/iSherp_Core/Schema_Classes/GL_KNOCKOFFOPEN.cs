/*
 * Stores GL_KNOCKOFFOPEN column values in settable auto-properties with no checks. The amounts,
 * KO_EXCH_RATE and KO_PER are decimal?, KO_DT and KO_RECON_DT are DateTime?, and the rest are
 * strings.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_KNOCKOFFOPEN: a property per column.
    /// </summary>
    [Serializable]
    public class GL_KNOCKOFFOPEN
    {
        public string KO_ACC_CODE { get; set; }
        /// <summary>
        /// Nothing here keeps this within KO_DR_AMT or KO_CR_AMT. A comparison with a null operand,
        /// such as null &lt;= 100m, is false, so bound checks must handle null explicitly.
        /// </summary>
        public decimal? KO_AMT_SETOFF { get; set; }
        public string KO_CO_CODE { get; set; }
        public decimal? KO_CR_AMT { get; set; }
        public string KO_CURR_CODE { get; set; }
        public string KO_DESC { get; set; }
        public decimal? KO_DR_AMT { get; set; }
        public DateTime? KO_DT { get; set; }
        public decimal? KO_EXCH_RATE { get; set; }
        public decimal? KO_PER { get; set; }
        public DateTime? KO_RECON_DT { get; set; }
        public string KO_RECON_TAG { get; set; }
        public string KO_REC_TYPE { get; set; }
        public string KO_REF { get; set; }
        public string KO_SITECODE { get; set; }
        public string KO_VCHR_NO { get; set; }
        public string KO_VCHR_TYPE { get; set; }
        public string KO_YEAR { get; set; }
    }
}

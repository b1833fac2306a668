/*
 * Stores GL_CHQSTSP column values in settable auto-properties and computes nothing, so any link
 * between its amount and rate fields is kept by the code that fills it.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CHQSTSP: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CHQSTSP
    {
        /// <summary>
        /// This name stands apart from the CST_ prefix of the others; refer to it exactly as
        /// spelled.
        /// </summary>
        public string CHQ_STSP_ACCCODE { get; set; }
        public string CST_CHQ_BANK_ACC { get; set; }
        public string CST_CHQ_CO_CODE { get; set; }
        public decimal? CST_CHQ_NO { get; set; }
        public string CST_CHQ_YEAR { get; set; }
        public decimal? CST_SALESTAX_AMT { get; set; }
        public decimal? CST_SER_NO { get; set; }
        public decimal? CST_STSP_AMT { get; set; }
        /// <summary>
        /// Arithmetic with a null decimal? operand yields null, so 200m times a null rate gives
        /// null, not 0.
        /// </summary>
        public decimal? CST_STSP_RATE { get; set; }
        public string CST_STSP_TYPE { get; set; }
        public decimal? CST_VCHR_TRNSNO { get; set; }
        public string CST_VCHR_TYPE { get; set; }
    }
}

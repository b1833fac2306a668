/*
 * Holds one GL_CHEQUEDETAIL row as plain settable properties with no audit columns. CD_CHQ_NO and
 * CD_SER_NO are decimal?, CD_VCHR_NO and CD_YEAR are strings, and CD_WHT_AMOUNT sits beside
 * CD_AMOUNT as its own nullable value.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CHEQUEDETAIL: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CHEQUEDETAIL
    {
        public decimal? CD_AMOUNT { get; set; }
        public decimal? CD_CHQ_NO { get; set; }
        public string CD_CHQ_VCHR_TYPE { get; set; }
        public string CD_CO_CODE { get; set; }
        public string CD_GL_BANK_CODE { get; set; }
        public decimal? CD_SER_NO { get; set; }
        public string CD_VCHR_NO { get; set; }
        public decimal? CD_WHT_AMOUNT { get; set; }
        public string CD_YEAR { get; set; }
    }
}

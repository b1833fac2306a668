using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AR_RECPOTHERTR (the other transactions of a customer receipt): a property per column.
    /// </summary>
    [Serializable]
    public class AR_RECPOTHERTR
    {
        public string ROT_ACC_CODE { get; set; }
        public string ROT_CC_CODE { get; set; }
        public string ROT_CO_CODE { get; set; }
        public decimal? ROT_CR_AMT { get; set; }
        public decimal? ROT_DR_AMT { get; set; }
        public string ROT_NARR { get; set; }
        public string ROT_NO { get; set; }
        public string ROT_PARTY_CODE { get; set; }
        public decimal? ROT_PERIOD { get; set; }
        public string ROT_RCPT_TYPE { get; set; }
        public string ROT_SITE_CODE { get; set; }
        public decimal? ROT_TRANSNO { get; set; }
        public string ROT_YEAR { get; set; }
    }
}

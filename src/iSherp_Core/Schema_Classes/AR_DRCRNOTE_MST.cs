using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AR_DRCRNOTE_MST (the customer debit/credit notes (master)): a property per column.
    /// </summary>
    [Serializable]
    public class AR_DRCRNOTE_MST
    {
        public decimal? DNM_AMOUNT { get; set; }
        public string DNM_CO_CODE { get; set; }
        public string DNM_CURR_CODE { get; set; }
        public string DNM_CUST_CODE { get; set; }
        public string DNM_CUST_TYPE { get; set; }
        public string DNM_DOCTYPE { get; set; }
        public DateTime? DNM_DT { get; set; }
        public string DNM_NO { get; set; }
        public decimal? DNM_OPNBAL_TAG { get; set; }
        public decimal? DNM_PACK_RECVD { get; set; }
        public decimal? DNM_PACK_SENT { get; set; }
        public decimal? DNM_PERIOD { get; set; }
        public string DNM_PST_TAG { get; set; }
        public string DNM_SITE_CODE { get; set; }
        public string DNM_TRANS_TAG { get; set; }
        public string DNM_TYPE { get; set; }
        public string DNM_VCHR_TYPE { get; set; }
        public string DNM_VER_TAG { get; set; }
        public string DNM_YEAR { get; set; }
    }
}

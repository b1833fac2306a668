using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_SUPP_WHT (the supplier's withholding-tax total of a year): a property per column.
    /// </summary>
    [Serializable]
    public class AP_SUPP_WHT
    {
        public decimal? ASW_WHT_AMT { get; set; }
        public string ASW_CO_CODE { get; set; }
        public string ASW_CUST_CODE { get; set; }
        public string ASW_CUST_TYPE { get; set; }
        public string ASW_WHT_TYPE { get; set; }
        public string ASW_CREATEDBY { get; set; }
        public DateTime? ASW_CREATEDWHEN { get; set; }
        public string ASW_MODIFIEDBY { get; set; }
        public DateTime? ASW_MODIFIEDWHEN { get; set; }
        public string ASW_TRANSFERTAG { get; set; }
        public string ASW_YEAR { get; set; }
    }
}

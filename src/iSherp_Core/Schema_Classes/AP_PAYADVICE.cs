using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_PAYADVICE (the invoice reference of a supplier payment): a property per column.
    /// </summary>
    [Serializable]
    public class AP_PAYADVICE
    {
        public string PAD_INV_NO { get; set; }
        public DateTime? PAD_INV_DT { get; set; }
        public string PAD_GRN_NO { get; set; }
        public string PAD_CONTRACT_REF { get; set; }
        public string PAD_CO_CODE { get; set; }
        public string PAD_YEAR { get; set; }
        public string PAD_PO_NO { get; set; }
        public string PAD_NO { get; set; }
        public string PAD_CHQ_TYPE { get; set; }
    }
}

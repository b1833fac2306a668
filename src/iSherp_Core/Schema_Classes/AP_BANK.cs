/*
 * Holds one AP_BANK row as string properties plus two nullable timestamps, with no behaviour, so
 * every value is null until set. BNK_ACTIVE is a plain string, not a bool, and the class itself
 * enforces no allowed values.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_BANK: a property per column.
    /// </summary>
    [Serializable]
    public class AP_BANK
    {
        public string BNK_ACCODE { get; set; }
        public string BNK_ACTIVE { get; set; }
        public string BNK_ADDRESS { get; set; }
        public string BNK_BANK_ACC_NO { get; set; }
        public string BNK_CODE { get; set; }
        public string BNK_CONTPERSON { get; set; }
        public string BNK_CO_CODE { get; set; }
        public string BNK_CREATEDBY { get; set; }
        public DateTime? BNK_CREATEDWHEN { get; set; }
        public string BNK_CSHBANKTYPE { get; set; }
        public string BNK_FAX { get; set; }
        /// <summary>
        /// BNK_LSTCHQNO is a string, not a number, so ordering compares characters: "99" sorts
        /// after "100".
        /// </summary>
        public string BNK_LSTCHQNO { get; set; }
        public string BNK_MODIFIEDBY { get; set; }
        public DateTime? BNK_MODIFIEDWHEN { get; set; }
        public string BNK_NAME { get; set; }
        public string BNK_PHONE { get; set; }
        public string BNK_SITE_CODE { get; set; }
        public string BNK_TITLE { get; set; }
    }
}

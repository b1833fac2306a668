/*
 * Carries the column values of one ACR_INVMST row as public settable properties and nothing else.
 * Codes, tags and text are string, numeric columns are decimal?, and the date columns are
 * DateTime?, so every property is null until assigned. The class has no collection of ACR_INVDTL
 * objects. It is [Serializable], and all of its member types are serializable as well.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of ACR_INVMST (the customer invoices (master)): a property per column.
    /// </summary>
    [Serializable]
    public class ACR_INVMST
    {
        public string IM_COSTCNTR_CODE { get; set; }
        public string IM_CO_CODE { get; set; }
        public string IM_CREATEDBY { get; set; }
        /// <summary>
        /// A DateTime? left null has no value at all, and reading .Value on it throws
        /// InvalidOperationException, so check HasValue first.
        /// </summary>
        public DateTime? IM_CREATEDWHEN { get; set; }
        public string IM_CURR_CODE { get; set; }
        public string IM_CUST_CODE { get; set; }
        public string IM_DOCTYPE { get; set; }
        public DateTime? IM_DT { get; set; }
        public decimal? IM_FRGT_CHRG { get; set; }
        public decimal? IM_FURTH_DISC { get; set; }
        public string IM_NO { get; set; }
        public decimal? IM_OPENBAL_TAG { get; set; }
        public decimal? IM_PACK_RECVD { get; set; }
        public decimal? IM_PACK_SENT { get; set; }
        public decimal? IM_PERIOD { get; set; }
        public string IM_PST_TAG { get; set; }
        public string IM_REVCALCMODE { get; set; }
        public string IM_SITE_CODE { get; set; }
        public string IM_TRANS_TAG { get; set; }
        public string IM_VCHR_TYPE { get; set; }
        public string IM_VER_TAG { get; set; }
        public string IM_YEAR { get; set; }
        public decimal? IM_CREDITDAYS { get; set; }
        public string IM_CUST_TYPE { get; set; }
        public string IM_PARTY_CODE { get; set; }
        public string IM_NARR { get; set; }
        public string IM_CUSTORD_REF { get; set; }
        public DateTime? IM_CUSTORD_DT { get; set; }
        public decimal? IM_LOAD_CHRG { get; set; }
        public decimal? IM_SRVC_CHRG { get; set; }
        public decimal? IM_PACK_CHRG { get; set; }
        /// <summary>
        /// IM_TOTAL_AMT is stored on its own, and nothing in this class sums it from the charge
        /// properties above. It agrees with them only if the code that sets it makes it so.
        /// </summary>
        public decimal? IM_TOTAL_AMT { get; set; }
        public string IM_ANALYSIS1 { get; set; }
        public string IM_ANALYSIS2 { get; set; }
        public string IM_ANALYSIS3 { get; set; }
        public string IM_ANALYSIS4 { get; set; }
        public string IM_ANALYSIS5 { get; set; }
        public decimal? IM_EXCHRT_REPCURR2 { get; set; }
        public decimal? IM_EXCHRT_REPCURR3 { get; set; }
    }
}

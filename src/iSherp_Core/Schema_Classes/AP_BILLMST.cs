/*
 * Holds one AP_BILLMST row as settable properties with no behaviour, and its string, decimal? and
 * DateTime? values all start null. The five BM_EXCHRT_REPCURR values and the five BM_SUPPANALYSIS
 * values are separate numbered properties, not arrays, so code that walks them must name each one
 * or use reflection. BM_CREATEDBY, BM_CREATEDWHEN, BM_MODIFIEDBY and BM_MODIFIEDWHEN are plain
 * properties that the class never sets itself.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of AP_BILLMST: a property per column.
    /// </summary>
    [Serializable]
    public class AP_BILLMST
    {
        public string BM_AF_CODE { get; set; }
        public DateTime? BM_AGING_DT { get; set; }
        public decimal? BM_AGING_TAG { get; set; }
        public string BM_ASSET_CODE { get; set; }
        public string BM_ASSET_DESC { get; set; }
        public string BM_COSTCNTR_CODE { get; set; }
        public string BM_CO_CODE { get; set; }
        public string BM_CREATEDBY { get; set; }
        public DateTime? BM_CREATEDWHEN { get; set; }
        public decimal? BM_CREDIT_DAYS { get; set; }
        public string BM_CURR_CODE { get; set; }
        public string BM_DEPT_CODE { get; set; }
        public string BM_DOCTYPE { get; set; }
        /// <summary>
        /// Nothing here checks order between BM_DT, BM_SUPPINVC_DT, BM_STAX_INVC_DT and
        /// BM_AGING_DT; each may be set, or left null, independently.
        /// </summary>
        public DateTime? BM_DT { get; set; }
        /// <summary>
        /// Multiplying an amount by any null BM_EXCHRT_REPCURR value yields null, not the unchanged
        /// amount, because decimal? operators are lifted.
        /// </summary>
        public decimal? BM_EXCHRT_REPCURR1 { get; set; }
        public decimal? BM_EXCHRT_REPCURR2 { get; set; }
        public decimal? BM_EXCHRT_REPCURR3 { get; set; }
        public decimal? BM_EXCHRT_REPCURR4 { get; set; }
        public decimal? BM_EXCHRT_REPCURR5 { get; set; }
        public decimal? BM_EXCLSIV_TXAMT_PYBL { get; set; }
        public decimal? BM_EXCLSIV_TXAMT_SETOFF { get; set; }
        public decimal? BM_FRGT_CHRG { get; set; }
        public decimal? BM_FURTH_DISC { get; set; }
        public decimal? BM_LOADCHRG { get; set; }
        public string BM_MODIFIEDBY { get; set; }
        public DateTime? BM_MODIFIEDWHEN { get; set; }
        public string BM_NARR { get; set; }
        public string BM_NO { get; set; }
        public string BM_OBSERVATION { get; set; }
        /// <summary>
        /// BM_OPNBAL_TAG and BM_AGING_TAG are decimal?, while BM_PST_TAG, BM_TRANS_TAG and
        /// BM_VER_TAG are strings, so these tags cannot all be tested the same way.
        /// </summary>
        public decimal? BM_OPNBAL_TAG { get; set; }
        public decimal? BM_PACKCHRG { get; set; }
        public decimal? BM_PACK_RECVD { get; set; }
        public decimal? BM_PACK_SENT { get; set; }
        public string BM_PARTY { get; set; }
        public decimal? BM_PERIOD { get; set; }
        public string BM_PST_TAG { get; set; }
        public string BM_REVCALCMODE { get; set; }
        public decimal? BM_SALES_TAX_PYBLE { get; set; }
        public decimal? BM_SALES_TAX_SETOFF { get; set; }
        public string BM_SITE_CODE { get; set; }
        public decimal? BM_SRVCCHRG { get; set; }
        public decimal? BM_STAX_ADJUSTED { get; set; }
        public DateTime? BM_STAX_INVC_DT { get; set; }
        public string BM_STAX_INVC_NO { get; set; }
        public string BM_STORE_CODE { get; set; }
        public string BM_SUPPANALYSIS1 { get; set; }
        public string BM_SUPPANALYSIS2 { get; set; }
        public string BM_SUPPANALYSIS3 { get; set; }
        public string BM_SUPPANALYSIS4 { get; set; }
        public string BM_SUPPANALYSIS5 { get; set; }
        public DateTime? BM_SUPPINVC_DT { get; set; }
        public string BM_SUPP_CODE { get; set; }
        public string BM_SUPP_INV { get; set; }
        public string BM_SUPP_TYPE { get; set; }
        public decimal? BM_TAX_CHLN_RECVD { get; set; }
        public string BM_TRANS_TAG { get; set; }
        public string BM_TYPE { get; set; }
        /// <summary>
        /// BM_USR_HIST and BM_VER_LVL_HIST are single strings, and this class puts no limit on
        /// their length or format.
        /// </summary>
        public string BM_USR_HIST { get; set; }
        public string BM_VCHR_NO { get; set; }
        public string BM_VCHR_TYPE { get; set; }
        public string BM_VER_LVL_HIST { get; set; }
        public string BM_VER_TAG { get; set; }
        public string BM_YEAR { get; set; }
    }
}

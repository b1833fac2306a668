/*
 * Pairs a source and a target entry in one record. Each TK_..._SRC property (YEAR, PERIOD,
 * VCHRTYPE, VCHRNO, TRANSNO, SITECODE, KNOPEN_TAG) has a TK_..._TGT twin, and nothing in the class
 * keeps a pair in step.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_TRACKKNOCKOFF: a property per column.
    /// </summary>
    [Serializable]
    public class GL_TRACKKNOCKOFF
    {
        public string TK_ACC_CODE { get; set; }
        public decimal? TK_AMOUNT { get; set; }
        public string TK_BANK_CODE { get; set; }
        public decimal? TK_CHQ_NO { get; set; }
        public string TK_CHQ_VCHR_TYPE { get; set; }
        public string TK_CHQ_YEAR { get; set; }
        public string TK_CO_CODE { get; set; }
        public string TK_CREATEDBY { get; set; }
        public DateTime? TK_CREATEDWHEN { get; set; }
        public string TK_KNOPEN_TAG_SRC { get; set; }
        public string TK_KNOPEN_TAG_TGT { get; set; }
        public string TK_MODIFIEDBY { get; set; }
        public DateTime? TK_MODIFIEDWHEN { get; set; }
        public int? TK_PERIOD_SRC { get; set; }
        public int? TK_PERIOD_TGT { get; set; }
        public string TK_PST_TAG { get; set; }
        public decimal? TK_SER_NO { get; set; }
        public string TK_SITECODE_SRC { get; set; }
        public string TK_SITECODE_TGT { get; set; }
        /// <summary>
        /// The transaction numbers and TK_SER_NO are decimal?, while the periods are int?.
        /// PKG_DOC_KNOCKOFF holds TK_TRANSNO_SRC and TK_TRANSNO_TGT as int?, so copying from here
        /// into it needs an explicit cast. That cast drops the fraction (12.7m gives 12) and throws
        /// OverflowException past int.MaxValue.
        /// </summary>
        public decimal? TK_TRANSNO_SRC { get; set; }
        public decimal? TK_TRANSNO_TGT { get; set; }
        public string TK_TYPE { get; set; }
        public string TK_VCHRNO_SRC { get; set; }
        public string TK_VCHRNO_TGT { get; set; }
        public string TK_VCHRTYPE_SRC { get; set; }
        public string TK_VCHRTYPE_TGT { get; set; }
        public string TK_YEAR_SRC { get; set; }
        public string TK_YEAR_TGT { get; set; }
    }
}

/*
 * Holds three groups of properties, TK_..._SRC, TK_..._TGT and TK_..._KNOCKOFF, plus TK_AMOUNT and
 * TK_GAINLOSS as decimal?. It reuses many TK_ names from GL_TRACKKNOCKOFF and adds the DOC_NO,
 * DOC_TYPE and KNOCKOFF fields.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of PKG_DOC_KNOCKOFF: a property per column.
    /// </summary>
    [Serializable]
    public class PKG_DOC_KNOCKOFF
    {
        public string TK_CO_CODE { get; set; }
        public string TK_ACC_CODE { get; set; }
        public string TK_TYPE { get; set; }
        public decimal? TK_SER_NO { get; set; }
        public string TK_YEAR_SRC { get; set; }
        public int? TK_PERIOD_SRC { get; set; }
        public string TK_VCHRTYPE_SRC { get; set; }
        public string TK_VCHRNO_SRC { get; set; }
        /// <summary>
        /// TK_TRANSNO_SRC and TK_TRANSNO_TGT are int? here but decimal? in GL_TRACKKNOCKOFF. Going
        /// from int to decimal is implicit, while decimal to int needs a cast that truncates (7.9m
        /// gives 7).
        /// </summary>
        public int? TK_TRANSNO_SRC { get; set; }
        public string TK_SITECODE_SRC { get; set; }
        public string TK_KNOPEN_TAG_SRC { get; set; }
        public string TK_DOC_NO_SRC { get; set; }
        public string TK_DOC_TYPE_SRC { get; set; }
        public string TK_SRC_DOC_TYPE_CODE { get; set; }
        public string TK_YEAR_TGT { get; set; }
        public int? TK_PERIOD_TGT { get; set; }
        public string TK_VCHRTYPE_TGT { get; set; }
        public string TK_VCHRNO_TGT { get; set; }
        public int? TK_TRANSNO_TGT { get; set; }
        public string TK_SITECODE_TGT { get; set; }
        public string TK_KNOPEN_TAG_TGT { get; set; }
        public string TK_DOC_NO_TGT { get; set; }
        public string TK_DOC_TYPE_TGT { get; set; }
        public string TK_DOC_TYPE_CODE { get; set; }
        public string TK_YEAR_KNOCKOFF { get; set; }
        public int? TK_PERIOD_KNOCKOFF { get; set; }
        public string TK_VCHRTYPE_KNOCKOFF { get; set; }
        public string TK_VCHRNO_KNOCKOFF { get; set; }
        public decimal? TK_AMOUNT { get; set; }
        /// <summary>
        /// TK_GAINLOSS is kept apart from TK_AMOUNT, and TK_AMOUNT + TK_GAINLOSS is null if either
        /// one is null.
        /// </summary>
        public decimal? TK_GAINLOSS { get; set; }
        public string TK_PST_TAG { get; set; }
    }
}

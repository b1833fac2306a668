using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_TRACK_LOG: a property per column (one change of a voucher).
    /// </summary>
    [Serializable]
    public class GL_TRACK_LOG
    {
        public string TL_CO_CODE { get; set; }
        public DateTime? TL_DATE { get; set; }
        public string TL_DOCTYPE { get; set; }
        public string TL_NO { get; set; }
        public decimal? TL_PERIOD { get; set; }
        public decimal? TL_SEQNO { get; set; }
        public string TL_SITE_CODE { get; set; }
        public string TL_YEAR { get; set; }
    }
}

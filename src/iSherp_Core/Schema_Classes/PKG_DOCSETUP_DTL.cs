/*
 * Holds one record with DSD_DOCID as decimal?, DSD_MODIFIEDWHEN as DateTime?, and everything else
 * as strings, including DSD_MASK, DSD_PREFIX and the flags.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of PKG_DOCSETUP_DTL: a property per column.
    /// </summary>
    [Serializable]
    public class PKG_DOCSETUP_DTL
    {
        public string DSD_AUTOGEN { get; set; }
        public string DSD_CATEGORY { get; set; }
        public string DSD_CO_CODE { get; set; }
        public decimal? DSD_DOCID { get; set; }
        public string DSD_DOCNAME { get; set; }
        public string DSD_FINAL_VER { get; set; }
        public string DSD_INITLZONPER { get; set; }
        /// <summary>
        /// DSD_MASK is stored text that nothing here applies. Utilities.GenerateMask works from an
        /// int[] of level widths, not from a mask string.
        /// </summary>
        public string DSD_MASK { get; set; }
        public string DSD_MODIFIEDBY { get; set; }
        public DateTime? DSD_MODIFIEDWHEN { get; set; }
        public string DSD_PREFIX { get; set; }
        public string DSD_SHORT_DOCNAME { get; set; }
        public string DSD_SHOWNUMBER { get; set; }
        public string DSD_SITE_CODE { get; set; }
        public string DSD_TYPE_CODE { get; set; }
        public string DSD_USESAMEVCHRNO { get; set; }
        public string DSD_VCHRTYPE { get; set; }
    }
}

/*
 * Keeps DSV_PRGID as decimal? and every other value as a string, DSV_VERLVL included. Level
 * comparisons on this record are therefore text comparisons: string.CompareOrdinal puts "10"
 * before "9".
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of PKG_DOCSETUP_VER: a property per column.
    /// </summary>
    [Serializable]
    public class PKG_DOCSETUP_VER
    {
        public string DSV_BMP_PATH { get; set; }
        public string DSV_CO_CODE { get; set; }
        public string DSV_DESC { get; set; }
        public string DSV_FTR_DESC { get; set; }
        public string DSV_FTR_PRNLOC { get; set; }
        public decimal? DSV_PRGID { get; set; }
        public string DSV_PRN_FTR { get; set; }
        public string DSV_SITE_CODE { get; set; }
        public string DSV_USERID { get; set; }
        public string DSV_VERLVL { get; set; }
    }
}

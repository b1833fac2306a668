/*
 * Carries one record for a VTU_USRID: allow flags, limit tags and VTU_VERLVL as strings, and the
 * two limit amounts as decimal?.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_VCHRTYPEUSER: a property per column.
    /// </summary>
    [Serializable]
    public class GL_VCHRTYPEUSER
    {
        public string VTU_ALLOWMODIFY { get; set; }
        public string VTU_ALLOWVERIFY { get; set; }
        public string VTU_CODE { get; set; }
        public string VTU_CO_CODE { get; set; }
        public string VTU_CREATEDBY { get; set; }
        public DateTime? VTU_CREATEDWHEN { get; set; }
        public string VTU_CURRCODE { get; set; }
        /// <summary>
        /// Each limit amount is nullable and sits beside its own _TAG string. A comparison such as
        /// entered &gt; VTU_ENTLIMIT_AMT is false when the amount is null, and so is entered &lt;=
        /// VTU_ENTLIMIT_AMT.
        /// </summary>
        public decimal? VTU_ENTLIMIT_AMT { get; set; }
        public string VTU_ENTLIMIT_TAG { get; set; }
        public string VTU_FTRPRNLOC { get; set; }
        public string VTU_MODIFIEDBY { get; set; }
        public DateTime? VTU_MODIFIEDWHEN { get; set; }
        public string VTU_PICT_PATH { get; set; }
        public string VTU_PRINT_FOOTER { get; set; }
        public string VTU_SITE_CODE { get; set; }
        public string VTU_USRID { get; set; }
        public decimal? VTU_VERLIMIT_AMT { get; set; }
        public string VTU_VERLIMIT_TAG { get; set; }
        public string VTU_VERLVL { get; set; }
        public string VTU_VERLVL_DESC { get; set; }
    }
}

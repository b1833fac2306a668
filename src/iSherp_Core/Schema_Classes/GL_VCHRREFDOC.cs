using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_VCHRREFDOC: a property per column (a document attached to a voucher).
    /// </summary>
    [Serializable]
    public class GL_VCHRREFDOC
    {
        public string VRD_CO_CODE { get; set; }
        public string VRD_DOCNAME { get; set; }
        public string VRD_FILENAME { get; set; }
        public decimal? VRD_PER { get; set; }
        public decimal? VRD_SER_NO { get; set; }
        public string VRD_VCHRNO { get; set; }
        public string VRD_VCHR_TYPE { get; set; }
        public string VRD_YEAR { get; set; }
    }
}

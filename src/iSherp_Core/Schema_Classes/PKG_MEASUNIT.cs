using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of PKG_MEASUNIT: a property per column.
    /// </summary>
    [Serializable]
    public class PKG_MEASUNIT
    {
        public string MU_CODE { get; set; }
        public string MU_CO_CODE { get; set; }
        public string MU_CREATEDBY { get; set; }
        public DateTime? MU_CREATEDWHEN { get; set; }
        public string MU_DESC { get; set; }
        public DateTime? MU_MODIFIEDWHEN { get; set; }
        public string MU_SITE_CODE { get; set; }
    }
}

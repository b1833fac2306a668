using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of PKG_DEPARTMENT: a property per column.
    /// </summary>
    [Serializable]
    public class PKG_DEPARTMENT
    {
        public string DEP_ACC_CODE { get; set; }
        public string DEP_ACTIVE { get; set; }
        public string DEP_CODE { get; set; }
        public string DEP_COSTCNTR_CODE { get; set; }
        public string DEP_CO_CODE { get; set; }
        public string DEP_DESC { get; set; }
        public string DEP_SITE_CODE { get; set; }
    }
}

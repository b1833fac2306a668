/*
 * Stores GL_PROTECACC column values in settable properties; PA_PROTEC_LVL is the only numeric
 * field, and the class checks nothing.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_PROTECACC: a property per column.
    /// </summary>
    [Serializable]
    public class GL_PROTECACC
    {
        public string PA_ACC_CODE { get; set; }
        public string PA_ACC_CODE_TO { get; set; }
        public string PA_CO_CODE { get; set; }
        public string PA_CREATEDBY { get; set; }
        public DateTime? PA_CREATEDWHEN { get; set; }
        public string PA_MODIFIEDBY { get; set; }
        public DateTime? PA_MODIFIEDWHEN { get; set; }
        /// <summary>
        /// int? holds whole numbers only; assigning a decimal needs an explicit cast that
        /// truncates, so (int)2.7m gives 2.
        /// </summary>
        public int? PA_PROTEC_LVL { get; set; }
        public string PA_PROTEC_ON { get; set; }
        public string PA_SITE_CODE { get; set; }
        public string PA_VCHR_TYPE { get; set; }
    }
}

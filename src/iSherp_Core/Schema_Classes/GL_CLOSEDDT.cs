/*
 * Holds GL_CLOSEDDT column values in settable properties; the class performs no date checks and
 * sets no fields itself.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_CLOSEDDT: a property per column.
    /// </summary>
    [Serializable]
    public class GL_CLOSEDDT
    {
        public string CD_APPCODE { get; set; }
        public string CD_CREATEDBY { get; set; }
        public DateTime? CD_CREATEDWHEN { get; set; }
        /// <summary>
        /// A null value here is distinct from DateTime.MinValue.
        /// </summary>
        public DateTime? CD_DATE { get; set; }
        public string CD_LOCK { get; set; }
        public string CD_MODIFIEDBY { get; set; }
        public DateTime? CD_MODIFIEDWHEN { get; set; }
        public string CD_REMARKS { get; set; }
    }
}

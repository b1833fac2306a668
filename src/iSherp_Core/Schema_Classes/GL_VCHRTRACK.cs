/*
 * Ties VT_DOC_NO and a decimal? VT_DS_DOCNO to VT_YEAR, VT_PERIOD, VT_VCHR_TYPE and VT_VCHR_NO.
 * Company and site are VT_COCODE and VT_SITECODE here, without the underscore that GL_VCHRTYPE
 * uses.
 */
using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_VCHRTRACK: a property per column.
    /// </summary>
    [Serializable]
    public class GL_VCHRTRACK
    {
        public string VT_COCODE { get; set; }
        public string VT_DOC_NO { get; set; }
        public decimal? VT_DS_DOCNO { get; set; }
        public decimal? VT_PERIOD { get; set; }
        public string VT_SITECODE { get; set; }
        public string VT_VCHR_NO { get; set; }
        public string VT_VCHR_TYPE { get; set; }
        public string VT_YEAR { get; set; }
    }
}

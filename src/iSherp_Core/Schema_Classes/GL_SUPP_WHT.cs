using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of GL_SUPP_WHT: a property per column.
    /// </summary>
    [Serializable]
    public class GL_SUPP_WHT
    {
        public string SW_CO_CODE { get; set; }
        public string SW_GL_CODE { get; set; }
        public string SW_YEAR { get; set; }
        public string SW_WHT_TYPE { get; set; }
        public decimal? SW_WHT_AMT { get; set; }
    }
}

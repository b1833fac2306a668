using System;

namespace iSherp_Core.Schema_Classes
{
    /// <summary>
    /// One row of SI_ALLOW_PERIOD_USER: a period the user may not post in.
    /// </summary>
    [Serializable]
    public class SI_ALLOW_PERIOD_USER
    {
        public string CL_CO_CODE { get; set; }
        public decimal? CL_PER { get; set; }
        public string CL_SITE_CODE { get; set; }
        public string CL_YEAR { get; set; }
        public decimal? DTR_PACKETNO { get; set; }
        public string DTR_TAG { get; set; }
        public string USR_ID { get; set; }
    }

    /// <summary>
    /// One row of SI_ALLOW_PERIOD_USER, as the SQL Server installation writes it.
    /// </summary>
    [Serializable]
    public class SI_ALLOW_PERIOD_USER_SYVEVIA : SI_ALLOW_PERIOD_USER
    {
    }
}

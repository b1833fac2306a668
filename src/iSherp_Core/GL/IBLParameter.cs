using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the installation parameters (GL_PARAMETERS) and of the company, site and
    /// base currency rows a new installation starts with.
    /// </summary>
    public partial interface IBLParameter
    {
        int Update(IEnvelope envelope);
        int CoinTableInsert(IEnvelope envelope);
        int DeleteSiteRecord(IEnvelope envelope);
        int SiteTableInsert(IEnvelope envelope);
        int CurrRateInsert(IEnvelope envelope);
    }
}

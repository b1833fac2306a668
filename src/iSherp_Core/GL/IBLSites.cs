using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the sites of a company (GL_SITES).
    /// </summary>
    public partial interface IBLSites
    {
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string code, string description);
        IEnvelope GetSiteByCode(string siteCode);
        IEnvelope GetallSites();
        IEnvelope GlParameter();
        IEnvelope GetAll(IEnvelope item);
        string GetMaxCode();
        int rptGetAllCount();
        int Insert(IEnvelope item);
        int Edit(IEnvelope item);
        int DeleteSite(string siteCode);
    }

    /// <summary>
    /// Printed list of the sites.
    /// </summary>
    public partial interface RptIBLSites
    {
        IEnvelope rptGetAll();
    }
}

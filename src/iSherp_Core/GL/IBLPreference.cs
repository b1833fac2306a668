using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the preferences: programs (GL_PREFMASTER) and their properties with the
    /// user's values (GL_PREFDETAIL).
    /// </summary>
    public partial interface IBLPreference
    {
        IEnvelope GetPrefMaster();
        IEnvelope GetprefDetail(string prgCode);
        IEnvelope GetDetailById(string propertyCode, string prgCode);
        int Save(string value, string propertyCode, string prgCode);

        // The programs as the preference report lists them, and the report's rows.
        IEnvelope GetGridPref();
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterDesc, string filterCode);
        IEnvelope RptPreferenceReport(string filters, object[] filterValues);
    }
}

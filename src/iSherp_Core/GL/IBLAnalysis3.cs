/*
 * Declares analysis code 3 reads for all codes, one by code and a paged grid filtered by code and
 * description, plus insert and edit from an envelope and delete by code, each returning an int.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of analysis code 3 (GL_ANALYSIS3).
    /// </summary>
    public interface IBLAnalysis3
    {
        IEnvelope GetallAnalysis3();

        IEnvelope GetAnaly3ByCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteAnalysis3(string code);
    }
}

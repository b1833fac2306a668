/*
 * Declares analysis code 4 reads for all codes, one by code and a paged grid filtered by code and
 * description, plus insert and edit from an envelope and delete by code, each returning an int.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of analysis code 4 (GL_ANALYSIS4).
    /// </summary>
    public interface IBLAnalysis4
    {
        IEnvelope GetallAnalysis4();

        IEnvelope GetAnaly4ByCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteAnalysis4(string code);
    }
}

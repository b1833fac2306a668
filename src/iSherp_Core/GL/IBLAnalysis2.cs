/*
 * Declares analysis code 2 reads for all codes, one by code and a paged grid filtered by code and
 * description, plus insert and edit from an envelope and delete by code, each returning an int.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of analysis code 2 (GL_ANALYSIS2).
    /// </summary>
    public interface IBLAnalysis2
    {
        IEnvelope GetallAnalysis2();

        IEnvelope GetAnaly2ByCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteAnalysis2(string code);
    }
}

/*
 * Declares analysis code 1 reads: all codes, one by code, and a paged grid filtered by code and
 * description. It also declares envelope insert and edit, delete by code, a parameter read, a
 * report read by company, and the highest code as a string.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of analysis code 1 (GL_ANALYSIS1).
    /// </summary>
    public interface IBLAnalysis1
    {
        IEnvelope GetallAnalysis1();

        IEnvelope GetAnaly1ByCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteAnalysis1(string code);
        IEnvelope GetParameters();
        IEnvelope GetRptData(string companyCode);

        string GetMaxCode();
    }
}

using System;

using iSherp_Core;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the units of measure (PKG_MEASUNIT).
    /// </summary>
    public partial interface IBLMeasurmentUnits
    {
        IEnvelope SearchbyCode(string code);
        IEnvelope rptGet();
        IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string codeFilter, string descFilter);
        int Creat(IEnvelope envelope);
        int Save(IEnvelope envelope);
        int Deleterecord(string code);
    }
}

using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the cost-centre list report.
    /// </summary>
    public partial interface RptIBLCostOfCenters
    {
        IEnvelope rptListOfCC(string whereCondition, object[] values);
        IEnvelope GetdataBySorting(string status);
        IEnvelope GetdataByStatus(string status);
        IEnvelope GetdataByType(string type);
        IEnvelope GetdataByStatus(string status, string type);
    }
}

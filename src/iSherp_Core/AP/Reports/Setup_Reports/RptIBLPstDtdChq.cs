using System;

namespace iSherp_Core.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Printed list of the post-dated cheques of the current company.
    /// </summary>
    public interface RptIBLPstDtdChq
    {
        IEnvelope rptGetAll();
    }
}

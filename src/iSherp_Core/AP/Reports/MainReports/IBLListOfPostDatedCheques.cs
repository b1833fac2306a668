using System;

namespace iSherp_Core.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the list of supplier post-dated cheques.
    /// </summary>
    public interface IBLListOfPostDatedCheques
    {
        IEnvelope ListOfPostDatedCheques(string strCondition, object[] values);
    }
}

using System;

namespace iSherp_Core.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the list of cancelled supplier cheques.
    /// </summary>
    public interface IblListOfCancelledCheques
    {
        IEnvelope ListOfCancelledCheques(string strCondition, object[] values);
    }
}

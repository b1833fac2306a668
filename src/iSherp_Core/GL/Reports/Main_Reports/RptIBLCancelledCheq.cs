using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the cheque lists (issued and cancelled cheques) and of the list of deleted
    /// vouchers.
    /// </summary>
    public partial interface RptIBLCancelledCheq
    {
        IEnvelope RptListOfDeletedVchr(string whereCondition, object[] values);
        IEnvelope RptListOfDeletedVchrWithoutSE();
        IEnvelope RptGetCheq(string whereCondition, object[] values, string approved);

        #region The list of cancelled cheques
        IEnvelope RptGetCancelledCheq(string whereCondition, object[] values);
        #endregion
    }
}

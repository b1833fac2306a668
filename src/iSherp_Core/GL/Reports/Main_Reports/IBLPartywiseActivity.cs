using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the party-wise activity report and the bank deposits report.
    /// </summary>
    public interface IBLPartywiseActivity
    {
        IEnvelope RptBankDeposits(string whereCondition, object[] values);
        IEnvelope RptPartyWise(string whereCondition, object[] values, bool closingBalance, string openingCondition, object[] openingValues);

        IEnvelope RptMonthlyStat442(string whereCondition, object[] values);
        IEnvelope AP_RptMonthlyStat442(string whereCondition, object[] values);
    
    }
}

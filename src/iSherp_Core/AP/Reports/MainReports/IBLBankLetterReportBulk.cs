using System;

namespace iSherp_Core.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the bank letters printed in bulk for supplier payments.
    /// </summary>
    public interface IBLBankLetterReportBulk
    {
        IEnvelope GetBankLetterReportBulk(string strCondition, object[] values);
    }
}

using System;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the fund utilization report.
    /// </summary>
    public partial interface IBLFundUtilization
    {
        IEnvelope GetFundUtilization(string whereCondition, object[] values, string receiptCondition, object[] receiptValues, string voucherTypes, string accountTitle);
    }
}

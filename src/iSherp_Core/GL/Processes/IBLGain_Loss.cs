using System;

namespace iSherp_Core.GL.Processes
{
    /// <summary>
    /// Business layer of the foreign-currency gain/loss vouchers.
    /// </summary>
    public partial interface IBLGain_Loss
    {
        IEnvelope SelectAll_Selected(string where, object[] values, DateTime toDate, DateTime fromDate, string currencyCode, string voucherType, int posted);
        IEnvelope GetByID(IEnvelope entity);
        int Remove(IEnvelope entity);
    }
}

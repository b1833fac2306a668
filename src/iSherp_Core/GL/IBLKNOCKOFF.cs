using System;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the knock-off of voucher amounts; the process screens hold one.
    /// </summary>
    public partial interface IBLKNOCKOFF
    {
        IEnvelope KnockOffAmountTracking(string whereCondition, object[] values);
        System.Data.DataSet CheckIfVoucherExist(string currencyTitle);
    }
}

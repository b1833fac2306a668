using System;

namespace iSherp_Core.GL.Processes
{
    /// <summary>
    /// Business layer of the re-calculation of the vouchers' reporting-currency amounts.
    /// </summary>
    public partial interface IBLRe_Calculate
    {
        IEnvelope Selectvchr_details(string voucherType, int periodTo, int periodFrom, string currencyCode, string voucherNoTo, string voucherNoFrom, string currencies, string posted);
        int Edit(IEnvelope entity);
    }
}

using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the supplier bills: the bills enquiry.
    /// </summary>
    public partial interface IBLBills
    {
        IEnvelope GetAll(IEnvelope envelope);
        decimal getbillinfo(string companyCode, string siteCode, string year, int period, string billNo);
        IEnvelope GetSelectRecord(string frVerified, string toVerified, string frPosted, string toPosted, string dateTo, string dateFrom);
    }
}

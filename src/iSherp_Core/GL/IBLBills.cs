using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the supplier bills: document numbering of AP_BILLMST.
    /// </summary>
    public partial interface IBLBills
    {
        IEnvelope GetBillAutoGen(string docNo, string companyCode);
        string GetMaximumDoc(string companyCode, string siteCode, string year, int period, string docType, string prefix);
        string GetMaximumDoc(string companyCode, string siteCode, string year, string docType, string prefix);
        string GetMaximumDocNoPrefix(string companyCode, string siteCode, string year, int period, string docType);
        string GetMaximumDocNoPrefix(string companyCode, string siteCode, string year, string docType);
        bool CountMasterBillPeriod(string companyCode, string siteCode, string year, int period, string billNo);
        bool CountMasterBillYear(string companyCode, string siteCode, string year, string billNo);

        IEnvelope GetAll(IEnvelope envelope);
        decimal getbillinfo(string companyCode, string siteCode, string year, int period, string billNo);
        IEnvelope GetSelectRecord(string frVerified, string toVerified, string frPosted, string toPosted, string dateTo, string dateFrom);
    

        IEnvelope GetBillLvl(int programId);
    }
}

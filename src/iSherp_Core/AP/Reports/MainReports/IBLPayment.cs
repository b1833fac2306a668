using System;

namespace iSherp_Core.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the monthly sales-tax return print over the suppliers' documents.
    /// </summary>
    public interface IBLPayment
    {
        IEnvelope GetQuery(string whereCondition, object[] values);
        IEnvelope GetQueryForRpt(string supplierOption, string companyCode, string kind, DateTime fromDate, DateTime toDate, string fromSupplier, string toSupplier);
    }
}

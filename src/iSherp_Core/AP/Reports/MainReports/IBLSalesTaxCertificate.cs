using System;

namespace iSherp_Core.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the sales-tax certificate print.
    /// </summary>
    public interface IBLSalesTaxCertificate
    {
        IEnvelope SalesTaxCertificate(string whereCondition, object[] values);
    }
}

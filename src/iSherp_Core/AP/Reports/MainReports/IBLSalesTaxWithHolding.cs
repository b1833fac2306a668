using System;

namespace iSherp_Core.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the sales-tax withholding print.
    /// </summary>
    public interface IBLSalesTaxWithHolding
    {
        IEnvelope SalesTaxWHT(string whereCondition, object[] values);
    }
}

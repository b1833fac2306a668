using System;

namespace iSherp_Core.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the sales-tax annexure print.
    /// </summary>
    public interface IBLSalesTaxAnnextureA
    {
        IEnvelope GetSalesTaxAnnextureA(string whereCondition, object[] values);
    }
}

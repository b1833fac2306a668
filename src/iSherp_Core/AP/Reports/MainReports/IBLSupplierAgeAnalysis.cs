using System;

namespace iSherp_Core.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the supplier age analysis print.
    /// </summary>
    public interface IBLSupplierAgeAnalysis
    {
        IEnvelope Supplier_AgeAnalysis(string strWhere, object[] arWhere, string date);
    }
}

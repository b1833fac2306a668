using System;

using iSherp_Core;

namespace iSherp_Core.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the payables tax certificate 42.
    /// </summary>
    public partial interface IBLAP_TaxCertificate42
    {
        IEnvelope NestedQueryTax(string whereCondition, object[] values);
        IEnvelope TaxCrtRpt(string whereCondition, object[] values);
    }
}

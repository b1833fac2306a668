using System;

namespace iSherp_Core.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Business layer of the supplier balance / knock-off print.
    /// </summary>
    public partial interface IBLCustomerSupplierNature
    {
        IEnvelope RptKnockOff(string expression, object[] values);
    }
}

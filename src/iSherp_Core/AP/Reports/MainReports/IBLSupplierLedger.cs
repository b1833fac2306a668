using System;

namespace iSherp_Core.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the supplier ledger print.
    /// </summary>
    public interface IBLSupplierLedger
    {
        IEnvelope Supplier_Ledger(string strWhere, object[] arWhere, string strWhere1, object[] arWhere1);
    }
}

using System;

namespace iSherp_Core.AR
{
    /// <summary>
    /// Business layer of the customer and supplier types (AP_SUPPLIER_TYPE) as receivables sees
    /// them.
    /// </summary>
    public partial interface IBLsupplierAR
    {
        IEnvelope RptSupplierType();
    }
}

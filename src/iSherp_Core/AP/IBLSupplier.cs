using System;

using iSherp_Core;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the supplier types (AP_SUPPLIER_TYPE) and the supplier opening bills.
    /// </summary>
    public partial interface IBLSupplier
    {
        IEnvelope SelectSupplierType(string code, int pageIndex, int pageSize);
        IEnvelope SearchbyCode(string code);
        IEnvelope CustSuppCheck(string code);
        IEnvelope RptSupplierType();
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int DeleteByCode(string code);
    }
}

using System;

namespace iSherp_Core.AR
{
    /// <summary>
    /// Business layer of the customer types (AP_CUSTOMER_TYPE) as receivables sees them.
    /// </summary>
    public partial interface IBLsupplierAR
    {
        IEnvelope RptSupplierType();
        IEnvelope SelectSupplierType(string code, int pageIndex, int pageSize);
        IEnvelope SearchbyCode(string code);
        IEnvelope CustSuppCheck(string code);
        IEnvelope GetAll(IEnvelope entity);
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int DeleteByCode(string code);
    }
}

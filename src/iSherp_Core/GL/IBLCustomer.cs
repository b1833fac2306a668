using System;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the GL customers and suppliers: receivable and payable accounts of the
    /// chart of accounts with their details (GL_SUPPLIER).
    /// </summary>
    public partial interface IBLCustomer
    {
        IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc, string accountType);
        int Edit(IEnvelope entity);
        new IEnvelope GetType();
        string GetLastVchrConfigure(string code, string type);
        IEnvelope rptCustomer();
        IEnvelope rptSupplier();
    }
}

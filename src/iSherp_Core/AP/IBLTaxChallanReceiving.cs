using System;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the tax challans' receiving status of the bills.
    /// </summary>
    public interface IBLTaxChallanReceiving
    {
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterBillNo, string filterSupplier);
        int Edit(IEnvelope entity);
    }
}

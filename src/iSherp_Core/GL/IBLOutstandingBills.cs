using System;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the opening outstanding items (GL_KNOCKOFFOPEN): bills (record type "1")
    /// and cheques (record type "2").
    /// </summary>
    public partial interface IBLOutstandingBills
    {
        IEnvelope GetAll(IEnvelope entity);
        IEnvelope GetallBills(string year, int period, string companyCode, string recType);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterType, string recType);
        string CheckIfVoucherExist(string companyCode, string siteCode, string year, int period, string voucherType, string voucherNo, string recType);
        int InsertVchrMaster(IEnvelope entity);
        int UpdateBills(IEnvelope entity);
        int DeleteBills(string recType, string companyCode, string voucherType, string year, decimal period, string voucherNo);
    }
}

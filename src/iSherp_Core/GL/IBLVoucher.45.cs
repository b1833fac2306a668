using System;

namespace iSherp_Core.GL
{
    public partial interface IBLVoucher
    {
        IEnvelope GetVerifyLvl(string voucherType);
        IEnvelope GetVoucherMaster(string where, object[] values, string voucherType, string companyCode, string year, int period, string siteFrom, string siteTo);
        IEnvelope GetVoucherMaster(string voucherType, string voucherNo, string year, int period);
        IEnvelope GetVoucherMasterDetail(string voucherType, string voucherNo, string year, int period);
    }
}

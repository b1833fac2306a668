using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the voucher posting process (GL_VCHRMASTER, GL_VCHRDETAIL).
    /// </summary>
    public partial interface IBLPosting
    {
        IEnvelope GetAllVoucherType();
        IEnvelope GetVoucherMaster(string voucherType);
        IEnvelope GetAll(IEnvelope entity);
        int Insert(IEnvelope entity);
    }
}

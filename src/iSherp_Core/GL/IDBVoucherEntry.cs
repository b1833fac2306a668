using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Voucher entry operations (GL_VCHRMASTER, GL_VCHRDETAIL).
    /// </summary>
    public partial interface IDBVoucherEntry
    {
        string GetMaxCode();
    }
}

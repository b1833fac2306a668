using System;

namespace iSherp_Core.GL
{
    public partial interface IDBVoucherEntry
    {
        object GetParExchRateBase();
    }
}

using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Voucher entry operations.
    /// </summary>
    public partial class VoucherEntry : IDBVoucherEntry
    {
        #region Methods

        public string GetMaxCode()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

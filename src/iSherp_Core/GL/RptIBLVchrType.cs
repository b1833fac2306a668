using System;
using iSherp_Core;
using syveVia_Sys.Accounts.BO.CoreClasses;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Data of the voucher types print.
    /// </summary>
    public interface RptIBLVchrType
    {
        IEnvelope rptGetAll(string userId);
    }
}

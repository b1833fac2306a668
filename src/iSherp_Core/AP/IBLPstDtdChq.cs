using System;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the supplier post-dated cheques.
    /// </summary>
    public partial interface IBLPstDtdChq
    {
    }
}

using System;
using iSherp_Core;
using iSherp_Core.AP;

namespace GLSetup.AP
{
    /// <summary>
    /// Business layer of the supplier post-dated cheques.
    /// </summary>
    public partial class PstDtdChq_BL : IBLPstDtdChq
    {
    }
}

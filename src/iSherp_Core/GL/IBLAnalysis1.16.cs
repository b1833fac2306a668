using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    public partial interface IBLAnalysis1
    {
        string GetMaxCode();
    }
}

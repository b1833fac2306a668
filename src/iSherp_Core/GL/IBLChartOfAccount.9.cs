using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    public partial interface IBLChartOfAccount
    {
        bool checking_type(string code);
    }
}

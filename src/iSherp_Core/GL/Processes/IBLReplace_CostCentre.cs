using System;
using System.Collections.Generic;

namespace iSherp_Core.GL.Processes
{
    /// <summary>
    /// Business layer of the replacement of a cost centre in the voucher lines (GL_VCHRDETAIL).
    /// </summary>
    public partial interface IBLReplace_CostCentre
    {
        int EditCostCenter(string where, List<object> values, string newCostCentre);
    }
}

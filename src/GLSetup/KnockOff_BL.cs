using System;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the knock-off of voucher amounts.
    /// </summary>
    public partial class KnockOff_BL : IBLKNOCKOFF
    {
    }
}

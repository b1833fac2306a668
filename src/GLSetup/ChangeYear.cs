using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the current year and period switch.
    /// </summary>
    public partial class ChangeYear : IBLChangeYear
    {
    }
}

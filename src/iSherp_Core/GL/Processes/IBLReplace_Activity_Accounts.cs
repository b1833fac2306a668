using System;

namespace iSherp_Core.GL.Processes
{
    /// <summary>
    /// Business layer of the replacing of activity accounts.
    /// </summary>
    public partial interface IBLReplace_Activity_Accounts
    {
        string GetReplacePreferences(string prgCode, string propertyCode);
    }
}

using iSherp_Core;

namespace syveVia_Sys.Accounts.BO.CoreClasses
{
    /// <summary>
    /// Result object of the system library: the envelope of the core library under its older
    /// name.
    /// </summary>
    public class SysLibDBResult : Envelope
    {
    }
}

namespace syveVia_Sys.Accounts.BL.CoreClasses
{
    /// <summary>
    /// Base class of the system library's business layer classes.
    /// </summary>
    public abstract class SysLibBL
    {
    }
}

using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the preferences: programs (GL_PREFMASTER) and their properties with the
    /// user's values (GL_PREFDETAIL).
    /// </summary>
    public partial interface IBLPreference
    {
        IEnvelope GetPrefMaster();
        IEnvelope GetprefDetail(string prgCode);
        IEnvelope GetDetailById(string propertyCode, string prgCode);
        int Save(string value, string propertyCode, string prgCode);
    }
}

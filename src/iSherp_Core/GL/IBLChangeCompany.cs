using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the current company switch (GL_COINFO).
    /// </summary>
    public partial interface IBLChangeCompany
    {
        IEnvelope GetCoNameByCode(string companyCode);
    }
}

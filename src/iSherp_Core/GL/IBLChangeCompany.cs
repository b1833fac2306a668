using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the current company switch (GL_COINFO).
    /// </summary>
    public interface IBLChangeCompany
    {
        IEnvelope GetCoNameByCode(string companyCode);

        IEnvelope GetAllData();
        void Edit(IEnvelope envelope);

        IEnvelope GetAll(IEnvelope envelope);
    }
}

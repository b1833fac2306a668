using System;
using System.Data;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the secondary account codes related to an account (GL_COARELATIONS).
    /// </summary>
    public partial interface IBLRelationCOA
    {
        IEnvelope GetAll(IEnvelope envelope);
        int SaveOperation(Envelope envelope, DataTable relations);
    }
}

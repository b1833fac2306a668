using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    public partial interface IBLChangeCompany
    {
        IEnvelope GetAll(IEnvelope envelope);
    }
}

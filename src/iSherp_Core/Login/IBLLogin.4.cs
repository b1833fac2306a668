using System;

using iSherp_Core;

namespace iSherp_Core.Login
{
    public partial interface IBLLogin
    {
        IEnvelope GetParaData();
    }
}

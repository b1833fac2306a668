using System;
using iSherp_Core;
using iSherp_Core.Login;

namespace GLSetup
{
    public partial class Login_BL : IBLLogin
    {
        /// <summary>
        /// The installation parameters (GL_PARAMETERS), as GetParameters gives them.
        /// </summary>
        public IEnvelope GetParaData()
        {
            return GetParameters();
        }
    }
}

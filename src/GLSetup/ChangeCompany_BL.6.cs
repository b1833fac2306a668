using System;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    public partial class ChangeCompany_BL : IBLChangeCompany
    {
        #region Methods

        /// <summary>
        /// All companies (GL_COINFO), in the master and in the detail.
        /// </summary>
        public IEnvelope GetAll(IEnvelope envelope)
        {
            return GetAllData();
        }

        #endregion
    }
}

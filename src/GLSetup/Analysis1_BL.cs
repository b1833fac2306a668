using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of analysis code 1.
    /// </summary>
    public partial class Analysis1_BL : IBLAnalysis1
    {
        #region Methods

        public IEnvelope GetallAnalysis1()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

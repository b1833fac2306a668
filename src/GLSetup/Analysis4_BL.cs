using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of analysis code 4.
    /// </summary>
    public partial class Analysis4_BL : IBLAnalysis4
    {
        #region Methods

        public IEnvelope GetallAnalysis4()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

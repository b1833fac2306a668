using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of analysis code 2.
    /// </summary>
    public partial class Analysis2_BL : IBLAnalysis2
    {
        #region Methods

        public IEnvelope GetallAnalysis2()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

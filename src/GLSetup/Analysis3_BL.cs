using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of analysis code 3.
    /// </summary>
    public partial class Analysis3_BL : IBLAnalysis3
    {
        #region Methods

        public IEnvelope GetallAnalysis3()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

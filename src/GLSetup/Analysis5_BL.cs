using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of analysis code 5.
    /// </summary>
    public partial class Analysis5_BL : IBLAnalysis5
    {
        #region Methods

        public IEnvelope GetallAnalysis5()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

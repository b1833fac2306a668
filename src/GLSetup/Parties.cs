using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the parties (sub-ledgers).
    /// </summary>
    public partial class Parties : IBLParties
    {
        #region Methods

        public IEnvelope getpicklist()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.Setup_Reports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Printed list of the supplier post-dated cheques of the current company.
    /// </summary>
    public class RptPstDtdChq : RptIBLPstDtdChq
    {
        #region Methods

        /// <summary>
        /// Every post-dated cheque with its bank and supplier, in code order.
        /// </summary>
        public IEnvelope rptGetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new PstDtdChqDL().GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion
    }
}

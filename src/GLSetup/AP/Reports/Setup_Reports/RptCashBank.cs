using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.Setup_Reports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Printed list of the cash and bank accounts of the current company.
    /// </summary>
    public partial class RptCashBank : RptIBLCashBank
    {
        #region Methods

        /// <summary>
        /// Every cash and bank account, in code order.
        /// </summary>
        public IEnvelope rptGetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CashBankDL().GetAll(Utilities.CompanyCode));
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

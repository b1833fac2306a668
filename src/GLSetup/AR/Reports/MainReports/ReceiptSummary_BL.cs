using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AR.Reports.MainReports;
using GLDataLayer.AR;

namespace GLSetup.AR.Reports.MainReports
{
    /// <summary>
    /// Business layer of the receipts summary print.
    /// </summary>
    public class ReceiptSummary_BL : IBLReceiptSummary
    {
        #region Methods

        /// <summary>
        /// Each customer's receipts the filter selects, counted and totalled; the filter names the
        /// columns of the list of receipts.
        /// </summary>
        public IEnvelope ReceiptSummary(string strWhere, object[] arWhere)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerReceiptsDL().GetSummary(Utilities.User, strWhere, arWhere));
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

using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AR.Reports.MainReports;
using GLDataLayer.AR;

namespace GLSetup.AR.Reports.MainReports
{
    /// <summary>
    /// Business layer of the list of receipts print.
    /// </summary>
    public class ListOfReceiptsBL : IBLListOfReceipts
    {
        #region Methods

        /// <summary>
        /// The receipts the filter selects, by customer then date; the filter names RM_CO_CODE,
        /// RM_SITE_CODE, RM_YEAR, RM_DT, RM_CURR_CODE, RM_CUST_CODE and USR_ID (the user asking)
        /// with @0..@n placeholders.
        /// </summary>
        public IEnvelope ListOfReceiptsCustWise(string strWhere, object[] arWhere)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerReceiptsDL().GetReceipts(Utilities.User, strWhere, arWhere, "RM_CUST_CODE, RM_DT, RM_NO"));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The receipts the filter selects, by date then number.
        /// </summary>
        public IEnvelope ListOfReceiptsDateWise(string strWhere, object[] arWhere)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerReceiptsDL().GetReceipts(Utilities.User, strWhere, arWhere, "RM_DT, RM_NO"));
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

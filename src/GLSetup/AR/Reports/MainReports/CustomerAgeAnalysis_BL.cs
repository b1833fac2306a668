using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AR.Reports.MainReports;
using GLDataLayer.AR;

namespace GLSetup.AR.Reports.MainReports
{
    /// <summary>
    /// Business layer of the customer age analysis print.
    /// </summary>
    public class CustomerAgeAnalysis_BL : IBLCustomerAgeAnalysis
    {
        #region Methods

        /// <summary>
        /// The invoices and debit vouchers of the customers the filter selects that are still
        /// open at the date, with their age in days; the filter names CST_CODE, IM_COSTCNTR_CODE,
        /// IM_ANALYSIS1..5 and DOC_DATE with @0..@n placeholders.
        /// </summary>
        public IEnvelope Customer_AgeAnalysis(string strWhere, object[] arWhere, string date)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerAgeAnalysisDL().GetAgeAnalysis(Utilities.CompanyCode, Convert.ToDateTime(date).Date, strWhere, arWhere));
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

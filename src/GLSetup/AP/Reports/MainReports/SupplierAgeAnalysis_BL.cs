using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the supplier age analysis print.
    /// </summary>
    public class SupplierAgeAnalysis_BL : IBLSupplierAgeAnalysis
    {
        #region Methods

        /// <summary>
        /// The open bill lines the filter selects (it names SUP_CODE, COSTCENTER_CODE,
        /// ANALYSIS1-5, DOC_TYPE, SUPP_TYPE, VCHR_SYS_TYPE, AGINGTAG, DOC_DATE and USR_ID with
        /// @0..@n placeholders), each with its age in days and its balance as at the date.
        /// </summary>
        public IEnvelope Supplier_AgeAnalysis(string strWhere, object[] arWhere, string date)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SupplierAgeAnalysisDL().GetAgeAnalysis(Utilities.CompanyCode, Utilities.User, Convert.ToDateTime(date).Date, strWhere, arWhere));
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

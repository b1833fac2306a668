using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using GLDataLayer.GL;

namespace GLSetup.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Business layer of the tax payment receipt challans.
    /// </summary>
    public partial class TaxPaymentReceiptChallan : IBLTaxPaymentReceiptChallan
    {
        #region Methods

        /// <summary>
        /// The company's payment sections, each as "code - name" (GL_PAYSECTION).
        /// </summary>
        public IEnvelope PaymentSection()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetPaymentSections(Utilities.CompanyCode));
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

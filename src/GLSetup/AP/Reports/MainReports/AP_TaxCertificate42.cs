using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using GLDataLayer.GL;

namespace GLSetup.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the payables tax certificate 42.
    /// </summary>
    public partial class AP_TaxCertificate42 : IBLAP_TaxCertificate42
    {
        #region Methods

        /// <summary>
        /// Each tax row of the supplier payments of the condition (values @0..@n).
        /// </summary>
        public IEnvelope NestedQueryTax(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetCertificateRows(Utilities.CompanyCode, whereCondition, values, true));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The tax withheld on the supplier payments of the condition, by supplier and tax type, with the certificate texts.
        /// </summary>
        public IEnvelope TaxCrtRpt(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetCertificate(Utilities.CompanyCode, whereCondition, values, true));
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

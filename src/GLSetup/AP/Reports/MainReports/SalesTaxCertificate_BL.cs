using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the sales-tax certificate print.
    /// </summary>
    public class SalesTaxCertificate_BL : IBLSalesTaxCertificate
    {
        #region Methods

        /// <summary>
        /// The suppliers' documents of the condition (@0..@n) with the sales tax withheld on them, by supplier and date.
        /// </summary>
        public IEnvelope SalesTaxCertificate(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(SalesTaxDL.GetDocuments(Utilities.CompanyCode, whereCondition, values));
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

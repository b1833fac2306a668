using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the sales-tax annexure print.
    /// </summary>
    public class SalesTaxAnnextureA : IBLSalesTaxAnnextureA
    {
        #region Methods

        /// <summary>
        /// The suppliers' invoices of the condition (@0..@n) with their value, sales tax and NTN, by supplier and date.
        /// </summary>
        public IEnvelope GetSalesTaxAnnextureA(string whereCondition, object[] values)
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

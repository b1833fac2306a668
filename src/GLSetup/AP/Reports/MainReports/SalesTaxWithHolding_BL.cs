using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the sales-tax withholding print.
    /// </summary>
    public class SalesTaxWithHolding_BL : IBLSalesTaxWithHolding
    {
        #region Methods

        /// <summary>
        /// The sales tax withheld on the suppliers' documents of the condition (@0..@n), by supplier and date.
        /// </summary>
        public IEnvelope SalesTaxWHT(string whereCondition, object[] values)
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

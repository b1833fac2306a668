using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the monthly sales-tax return print over the suppliers' documents.
    /// </summary>
    public class Payment_BL : IBLPayment
    {
        #region Methods

        /// <summary>
        /// The suppliers' documents of the condition (@0..@n) with sales tax withheld, by supplier and date.
        /// </summary>
        public IEnvelope GetQuery(string whereCondition, object[] values)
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

        /// <summary>
        /// A total of the return over the date range and, with option "1", the supplier range, in
        /// the detail (a decimal): kind "1" the value excluding sales tax, "2" the sales tax, "3"
        /// the sales tax withheld.
        /// </summary>
        public IEnvelope GetQueryForRpt(string supplierOption, string companyCode, string kind, DateTime fromDate, DateTime toDate, string fromSupplier, string toSupplier)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetDetail(SalesTaxDL.GetTotal(companyCode, supplierOption, kind, fromDate, toDate, fromSupplier, toSupplier));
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

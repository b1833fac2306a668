using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AR.Reports.MainReports;
using GLDataLayer.AR;

namespace GLSetup.AR.Reports.MainReports
{
    /// <summary>
    /// Business layer of the customer ledger print.
    /// </summary>
    public class CustomerLedger_BL : IBLCustomerLedger
    {
        #region Methods

        /// <summary>
        /// The ledger lines of the customers (invoices, debit and credit vouchers, receipts) the
        /// first filter selects, with each customer's running balance, and the opening balance of
        /// each customer from the lines the second filter selects; the filters name IM_CO_CODE,
        /// IM_SITE_CODE, IM_CUST_CODE, IM_COSTCNTR_CODE, IM_CURR_CODE, IM_DT, ID_NETAMT and
        /// Cst_active with @0..@n placeholders.
        /// </summary>
        public IEnvelope ARCustomerLedger(string strWhere, object[] arWhere, string strWhere1, object[] arWhere1)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerLedgerDL().GetLedger(strWhere, arWhere, strWhere1, arWhere1));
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

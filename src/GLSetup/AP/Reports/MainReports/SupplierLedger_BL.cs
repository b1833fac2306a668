using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the supplier ledger print.
    /// </summary>
    public class SupplierLedger_BL : IBLSupplierLedger
    {
        #region Methods

        /// <summary>
        /// The ledger lines of the suppliers (bills and payments) the first filter selects, and
        /// the opening balance of each supplier from the lines the second filter selects; the
        /// filters name SUP_CODE, COSTCENTER_CODE, CURR_CODE and DOC_DATE with @0..@n placeholders.
        /// </summary>
        public IEnvelope Supplier_Ledger(string strWhere, object[] arWhere, string strWhere1, object[] arWhere1)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SupplierLedgerDL().GetLedger(Utilities.CompanyCode, strWhere, arWhere, strWhere1, arWhere1));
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

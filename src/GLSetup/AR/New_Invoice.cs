using System;
using iSherp_Core;
using iSherp_Core.AR;

namespace GLSetup.AR
{
    /// <summary>
    /// Business layer of the sales invoices read by the new invoice screen.
    /// </summary>
    public partial class New_Invoice : IBLNew_Invoice
    {
        #region Methods

        public IEnvelope GetInvoiceMaster(string whereClause, object[] parameters)
        {
            throw new NotImplementedException();
        }

        public IEnvelope GetInvoiceDetail(string whereClause, object[] parameters)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

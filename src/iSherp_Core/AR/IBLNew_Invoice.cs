using System;

namespace iSherp_Core.AR
{
    /// <summary>
    /// Business layer of the sales invoices as the new invoice screen reads them: headers and
    /// lines filtered by an @0..@n WHERE clause and its values.
    /// </summary>
    public partial interface IBLNew_Invoice
    {
        IEnvelope GetInvoiceMaster(string whereClause, object[] parameters);
        IEnvelope GetInvoiceDetail(string whereClause, object[] parameters);
    }
}

/*
 * Declares the sales invoice contract in three groups. The first is envelope reads that take a
 * WHERE clause with @0..@n placeholders and an object array matched to them by position. The
 * second is checks and lookups keyed by invoice number, company, site, year and int period. The
 * third is writes that return an int and take an envelope or that same key. The keyed members from
 * CheckIfVoucherPosted on take the key in that order; the list overload of DeleteInvoiceDetail is
 * the only one that takes lists in place of a single invoice number.
 */
using System;
using System.Collections.Generic;

namespace iSherp_Core.AR
{
    /// <summary>
    /// Business layer of the sales invoices (ACR_INVMST, ACR_INVDTL), the voucher each makes
    /// (GL_VCHRTRACK, GL_VCHRMASTER, GL_VCHRDETAIL), their numbering and the customer and product
    /// data the invoice screen reads. Lists take an @0..@n WHERE clause and its values.
    /// </summary>
    public partial interface IBLInvoice
    {
        IEnvelope getInvoices(string whereClause, object[] parameters);
        IEnvelope GetInvoiceMaster(string whereClause, object[] parameters);
        IEnvelope GetInvoiceDetail(string whereClause, object[] parameters);
        IEnvelope GetVouchersMaster(string whereClause, object[] parameters);
        IEnvelope GetVouchersDetail(string whereClause, object[] parameters);
        IEnvelope GetKnockedOffCount(string whereClause, object[] parameters);
        IEnvelope GetMaxInvNo(string whereClause, object[] parameters);
        IEnvelope GetMaskingDetail(string whereClause, object[] parameters);
        IEnvelope GetCustomerTaxInfo(string whereClause, object[] parameters);
        /// <summary>
        /// Takes only a product code, with none of the company, site, year or period key the other
        /// lookups use.
        /// </summary>
        IEnvelope GetProductGLAcc(string productCode);
        bool CheckIfVoucherPosted(string invoiceNo, string companyCode, string siteCode, string year, int period);
        decimal GetSetOffAmount(string invoiceNo, string companyCode, string siteCode, string year, int period);
        bool CheckIfInvoceNoAlreadyExist(string invoiceNo, string companyCode, string siteCode, string year, int period);
        bool CheckIfInvoiceMasterExists(string invoiceNo, string companyCode, string siteCode, string year, int period);
        /// <summary>
        /// Adds a decimal transaction number after the invoice number, so it addresses one line of
        /// an invoice rather than its header.
        /// </summary>
        bool CheckIfInvoiceDetailExists(string invoiceNo, decimal transNo, string companyCode, string siteCode, string year, int period);
        string GetVoucherNo(string invoiceNo, string companyCode, string siteCode, string year, int period);
        int InsertInvoiceMaster(IEnvelope envelope);
        int UpdateInvoiceMaster(IEnvelope envelope);
        int InsertInvoiceDetail(IEnvelope envelope);
        int UpdateInvoiceDetail(IEnvelope envelope);
        int InsertVchrTrack(IEnvelope envelope);
        int DeleteInvoiceMaster(string invoiceNo, string companyCode, string siteCode, string year, int period);
        int DeleteInvoiceDetail(string invoiceNo, string companyCode, string siteCode, string year, int period);
        /// <summary>
        /// Takes a list of invoice numbers and a list of decimal transaction numbers in place of a
        /// single invoice number, followed by the usual company, site, year and period.
        /// </summary>
        int DeleteInvoiceDetail(List<string> invoiceNos, List<decimal> transNos, string companyCode, string siteCode, string year, int period);
        int MarkInvoicePosted(string invoiceNo, string companyCode, string siteCode, string year, int period);
        int MarkInvoiceVerify(string invoiceNo, string companyCode, string siteCode, string year, int period);
        int MarkInvoiceUnVerify(string invoiceNo, string companyCode, string siteCode, string year, int period);
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using iSherp_Core;
using iSherp_Core.AR;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AR;

namespace GLSetup.AR
{
    /// <summary>
    /// Business layer of the sales invoices: their headers and lines, the voucher each makes, their
    /// numbering, verification and posting. Every method logs what fails and returns its result
    /// without a value.
    /// </summary>
    public partial class Invoice : IBLInvoice
    {
        #region Variables

        private readonly InvoiceDL _dl = new InvoiceDL();

        #endregion

        #region Lists

        /// <summary>
        /// The invoices the clause selects (table ARInvoices).
        /// </summary>
        public IEnvelope getInvoices(string whereClause, object[] parameters)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetInvoices(whereClause, parameters));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The invoice header the clause selects (table ARInvoicesMaster).
        /// </summary>
        public IEnvelope GetInvoiceMaster(string whereClause, object[] parameters)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetInvoiceMaster(whereClause, parameters));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The invoice lines the clause selects (table ARInvoicesDetail).
        /// </summary>
        public IEnvelope GetInvoiceDetail(string whereClause, object[] parameters)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetInvoiceDetail(whereClause, parameters));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The voucher header of the invoice the clause selects (table ARVoucherMaster).
        /// </summary>
        public IEnvelope GetVouchersMaster(string whereClause, object[] parameters)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetVouchersMaster(whereClause, parameters));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The voucher lines of the invoice the clause selects (table ARVouchersDetail).
        /// </summary>
        public IEnvelope GetVouchersDetail(string whereClause, object[] parameters)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetVouchersDetail(whereClause, parameters));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The number of invoice lines the clause selects, as an int.
        /// </summary>
        public IEnvelope GetKnockedOffCount(string whereClause, object[] parameters)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.CountDetails(whereClause, parameters));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The highest number the invoices the clause selects end in, as an int.
        /// </summary>
        public IEnvelope GetMaxInvNo(string whereClause, object[] parameters)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetMaxNo(whereClause, parameters));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The numbering of the current company's document types the clause selects (table MaskingDetail).
        /// </summary>
        public IEnvelope GetMaskingDetail(string whereClause, object[] parameters)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetMaskingDetail(Utilities.CompanyCode, whereClause, parameters));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The customer the clause selects, with its tax settings.
        /// </summary>
        public IEnvelope GetCustomerTaxInfo(string whereClause, object[] parameters)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetCustomers(whereClause, parameters));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The product of the current company with its GL accounts, as a DataTable.
        /// </summary>
        public IEnvelope GetProductGLAcc(string productCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetProduct(Utilities.CompanyCode, productCode).Tables[0]);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region One invoice

        /// <summary>
        /// True when the voucher the invoice made is posted.
        /// </summary>
        public bool CheckIfVoucherPosted(string invoiceNo, string companyCode, string siteCode, string year, int period)
        {
            bool result = false;
            try
            {
                result = _dl.GetVoucher(companyCode, siteCode, year, period, invoiceNo).Tables[0].Select("VM_PST_TAG = '1'").Length > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The amount of the invoice already set off against receipts.
        /// </summary>
        public decimal GetSetOffAmount(string invoiceNo, string companyCode, string siteCode, string year, int period)
        {
            decimal result = 0;
            try
            {
                result = _dl.GetSetOffAmount(companyCode, siteCode, year, period, invoiceNo);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// True when an invoice of the company and year has the number, in any period.
        /// </summary>
        public bool CheckIfInvoceNoAlreadyExist(string invoiceNo, string companyCode, string siteCode, string year, int period)
        {
            bool result = false;
            try
            {
                result = _dl.GetByNo(companyCode, year, invoiceNo).Tables[0].Rows.Count > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// True when the invoice is stored in the period.
        /// </summary>
        public bool CheckIfInvoiceMasterExists(string invoiceNo, string companyCode, string siteCode, string year, int period)
        {
            bool result = false;
            try
            {
                result = _dl.GetMaster(companyCode, siteCode, year, period, invoiceNo).Tables[0].Rows.Count > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// True when the invoice has a stored line with the line number.
        /// </summary>
        public bool CheckIfInvoiceDetailExists(string invoiceNo, decimal transNo, string companyCode, string siteCode, string year, int period)
        {
            bool result = false;
            try
            {
                result = _dl.GetDetail(companyCode, siteCode, year, period, invoiceNo, transNo).Tables[0].Rows.Count > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The number of the voucher the invoice made (empty when none).
        /// </summary>
        public string GetVoucherNo(string invoiceNo, string companyCode, string siteCode, string year, int period)
        {
            string result = "";
            try
            {
                result = Convert.ToString(_dl.GetVoucher(companyCode, siteCode, year, period, invoiceNo).Tables[0].Rows[0]["VT_VCHR_NO"]);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Changes

        /// <summary>
        /// Inserts the invoice header (ACR_INVMST) the envelope holds; returns the rows inserted.
        /// </summary>
        public int InsertInvoiceMaster(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = _dl.InsertMaster((ACR_INVMST)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Writes the invoice header (ACR_INVMST) the envelope holds; returns the rows matched.
        /// </summary>
        public int UpdateInvoiceMaster(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = _dl.UpdateMaster((ACR_INVMST)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts the invoice line (ACR_INVDTL) the envelope holds; returns the rows inserted.
        /// </summary>
        public int InsertInvoiceDetail(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = _dl.InsertDetail((ACR_INVDTL)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Writes the invoice line (ACR_INVDTL) the envelope holds; returns the rows matched.
        /// </summary>
        public int UpdateInvoiceDetail(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = _dl.UpdateDetail((ACR_INVDTL)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts the voucher track row (GL_VCHRTRACK) the envelope holds; returns the rows inserted.
        /// </summary>
        public int InsertVchrTrack(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = _dl.InsertTrack((GL_VCHRTRACK)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the invoice header; returns the rows deleted.
        /// </summary>
        public int DeleteInvoiceMaster(string invoiceNo, string companyCode, string siteCode, string year, int period)
        {
            int result = 0;
            try
            {
                result = _dl.DeleteMaster(companyCode, siteCode, year, period, invoiceNo);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the invoice's lines; returns the rows deleted.
        /// </summary>
        public int DeleteInvoiceDetail(string invoiceNo, string companyCode, string siteCode, string year, int period)
        {
            int result = 0;
            try
            {
                result = _dl.DeleteDetail(companyCode, siteCode, year, period, invoiceNo, null);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the invoice lines named by number and line number, pair by pair; returns the
        /// rows deleted.
        /// </summary>
        public int DeleteInvoiceDetail(List<string> invoiceNos, List<decimal> transNos, string companyCode, string siteCode, string year, int period)
        {
            int result = 0;
            try
            {
                for (int i = 0; i < invoiceNos.Count; i++)
                {
                    result += _dl.DeleteDetail(companyCode, siteCode, year, period, invoiceNos[i], transNos[i]);
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Marks the invoice posted; returns the rows matched.
        /// </summary>
        public int MarkInvoicePosted(string invoiceNo, string companyCode, string siteCode, string year, int period)
        {
            int result = 0;
            try
            {
                result = _dl.SetTag("IM_PST_TAG", "1", companyCode, siteCode, year, period, invoiceNo);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Marks the invoice verified; returns the rows matched.
        /// </summary>
        public int MarkInvoiceVerify(string invoiceNo, string companyCode, string siteCode, string year, int period)
        {
            int result = 0;
            try
            {
                result = _dl.SetTag("IM_VER_TAG", "1", companyCode, siteCode, year, period, invoiceNo);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Takes the invoice's verification back; returns the rows matched.
        /// </summary>
        public int MarkInvoiceUnVerify(string invoiceNo, string companyCode, string siteCode, string year, int period)
        {
            int result = 0;
            try
            {
                result = _dl.SetTag("IM_VER_TAG", "0", companyCode, siteCode, year, period, invoiceNo);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    }
}

using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;
using GLDataLayer.AR;

namespace GLSetup.AP
{
    /// <summary>
    /// Business layer of the customer opening invoices and opening credit vouchers.
    /// </summary>
    public partial class Supplier
    {
        #region Variables

        private readonly CustomerOpeningDL _customerOpeningDl = new CustomerOpeningDL();

        #endregion

        #region Customer lists

        /// <summary>
        /// The opening invoices of the customers for the year and period, one row per line.
        /// </summary>
        public IEnvelope GetCustomerBill(string companyCode, string siteCode, string year, int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_customerOpeningDl.GetOpeningInvoices(companyCode, siteCode, year, period));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The opening credit vouchers of the type for the year and period, one row per line.
        /// </summary>
        public IEnvelope GetCreditVchr(string companyCode, string siteCode, string year, int period, string type)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_customerOpeningDl.GetOpeningVouchers(companyCode, siteCode, year, period, type));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The opening invoices matching the filter, for the print; the customer level stands at
        /// the ordinal the print reads.
        /// </summary>
        public IEnvelope GetCustomerBillData(string where, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _customerOpeningDl.GetInvoiceReport(where, values);
                ds.Tables[0].Columns["CST_LEVEL"].SetOrdinal(LevelOrdinal);
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The opening credit vouchers matching the filter, for the print; the customer level
        /// stands at the ordinal the print reads.
        /// </summary>
        public IEnvelope GetCreditVchrRpt(string where, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _customerOpeningDl.GetVoucherReport(where, values);
                ds.Tables[0].Columns["CST_LEVEL"].SetOrdinal(LevelOrdinal);
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Customer insert / update

        /// <summary>
        /// Inserts the invoice master (ACR_INVMST) the envelope holds; returns the rows inserted.
        /// </summary>
        public int InsertCustomerMaster(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((ACR_INVMST)envelope.GetMaster());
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
        public int InsertCustomerDetail(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((ACR_INVDTL)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the invoice master the envelope holds under its number; returns the rows updated.
        /// </summary>
        public int UpdateCustomerMaster(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((ACR_INVMST)envelope.GetMaster(), new[] { "IM_CO_CODE", "IM_YEAR", "IM_NO" }, "IM_CREATEDBY", "IM_CREATEDWHEN");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the invoice line the envelope holds under its number; returns the rows updated.
        /// </summary>
        public int UpdateCustomerDetail(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((ACR_INVDTL)envelope.GetMaster(), new[] { "ID_CO_CODE", "ID_YEAR", "ID_NO", "ID_TRANSNO" });
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts the credit voucher master (AR_DRCRNOTE_MST) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int InsertCustomerVchrMaster(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AR_DRCRNOTE_MST)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts the credit voucher line (AR_DRCRNOTE_DTL) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int InsertCustomerVchrDetail(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AR_DRCRNOTE_DTL)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the credit voucher master the envelope holds under its number; returns the rows
        /// updated.
        /// </summary>
        public int UpdateCustomerVchrMaster(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((AR_DRCRNOTE_MST)envelope.GetMaster(), new[] { "DNM_CO_CODE", "DNM_YEAR", "DNM_NO" });
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the credit voucher line the envelope holds under its number; returns the rows
        /// updated.
        /// </summary>
        public int UpdateCustomerVchrDetail(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((AR_DRCRNOTE_DTL)envelope.GetMaster(), new[] { "DND_CO_CODE", "DND_YEAR", "DND_NO", "DND_TRANSNO" });
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Customer delete

        /// <summary>
        /// Deletes the lines of the invoice; returns the rows deleted.
        /// </summary>
        public int DelCustomerDetail(string invoiceNo, string year)
        {
            return DeleteRows("ACR_INVDTL", "ID_NO", "ID_YEAR", "ID_CO_CODE", invoiceNo, year);
        }

        /// <summary>
        /// Deletes the invoice master; returns the rows deleted.
        /// </summary>
        public int DelCustomerMaster(string invoiceNo, string year)
        {
            return DeleteRows("ACR_INVMST", "IM_NO", "IM_YEAR", "IM_CO_CODE", invoiceNo, year);
        }

        /// <summary>
        /// Deletes the lines of the credit voucher; returns the rows deleted.
        /// </summary>
        public int DelCustomerVchrDetail(string voucherNo, string year)
        {
            return DeleteRows("AR_DRCRNOTE_DTL", "DND_NO", "DND_YEAR", "DND_CO_CODE", voucherNo, year);
        }

        /// <summary>
        /// Deletes the credit voucher master; returns the rows deleted.
        /// </summary>
        public int DelCustomerVchrMaster(string voucherNo, string year)
        {
            return DeleteRows("AR_DRCRNOTE_MST", "DNM_NO", "DNM_YEAR", "DNM_CO_CODE", voucherNo, year);
        }

        #endregion
    }
}

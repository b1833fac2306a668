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
    /// Business layer of the supplier types of the current company.
    /// </summary>
    public partial class Supplier : IBLSupplier
    {
        #region Variables

        private readonly CodeTableDL _typeDl = new CodeTableDL("AP_SUPPLIER_TYPE", "SUP_CO_CODE", "SP_TYPE_CODE", "SP_TYPEDESC");

        #endregion

        #region Supplier types

        /// <summary>
        /// One page of the supplier types whose code contains the filter; the detail holds the
        /// number of matching types.
        /// </summary>
        public IEnvelope SelectSupplierType(string code, int pageIndex, int pageSize)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _typeDl.GetPage(Utilities.CompanyCode, pageIndex, pageSize, code, "");
                _response.SetDetail(Convert.ToInt32(ds.Tables[1].Rows[0][0]));
                ds.Tables.RemoveAt(1);
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The supplier type with the code; the detail holds how many types have it (0 or 1).
        /// </summary>
        public IEnvelope SearchbyCode(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _typeDl.GetByCode(Utilities.CompanyCode, code);
                _response.SetMaster(ds);
                _response.SetDetail(ds.Tables[0].Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The customers and suppliers of the type; the detail holds how many there are.
        /// </summary>
        public IEnvelope CustSuppCheck(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = SchemaSql.Select("SELECT CST_CODE FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CS_CSTTYPE_CODE = @1", Utilities.CompanyCode, code);
                _response.SetMaster(ds);
                _response.SetDetail(ds.Tables[0].Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Every supplier type, for the print.
        /// </summary>
        public IEnvelope RptSupplierType()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_typeDl.GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Inserts the supplier type (AP_SUPPLIER_TYPE) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AP_SUPPLIER_TYPE)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the description and the active tag of the supplier type the envelope holds;
        /// returns the rows updated.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((AP_SUPPLIER_TYPE)envelope.GetMaster(), new[] { "SUP_CO_CODE", "SP_TYPE_CODE" }, "SUP_SITE_CODE");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the supplier type; returns the rows deleted.
        /// </summary>
        public int DeleteByCode(string code)
        {
            int result = 0;
            try
            {
                result = _typeDl.Delete(Utilities.CompanyCode, code, null, null, null);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Variables

        private readonly SupplierOpeningDL _openingDl = new SupplierOpeningDL();

        /// <summary>Document (PKG_DOCSETUP) of the supplier opening bills.</summary>
        private const string OpeningBillDoc = "195";

        /// <summary>Ordinal at which the print reads the supplier level.</summary>
        private const int LevelOrdinal = 47;

        #endregion

        #region Lists

        /// <summary>
        /// The voucher types of the company.
        /// </summary>
        public IEnvelope GetVoucherType(string userId, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(SchemaSql.Select("SELECT VT_CODE, VT_TITLE FROM GL_VCHRTYPE WHERE VT_CO_CODE = @0 ORDER BY VT_CODE", companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The document types set up for the supplier opening bills.
        /// </summary>
        public IEnvelope GetDocType(string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(SchemaSql.Select("SELECT DSD_TYPE_CODE, DSD_DOCNAME FROM PKG_DOCSETUP_DTL WHERE DSD_CO_CODE = @0 AND DSD_DOCID = @1 ORDER BY DSD_TYPE_CODE", companyCode, OpeningBillDoc));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The currencies of the company.
        /// </summary>
        public IEnvelope GetAllCurr(string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(SchemaSql.Select("SELECT CR_CODE, CR_TITLE FROM GL_CURRRATE WHERE CR_CO_CODE = @0 ORDER BY CR_CODE", companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The debit and credit note types of the current company.
        /// </summary>
        public IEnvelope SearchbyCode()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(SchemaSql.Select("SELECT DCN_CODE, DCN_DESC FROM AP_DRCRNOTE_TYPE WHERE DCN_CO_CODE = @0 ORDER BY DCN_CODE", Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The opening bills of the company and site for the year and period, one row per bill
        /// line.
        /// </summary>
        public IEnvelope GetSupplier(string companyCode, string siteCode, string year, int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_openingDl.GetOpeningBills(companyCode, siteCode, year, period));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The debit notes of the company and site for the year and period with the opening tag,
        /// one row per note line.
        /// </summary>
        public IEnvelope GetDebitData(string companyCode, string siteCode, string year, int period, string openingTag)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_openingDl.GetOpeningDebitNotes(companyCode, siteCode, year, period, openingTag));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The opening bills matching the filter, for the print; the supplier level stands at the
        /// ordinal the print reads.
        /// </summary>
        public IEnvelope GetBillData(string where, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _openingDl.GetBillReport(where, values);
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
        /// The opening debit notes matching the filter, for the print; the supplier level stands
        /// at the ordinal the print reads.
        /// </summary>
        public IEnvelope GetDebitRpt(string where, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _openingDl.GetDebitReport(where, values);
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

        #region Insert / Update

        /// <summary>
        /// Inserts the voucher track (GL_VCHRTRACK) the envelope holds; returns the rows inserted.
        /// </summary>
        public int InsertVchrTrack(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((GL_VCHRTRACK)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts the bill master (AP_BILLMST) the envelope holds; returns the rows inserted.
        /// </summary>
        public int InsertSupplierMaster(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AP_BILLMST)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts the bill line (AP_BILLDTL) the envelope holds; returns the rows inserted.
        /// </summary>
        public int InsertSupplierDetail(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AP_BILLDTL)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the bill master the envelope holds, found by company, year and number; returns
        /// the rows updated.
        /// </summary>
        public int UpdateSupplierMaster(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((AP_BILLMST)envelope.GetMaster(), new[] { "BM_CO_CODE", "BM_YEAR", "BM_NO" });
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the bill line the envelope holds, found by company, year, number and line;
        /// returns the rows updated.
        /// </summary>
        public int UpdateSupplierDetail(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((AP_BILLDTL)envelope.GetMaster(), new[] { "BD_CO_CODE", "BD_YEAR", "BD_NO", "BD_TRANSNO" });
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts the debit note master (AP_DRCRNOTE_MST) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int InsertDebitMaster(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AP_DRCRNOTE_MST)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts the debit note line (AP_DRCRNOTE_DTL) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int InsertDebitDetail(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AP_DRCRNOTE_DTL)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the debit note master the envelope holds, found by company, year and number;
        /// returns the rows updated.
        /// </summary>
        public int UpdateDebitMaster(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((AP_DRCRNOTE_MST)envelope.GetMaster(), new[] { "DNM_CO_CODE", "DNM_YEAR", "DNM_NO" });
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the debit note line the envelope holds, found by company, year, number and line;
        /// returns the rows updated.
        /// </summary>
        public int UpdateDebitDetail(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((AP_DRCRNOTE_DTL)envelope.GetMaster(), new[] { "DND_CO_CODE", "DND_YEAR", "DND_NO", "DND_TRANSNO" });
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Delete

        /// <summary>
        /// Deletes the voucher track of the document; returns the rows deleted.
        /// </summary>
        public int DelDebitVchrTrack(string docNo, string year)
        {
            return DeleteRows("GL_VCHRTRACK", "VT_DOC_NO", "VT_YEAR", "VT_COCODE", docNo, year);
        }

        /// <summary>
        /// Deletes the lines of the bill; returns the rows deleted.
        /// </summary>
        public int DelSuppDetail(string billNo, string year)
        {
            return DeleteRows("AP_BILLDTL", "BD_NO", "BD_YEAR", "BD_CO_CODE", billNo, year);
        }

        /// <summary>
        /// Deletes the bill master; returns the rows deleted.
        /// </summary>
        public int DelSuppMaster(string billNo, string year)
        {
            return DeleteRows("AP_BILLMST", "BM_NO", "BM_YEAR", "BM_CO_CODE", billNo, year);
        }

        /// <summary>
        /// Deletes the lines of the debit note; returns the rows deleted.
        /// </summary>
        public int DelDebitDetail(string noteNo, string year)
        {
            return DeleteRows("AP_DRCRNOTE_DTL", "DND_NO", "DND_YEAR", "DND_CO_CODE", noteNo, year);
        }

        /// <summary>
        /// Deletes the debit note master; returns the rows deleted.
        /// </summary>
        public int DelDebitMaster(string noteNo, string year)
        {
            return DeleteRows("AP_DRCRNOTE_MST", "DNM_NO", "DNM_YEAR", "DNM_CO_CODE", noteNo, year);
        }

        private int DeleteRows(string table, string noColumn, string yearColumn, string companyColumn, string no, string year)
        {
            int result = 0;
            try
            {
                result = _openingDl.Delete(table, noColumn, yearColumn, companyColumn, Utilities.CompanyCode, no, year);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    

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

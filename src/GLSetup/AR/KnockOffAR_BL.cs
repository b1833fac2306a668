using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AR;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;
using GLDataLayer.AR;

namespace GLSetup.AR
{
    /// <summary>
    /// Business layer of the knock-off of receivables: a customer's receipts and credit vouchers
    /// matched to its invoices and debit vouchers, each match kept until reversed or posted. The
    /// matches are kept as the payables ones are (KnockoffDL); the customer's documents and the
    /// amounts knocked off them are its own (CustomerKnockOffDL).
    /// </summary>
    public class KnockOffAR_BL : IBLKnockOffAR, IBLOperations
    {
        #region Methods

        /// <summary>
        /// With no account in the envelope's ID, every customer of the company (CST_CODE,
        /// CST_TITLE); otherwise the knock-offs of that account, posted when _ID is 1 and not
        /// posted when it is 0.
        /// </summary>
        public IEnvelope GetAll(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            try
            {
                if (string.IsNullOrEmpty(envelope.ID))
                {
                    DataSet ds = new KnockoffDL().GetSuppliers(Utilities.CompanyCode, 0, 0, "", "", "1");
                    ds.Tables.RemoveAt(1);
                    _response.SetMaster(ds);
                }
                else
                {
                    _response.SetMaster(new KnockoffDL().GetKnockOffs(Utilities.CompanyCode, envelope.ID, envelope._ID == 1 ? "1" : "0"));
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Every knock-off of the account in the envelope's ID.
        /// </summary>
        public IEnvelope GetByID(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new KnockoffDL().GetKnockOffs(Utilities.CompanyCode, envelope.ID, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the customers whose code and title contain the filters; the detail holds
        /// the number of them.
        /// </summary>
        public IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string codeFilter, string titleFilter, string type)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new KnockoffDL().GetSuppliers(Utilities.CompanyCode, pageIndex, pageSize, codeFilter, titleFilter, "1");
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
        /// The customer's invoices and debit vouchers with what is open on each, in the company
        /// and site given, of the cost centres from costCentreFrom to costCentreTo when both are
        /// given.
        /// </summary>
        public IEnvelope FetchDataForDebit(string accCode, string currency, string costCentreFrom, string costCentreTo, string companyCode, string siteCode, string dateFrom, string dateTo, string cstType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerKnockOffDL().GetDocuments(true, companyCode, currency, siteCode, accCode, costCentreFrom, costCentreTo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The customer's receipts and credit vouchers with what is open on each, in the company
        /// and site given, of the cost centres from costCentreFrom to costCentreTo when both are
        /// given.
        /// </summary>
        public IEnvelope FetchDataForCridit(string accCode, string currency, string costCentreFrom, string costCentreTo, string companyCode, string siteCode, string dateFrom, string dateTo, string cstType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerKnockOffDL().GetDocuments(false, companyCode, currency, siteCode, accCode, costCentreFrom, costCentreTo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The customer's invoices and debit vouchers in the currency with what is open on each,
        /// in the current company and site.
        /// </summary>
        public IEnvelope DebitSideData(string currency, string accCode, string cstType)
        {
            return FetchDataForDebit(accCode, currency, "", "", Utilities.CompanyCode, Utilities.SiteCode, "", "", cstType);
        }

        /// <summary>
        /// The customer's receipts and credit vouchers in the currency with what is open on each,
        /// in the current company and site.
        /// </summary>
        public IEnvelope CreditSideData(string currency, string accCode, string cstType)
        {
            return FetchDataForCridit(accCode, currency, "", "", Utilities.CompanyCode, Utilities.SiteCode, "", "", cstType);
        }

        /// <summary>
        /// The status of the period of the year in the current company and site: one row whose
        /// ls_PeriodStatus is "0" open, "1" temporarily closed or "2" permanently closed.
        /// </summary>
        public IEnvelope TimeAndDateValidation(decimal period, string year)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerKnockOffDL().GetPeriodStatus(Utilities.CompanyCode, Utilities.SiteCode, year, period));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The GL voucher (VT_VCHR_NO) the document of that type (Invoice, Receipt, Debit Voucher
        /// or Credit Voucher) and number made; a set with no table when it made none.
        /// </summary>
        public IEnvelope Getvchrinfo(string companyCode, string siteCode, string year, int period, string documentNo, string voucherNo, string docTypeCode, string docType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new CustomerKnockOffDL().GetVoucher(companyCode, year, documentNo, docType);
                if (ds.Tables[0].Rows.Count == 0)
                    ds.Tables.RemoveAt(0);
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Whether the customer of that code has an invoice, receipt, or debit or credit voucher.
        /// </summary>
        public bool CheckIfVoucherExist(string accCode)
        {
            bool result = false;
            try
            {
                result = new CustomerKnockOffDL().CountDocuments(Utilities.CompanyCode, accCode) > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Knocks the amount off the document of that type (Invoice, Receipt, Debit Voucher or
        /// Credit Voucher) and number (an invoice on its line transNo): what is knocked off it
        /// grows by amountSetOff (what the knock-off had set off of it before, none) plus the
        /// amount. Returns the rows updated.
        /// </summary>
        public int UpdateVchrDetail(string companyCode, string year, int period, string documentNo, int transNo, string docType, decimal amount, string docTypeCode, string supplierInvoice, string siteCode, decimal amountSetOff)
        {
            int result = 0;
            try
            {
                result = new CustomerKnockOffDL().SetOff(docType, companyCode, siteCode, year, documentNo, transNo, amountSetOff + amount);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts the knock-off (PKG_DOC_KNOCKOFF) the envelope holds; returns the rows inserted.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((PKG_DOC_KNOCKOFF)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Updates the knock-off (PKG_DOC_KNOCKOFF) the envelope holds, found by its company,
        /// source and target documents; returns the rows updated.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((PKG_DOC_KNOCKOFF)envelope.GetMaster(), new[] { "TK_CO_CODE", "TK_DOC_TYPE_SRC", "TK_DOC_NO_SRC", "TK_YEAR_SRC",
                    "TK_DOC_TYPE_TGT", "TK_DOC_NO_TGT", "TK_YEAR_TGT" });
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// For each unposted knock-off of the table the envelope holds: with ID "S", takes its
        /// amount off what is knocked off its source document; with "T", off its target document;
        /// with "D", deletes it. Returns 1 when done.
        /// </summary>
        public int Remove(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                CustomerKnockOffDL dl = new CustomerKnockOffDL();
                foreach (DataRow row in ((DataSet)envelope.GetMaster()).Tables[0].Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    object[] keys = Keys(row);
                    if (envelope.ID == "S" || envelope.ID == "T")
                        dl.RestoreSetOff(new object[] { keys[0], keys[1], keys[2], keys[3], keys[4], keys[5], keys[6], row["TK_TRANSNO_SRC"].ToString(), row["TK_TRANSNO_TGT"].ToString() }, envelope.ID == "S");
                    else
                        new KnockoffDL().Delete(keys);
                }
                result = 1;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Posts the unposted knock-offs of the table the envelope holds: 1 when any was posted,
        /// 0 when all were posted already.
        /// </summary>
        public int Posting(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                KnockoffDL dl = new KnockoffDL();
                foreach (DataRow row in ((DataSet)envelope.GetMaster()).Tables[0].Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    if (dl.Post(Keys(row)) > 0) result = 1;
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// The keys of the knock-off a selected row holds: company, source and target documents.
        /// </summary>
        private static object[] Keys(DataRow row)
        {
            return new object[] { row["TK_CO_CODE"].ToString(), row["TK_DOC_TYPE_SRC"].ToString(), row["TK_DOC_NO_SRC"].ToString(), row["TK_YEAR_SRC"].ToString(),
                row["TK_DOC_TYPE_TGT"].ToString(), row["TK_DOC_NO_TGT"].ToString(), row["TK_YEAR_TGT"].ToString() };
        }

        #endregion
    }
}

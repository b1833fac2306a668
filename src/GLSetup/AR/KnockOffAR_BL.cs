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
    /// customers and the matches are listed, inserted and posted by the members of the payables
    /// one (Knockoff_BL); the customer's documents and the amounts knocked off them are its own
    /// (CustomerKnockOffDL).
    /// </summary>
    public class KnockOffAR_BL : GLSetup.AP.Knockoff_BL, IBLKnockOffAR, IBLOperations
    {
        #region Methods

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
        /// amount. Returns the rows updated. Unlike the payables one, the documents are the
        /// customer's and an invoice keeps it on its line.
        /// </summary>
        public override int UpdateVchrDetail(string companyCode, string year, int period, string documentNo, int transNo, string docType, decimal amount, string docTypeCode, string supplierInvoice, string siteCode, decimal amountSetOff)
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
        /// with "D", deletes it. Returns 1 when done. Unlike the payables one, each side is taken
        /// back on its own and an invoice on its line, and each match by its own amount.
        /// </summary>
        public override int Remove(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                CustomerKnockOffDL dl = new CustomerKnockOffDL();
                foreach (DataRow row in ((DataSet)envelope.GetMaster()).Tables[0].Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    object[] keys = Keys(row);
                    keys = new object[] { keys[0], keys[1], keys[2], keys[3], keys[4], keys[5], keys[6], row["TK_TRANSNO_SRC"].ToString(), row["TK_TRANSNO_TGT"].ToString(), Convert.ToDecimal(row["TK_AMOUNT"]) };
                    if (envelope.ID == "S" || envelope.ID == "T")
                        dl.RestoreSetOff(keys, envelope.ID == "S");
                    else
                        dl.DeleteMatch(keys);
                }
                result = 1;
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
        /// The type of account knocked off (CST_TYPE): "1", customers, in place of the suppliers.
        /// </summary>
        protected override string CstType
        {
            get { return "1"; }
        }

        /// <summary>
        /// The data layer that lists the documents: the customer's (CustomerKnockOffDL), its
        /// invoices and debit vouchers as debits and its receipts and credit vouchers as credits,
        /// in place of the supplier's.
        /// </summary>
        protected override KnockoffDL DocumentsDL()
        {
            return new CustomerKnockOffDL();
        }

        #endregion
    }
}

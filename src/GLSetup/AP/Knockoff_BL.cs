using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup.AP
{
    /// <summary>
    /// Business layer of the knock-off of payables: a supplier's payments and debit vouchers
    /// matched to its bills, each match kept until reversed or posted.
    /// </summary>
    public class Knockoff_BL : IBLKnockoff
    {
        #region Methods

        /// <summary>
        /// With no account in the envelope's ID, every supplier of the company (CST_CODE,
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
                    DataSet ds = new KnockoffDL().GetSuppliers(Utilities.CompanyCode, 0, 0, "", "", CstType);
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
        /// One page of the suppliers whose code and title contain the filters; the detail holds
        /// the number of them.
        /// </summary>
        public IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string codeFilter, string titleFilter, string type)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new KnockoffDL().GetSuppliers(Utilities.CompanyCode, pageIndex, pageSize, codeFilter, titleFilter, CstType);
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
        /// The supplier's payments and debit vouchers with what is open on each.
        /// </summary>
        public IEnvelope FetchDataForDebit(string accCode, string currency, string costCentreFrom, string costCentreTo, string companyCode, string siteCode, string dateFrom, string dateTo, string cstType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(DocumentsDL().GetDocuments(true, companyCode, currency, siteCode, accCode, costCentreFrom, costCentreTo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The supplier's bills with what is open on each.
        /// </summary>
        public IEnvelope FetchDataForCridit(string accCode, string currency, string costCentreFrom, string costCentreTo, string companyCode, string siteCode, string dateFrom, string dateTo, string cstType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(DocumentsDL().GetDocuments(false, companyCode, currency, siteCode, accCode, costCentreFrom, costCentreTo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Knocks the amount off the document of that type (Bill, Payment or Debit Voucher) and
        /// number: what is knocked off it grows by amountSetOff (what the knock-off had set off of
        /// it before, none) plus the amount. Returns the rows updated.
        /// </summary>
        public virtual int UpdateVchrDetail(string companyCode, string year, int period, string documentNo, int transNo, string docType, decimal amount, string docTypeCode, string supplierInvoice, string siteCode, decimal amountSetOff)
        {
            int result = 0;
            try
            {
                result = new KnockoffDL().SetOff(docType, companyCode, siteCode, year, documentNo, amountSetOff + amount);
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
        /// For each unposted knock-off of the table the envelope holds: with ID "S", takes its
        /// amount off what is knocked off its documents; with ID "D", deletes it. Each match is
        /// taken back by its own lines and amount. Returns 1 when done.
        /// </summary>
        public virtual int Remove(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                KnockoffDL dl = new KnockoffDL();
                foreach (DataRow row in ((DataSet)envelope.GetMaster()).Tables[0].Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    object[] keys = Keys(row);
                    keys = new object[] { keys[0], keys[1], keys[2], keys[3], keys[4], keys[5], keys[6], row["TK_TRANSNO_SRC"].ToString(), row["TK_TRANSNO_TGT"].ToString(), Convert.ToDecimal(row["TK_AMOUNT"]) };
                    if (envelope.ID == "S")
                        dl.RestoreSetOff(keys);
                    else
                        dl.Delete(keys);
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
        protected static object[] Keys(DataRow row)
        {
            return new object[] { row["TK_CO_CODE"].ToString(), row["TK_DOC_TYPE_SRC"].ToString(), row["TK_DOC_NO_SRC"].ToString(), row["TK_YEAR_SRC"].ToString(),
                row["TK_DOC_TYPE_TGT"].ToString(), row["TK_DOC_NO_TGT"].ToString(), row["TK_YEAR_TGT"].ToString() };
        }

        /// <summary>
        /// The type of account knocked off (CST_TYPE): "2", suppliers.
        /// </summary>
        protected virtual string CstType
        {
            get { return "2"; }
        }

        /// <summary>
        /// The data layer that lists the documents: the supplier's (KnockoffDL).
        /// </summary>
        protected virtual KnockoffDL DocumentsDL()
        {
            return new KnockoffDL();
        }

        #endregion
    }
}

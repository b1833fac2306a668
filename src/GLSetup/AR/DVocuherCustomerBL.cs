using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AR;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AR;

namespace GLSetup.AR
{
    /// <summary>
    /// Business layer of the customer debit and credit vouchers: their headers and lines, their
    /// numbering, the voucher track row linking each to its GL voucher, and the lists their
    /// screens pick from. Every method logs what fails and returns its result without a value.
    /// </summary>
    public partial class DVocuherCustomerBL : IBLDVocuherCustomer, IBLOperations
    {
        #region Variables

        private readonly CustomerVoucherDL _dl = new CustomerVoucherDL();

        /// <summary>
        /// The document numbers of the debit ("1") and credit ("2") vouchers in the document setup.
        /// </summary>
        private static int DocNo(string type)
        {
            return type == "2" ? 203 : 202;
        }

        #endregion

        #region Lists

        /// <summary>
        /// The debit and credit note types (table AP_DRCRNOTE_TYPE).
        /// </summary>
        public IEnvelope GET_TYPE()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetTypes(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The numbering types of the documents (table PKG_DOCSETUP_DTL).
        /// </summary>
        public IEnvelope GET_DOC()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetDocumentTypes(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The voucher types the current user may enter (VTU_CODE), with their system type.
        /// </summary>
        public IEnvelope GetVocuherForVerification()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetUserVoucherTypes(Utilities.CompanyCode, Utilities.User));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The columns of the voucher lines with the titles the grid shows (table
        /// AR_DRCRNOTE_DTL), without a line.
        /// </summary>
        public IEnvelope GetAll(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetDetail(Utilities.CompanyCode, Utilities.Curr_Year, "", ""));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The debit voucher whose number the envelope's ID holds (table AR_DRCRNOTE_MST).
        /// </summary>
        public IEnvelope GetByID(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetMaster(Utilities.CompanyCode, Utilities.Curr_Year, "1", envelope.ID, "1"));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The vouchers of the type and document type in the current year and period (table
        /// AR_DRCRNOTE_MST).
        /// </summary>
        public IEnvelope SelectAll_Listing(string docType, string type)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetList(Utilities.CompanyCode, Utilities.SiteCode, Utilities.Curr_Year, Utilities.Curr_Per, docType, type));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of those vouchers whose number and customer title contain the filters; the
        /// detail holds the number of them.
        /// </summary>
        public IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string codeFilter, string descFilter, string docType, string type)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _dl.GetPage(Utilities.CompanyCode, Utilities.SiteCode, Utilities.Curr_Year, Utilities.Curr_Per, docType, type, pageIndex, pageSize, codeFilter ?? "", descFilter ?? "");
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
        /// The voucher with the number (master: table AR_DRCRNOTE_MST) and its voucher track row
        /// (detail: table GL_VCHRTRACK).
        /// </summary>
        public IEnvelope GET_DOC_MST(string docType, string voucherNo, string type, int docNo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetMaster(Utilities.CompanyCode, Utilities.Curr_Year, docType, voucherNo, type));
                _response.SetDetail(_dl.GetTrack(Utilities.CompanyCode, Utilities.Curr_Year, docNo, voucherNo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The lines of the voucher with the number (table AR_DRCRNOTE_DTL).
        /// </summary>
        public IEnvelope GET_DOC_DTL(string voucherNo, string type)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetDetail(Utilities.CompanyCode, Utilities.Curr_Year, voucherNo, type));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Numbering

        /// <summary>
        /// The next number of the document type: the prefix and one more than the highest number
        /// after it in the year (or its period when "1"), padded with zeros to the mask length.
        /// </summary>
        public string Gen_no_D(string docType, string prefix, string initialiseOnPeriod, int maskLength)
        {
            string result = "";
            try
            {
                long next = _dl.GetMaxNo(Utilities.CompanyCode, Utilities.Curr_Year, Utilities.Curr_Per, initialiseOnPeriod == "1", docType, prefix ?? "") + 1;
                result = (prefix ?? "") + next.ToString().PadLeft(Math.Max(maskLength - (prefix ?? "").Length, 0), '0');
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Empty when the typed number is free in the year (or its period when "1"), otherwise the
        /// message saying why it cannot be used.
        /// </summary>
        public string Gen_no_Validation_D(string initialiseOnPeriod, string voucherNo)
        {
            string result = "";
            try
            {
                if (string.IsNullOrEmpty(voucherNo))
                {
                    result = "Please enter the voucher number.";
                }
                else if (_dl.CountNo(Utilities.CompanyCode, Utilities.Curr_Year, Utilities.Curr_Per, initialiseOnPeriod == "1", voucherNo) > 0)
                {
                    result = "Voucher number already exists.";
                }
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
        /// Inserts the voucher header (AR_DRCRNOTE_MST) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = _dl.Insert((AR_DRCRNOTE_MST)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Writes the voucher header (AR_DRCRNOTE_MST) the envelope holds; returns the rows matched.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = _dl.UpdateMaster((AR_DRCRNOTE_MST)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts the voucher line (AR_DRCRNOTE_DTL) the envelope holds; returns the rows inserted.
        /// </summary>
        public int Create_details(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = _dl.Insert((AR_DRCRNOTE_DTL)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Writes the voucher line (AR_DRCRNOTE_DTL) the envelope holds; returns the rows matched.
        /// </summary>
        public int UpdateVchrDetail(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = _dl.UpdateDetail((AR_DRCRNOTE_DTL)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts the voucher track row (GL_VCHRTRACK) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int Create_vchrtrack(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = _dl.Insert((GL_VCHRTRACK)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the voucher line (AR_DRCRNOTE_DTL) the envelope holds; returns the rows deleted.
        /// </summary>
        public int Remove(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                AR_DRCRNOTE_DTL row = (AR_DRCRNOTE_DTL)envelope.GetMaster();
                result = _dl.DeleteDetail(row.DND_CO_CODE, row.DND_YEAR, row.DND_NO, row.DND_TRANSNO ?? 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the voucher header (AR_DRCRNOTE_MST) in the envelope and its track row; returns
        /// the headers deleted.
        /// </summary>
        public int Delete_MST(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                AR_DRCRNOTE_MST row = (AR_DRCRNOTE_MST)envelope.GetMaster();
                result = _dl.DeleteMaster(row.DNM_CO_CODE, row.DNM_YEAR, row.DNM_NO, DocNo(row.DNM_TYPE));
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

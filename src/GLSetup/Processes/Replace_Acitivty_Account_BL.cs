using System;
using System.Collections.Generic;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Processes;
using GLDataLayer.GL;

namespace GLSetup.Processes
{
    /// <summary>
    /// Business layer of the replacement of an account in the voucher lines and receipts, and of
    /// the preferences the voucher screens read.
    /// </summary>
    public partial class Replace_Acitivty_Account_BL : IBLReplace_Activity_Accounts
    {
        #region Preferences

        /// <summary>
        /// The user value of a preference (program and property code) of the current company; "0"
        /// when it is not set.
        /// </summary>
        public string GetReplacePreferences(string programCode, string propertyCode)
        {
            string result = "0";
            try
            {
                object value = new Replace_Activity_AccountsDL().GetPreference(Utilities.CompanyCode, programCode, propertyCode);
                if (value != null && value != DBNull.Value && Convert.ToString(value) != "")
                {
                    result = Convert.ToString(value);
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The active voucher types of the current company.
        /// </summary>
        public IEnvelope GetPreferenceWiseVoucherType()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new Replace_Activity_AccountsDL().GetVoucherTypes(Utilities.CompanyCode, true));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Every voucher type of the current company.
        /// </summary>
        public IEnvelope GetVoucherType()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new Replace_Activity_AccountsDL().GetVoucherTypes(Utilities.CompanyCode, false));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Voucher lines

        /// <summary>
        /// The number of voucher lines the screen's WHERE fragment picks.
        /// </summary>
        public int GetVoucherTypeWise(string where, List<object> values)
        {
            int result = 0;
            try
            {
                result = new Replace_Activity_AccountsDL().CountLines(where, values);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Puts the new account on the voucher lines the screen's WHERE fragment picks: the lines
        /// changed.
        /// </summary>
        public int EditVoucherTypeWise(string where, List<object> values, string newAccount)
        {
            int result = 0;
            try
            {
                result = new Replace_Activity_AccountsDL().SetLineAccount(where, values, newAccount);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The number of unsettled voucher lines of the old account in the date range, in any of
        /// the voucher types.
        /// </summary>
        public int GetAllVoucherType(string oldAccount, DateTime fromDate, DateTime toDate, List<string> voucherTypes, string companyCode)
        {
            int result = 0;
            try
            {
                Replace_Activity_AccountsDL dl = new Replace_Activity_AccountsDL();
                List<object> values = new List<object>();
                string where = dl.TypesWhere("VD", "VD_ACC_CODE", oldAccount, fromDate, toDate, voucherTypes, companyCode, values) + " AND (VD_AMT_SETOFF = 0)";
                result = dl.CountLines(where, values);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Puts the new account on the unsettled voucher lines of the old account in the date range,
        /// in any of the voucher types: the lines changed.
        /// </summary>
        public int EditAllVoucherType(string oldAccount, string newAccount, DateTime fromDate, DateTime toDate, List<string> voucherTypes, string companyCode)
        {
            int result = 0;
            try
            {
                Replace_Activity_AccountsDL dl = new Replace_Activity_AccountsDL();
                List<object> values = new List<object>();
                string where = dl.TypesWhere("VD", "VD_ACC_CODE", oldAccount, fromDate, toDate, voucherTypes, companyCode, values) + " AND (VD_AMT_SETOFF = 0)";
                result = dl.SetLineAccount(where, values, newAccount);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Receipts

        /// <summary>
        /// Puts the new account on the receipts the screen's WHERE fragment picks: the receipts
        /// changed.
        /// </summary>
        public int EditReceiptVoucherTypeWise(string where, List<object> values, string newAccount)
        {
            int result = 0;
            try
            {
                result = new Replace_Activity_AccountsDL().SetReceiptAccount(where, values, newAccount);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Puts the new account on the receipts received from the old account in the date range, in
        /// any of the voucher types: the receipts changed.
        /// </summary>
        public int EditReceiptAllVoucherType(string oldAccount, string newAccount, DateTime fromDate, DateTime toDate, List<string> voucherTypes, string companyCode)
        {
            int result = 0;
            try
            {
                Replace_Activity_AccountsDL dl = new Replace_Activity_AccountsDL();
                List<object> values = new List<object>();
                string where = dl.TypesWhere("RE", "RE_RECEIVED_FROM", oldAccount, fromDate, toDate, voucherTypes, companyCode, values);
                result = dl.SetReceiptAccount(where, values, newAccount);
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

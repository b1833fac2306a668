using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the cash/bank reports: position and book.
    /// </summary>
    public partial class CashBank_BL : IBLCashBank
    {
        #region Methods

        /// <summary>
        /// The first cash/bank account (CA_ACCOUNT_TYPE 3) of the chart of accounts
        /// (CA_ACC_CODE, CA_TITLE).
        /// </summary>
        public IEnvelope FromBankCode()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetBankAccounts(Utilities.CompanyCode, false));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The last cash/bank account of the chart of accounts (CA_ACC_CODE, CA_TITLE).
        /// </summary>
        public IEnvelope ToBankCode()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetBankAccounts(Utilities.CompanyCode, true));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The position of each account and cost centre: the balance brought forward from the
        /// lines of the opening condition, the receipts (debits) and payments (credits) of the
        /// lines of the condition and the closing balance. Each condition has its own values
        /// @0..@n.
        /// </summary>
        public IEnvelope RptCashPosition(string whereCondition, object[] values, string openingCondition, object[] openingValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetCashPosition(Utilities.CompanyCode, whereCondition, values, openingCondition, openingValues));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The cash book of each account with lines in the condition: its balance brought forward
        /// from the lines of the opening condition, then each line with its running balance.
        /// </summary>
        public IEnvelope RptCashBook(string whereCondition, object[] values, string openingCondition, object[] openingValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetCashBook(Utilities.CompanyCode, whereCondition, values, openingCondition, openingValues, true));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The cash book as above, also listing the accounts with a balance brought forward but
        /// no lines in the condition.
        /// </summary>
        public IEnvelope RptCashBookWithoutActivity(string whereCondition, object[] values, string openingCondition, object[] openingValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetCashBook(Utilities.CompanyCode, whereCondition, values, openingCondition, openingValues, false));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion
    }
}

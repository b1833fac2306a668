using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the bank reconciliation.
    /// </summary>
    public partial class BankReconciliation_BL : IBLBankReconciliation
    {
        #region Methods

        /// <summary>
        /// The voucher lines of the bank account not reconciled (reconStatus "0"), or reconciled
        /// within the dates (reconStatus "1"), with their amount (debit less credit).
        /// </summary>
        public IEnvelope GetVouchersForReconciliation(string bankCode, string companyCode, string year, string voucherType, string reconStatus, string siteFrom, string siteTo,
            string costCentreFrom, string costCentreTo, DateTime dateFrom, DateTime dateTo, int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BankReconciliationDL().GetVouchers(bankCode, companyCode, year, voucherType, reconStatus, siteFrom, siteTo,
                    costCentreFrom, costCentreTo, dateFrom, dateTo, period));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Marks the bank account's lines of the voucher as reconciled and issued as given. A null
        /// "r" or "i" flag means the matching date is empty and is stored as such. Returns 1 when
        /// the voucher's lines were written, 0 otherwise.
        /// </summary>
        public int BankRecociliation(string issued, string reconciled, string companyCode, string year, int period, string accountCode, string voucherType, string voucherNo,
            string reconStatus, DateTime reconDate, string issuedStatus, DateTime issuedDate, string issuedBy)
        {
            int result = 0;
            try
            {
                result = new BankReconciliationDL().Update(companyCode, year, period, accountCode, voucherType, voucherNo, reconStatus,
                    reconciled == null ? (DateTime?)null : reconDate, issuedStatus, issued == null ? (DateTime?)null : issuedDate, issuedBy) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Writes the marks of a reconciled voucher back as the reverse grid left them: an
        /// unticked line is no longer reconciled and its date is cleared.
        /// </summary>
        public int BankRecociliationReverse(string issued, string reconciled, string companyCode, string year, int period, string accountCode, string voucherType, string voucherNo,
            string reconStatus, DateTime reconDate, string issuedStatus, DateTime issuedDate, string issuedBy)
        {
            int result = 0;
            try
            {
                result = new BankReconciliationDL().Update(companyCode, year, period, accountCode, voucherType, voucherNo, reconStatus,
                    reconStatus == "1" && reconciled != null ? reconDate : (DateTime?)null, issuedStatus, issued == null ? (DateTime?)null : issuedDate, issuedBy) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The currencies of the current company (CR_CODE, CR_TITLE).
        /// </summary>
        public IEnvelope GetCurrency()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new GLDataLayer.ChartOfAccount().GetCurrencies(Utilities.CompanyCode));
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

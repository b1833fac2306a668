using System;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the fund utilization report.
    /// </summary>
    public partial class BLFundUtilization : IBLFundUtilization
    {
        #region Methods

        /// <summary>
        /// How a fund account was received and used: its debit lines meeting the receipt
        /// condition (values @0..@n) and its credit lines meeting the condition, of the voucher
        /// types in the comma list (empty: all), each beside the other accounts of its voucher,
        /// with the running balance.
        /// </summary>
        public IEnvelope GetFundUtilization(string whereCondition, object[] values, string receiptCondition, object[] receiptValues, string voucherTypes, string accountTitle)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetFundUtilization(Utilities.CompanyCode, whereCondition, values, receiptCondition, receiptValues, voucherTypes, accountTitle));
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

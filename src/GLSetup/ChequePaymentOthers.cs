using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the cheque payment (others) voucher.
    /// </summary>
    public partial class ChequePaymentOthers : IBLChequePaymentOthers
    {
        #region Methods

        /// <summary>
        /// The voucher type of the current company (GL_VCHRTYPE).
        /// </summary>
        public IEnvelope GetVoucherTypeByCode(string voucherType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetVoucherType(Utilities.CompanyCode, voucherType));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The highest voucher number of a type in a period ("0" when it has none).
        /// </summary>
        public string GetMaximumVoucherNoByPeriod(string company, string voucherType, string year, int period)
        {
            string result = "0";
            try
            {
                result = new VoucherEntryDL().GetMaxVoucherNo(company, voucherType, year, period, null).ToString();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The highest voucher number of a type in a year ("0" when it has none).
        /// </summary>
        public string GetMaximumVoucherNoByYear(string company, string voucherType, string year)
        {
            string result = "0";
            try
            {
                result = new VoucherEntryDL().GetMaxVoucherNo(company, voucherType, year, null, null).ToString();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The highest voucher number of a type on a date of a period ("0" when it has none).
        /// </summary>
        public string GetMaximumVoucherNoByDate(string company, string voucherType, string year, int period, DateTime? date)
        {
            string result = "0";
            try
            {
                result = new VoucherEntryDL().GetMaxVoucherNo(company, voucherType, year, period, date ?? DateTime.Now).ToString();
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

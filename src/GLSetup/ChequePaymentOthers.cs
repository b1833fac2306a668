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
        /// The voucher type (GL_VCHRTYPE) of the current company, with its numbering
        /// (VT_AUTO_NO, VT_INIT_AT_PER_END).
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
        /// The type's last voucher number in the period ("0" when it has none).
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
        /// The type's last voucher number in the year ("0" when it has none).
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
        /// The type's last voucher number on the date ("0" when it has none).
        /// </summary>
        public string GetMaximumVoucherNoByDate(string company, string voucherType, string year, int period, DateTime? date)
        {
            string result = "0";
            try
            {
                result = new VoucherEntryDL().GetMaxVoucherNo(company, voucherType, year, period, date ?? DateTime.Today).ToString();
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

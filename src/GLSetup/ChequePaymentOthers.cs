using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the cheque payment (others) voucher.
    /// </summary>
    public partial class ChequePaymentOthers : IBLChequePaymentOthers
    {
        #region Methods

        public IEnvelope GetVoucherTypeByCode(string voucherType)
        {
            throw new NotImplementedException();
        }

        public string GetMaximumVoucherNoByPeriod(string company, string voucherType, string year, int period)
        {
            throw new NotImplementedException();
        }

        public string GetMaximumVoucherNoByYear(string company, string voucherType, string year)
        {
            throw new NotImplementedException();
        }

        public string GetMaximumVoucherNoByDate(string company, string voucherType, string year, int period, DateTime? date)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

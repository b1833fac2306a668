using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class Voucher_BL
    {
        #region Voucher explorer

        /// <summary>
        /// The verification levels of a voucher type (VTU_VERLVL, VTU_VERLVL_DESC).
        /// </summary>
        public IEnvelope GetVerifyLvl(string voucherType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetVerifyLevels(voucherType, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The vouchers of a type in a period, for the sites from siteFrom to siteTo, that meet
        /// the further condition (its values are @0, @1, ...), with VERIFIED and POSTED flags.
        /// </summary>
        public IEnvelope GetVoucherMaster(string where, object[] values, string voucherType, string companyCode, string year, int period, string siteFrom, string siteTo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetVouchers(where, values, voucherType, companyCode, year, period, siteFrom, siteTo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The header of one voucher of the company.
        /// </summary>
        public IEnvelope GetVoucherMaster(string voucherType, string voucherNo, string year, int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetMaster(Utilities.CompanyCode, voucherType, year, period, voucherNo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The lines of one voucher of the company, with their account titles.
        /// </summary>
        public IEnvelope GetVoucherMasterDetail(string voucherType, string voucherNo, string year, int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetVoucherLines(Utilities.CompanyCode, voucherType, voucherNo, year, period));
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

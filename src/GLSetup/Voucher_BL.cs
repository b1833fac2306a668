using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the vouchers and the recurring entries of the current company.
    /// </summary>
    public partial class Voucher_BL : IBLVoucher
    {
        #region Methods

        /// <summary>
        /// The voucher types of a company.
        /// </summary>
        public IEnvelope GetAllVoucherType(string userId, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherTypeDL().GetAllByCompany(companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The vouchers of a type in a period, with VERIFIED and POSTED flags ("1" or "0").
        /// </summary>
        public IEnvelope GetVouchers(string voucherType, string companyCode, string year, int period, string siteFrom, string siteTo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetVouchers(voucherType, companyCode, year, period, siteFrom, siteTo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The recurring entries of a voucher type.
        /// </summary>
        public IEnvelope RecurringData(string voucherType, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetRecurring(voucherType, companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The stored recurring entry of one voucher of a year (no row when it is not stored).
        /// </summary>
        public IEnvelope RecDataExist(string voucherType, string companyCode, string year, string voucherNo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetRecurring(voucherType, companyCode, year, voucherNo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Stores the recurring entry (GL_RECURRINGENT in the master) in place of the one kept
        /// for the same voucher: 1 when stored.
        /// </summary>
        public int ReInsert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_RECURRINGENT row = (GL_RECURRINGENT)entity.GetMaster();
                VoucherDL dl = new VoucherDL();
                dl.DeleteRecurring(row.REC_VCHR_TYPE, row.REC_CO_CODE, row.REC_YEAR, row.REC_VCHRNO);
                result = dl.InsertRecurring(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The years of the calendar (CL_YEAR).
        /// </summary>
        public IEnvelope YearBind()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetYears(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The periods of the current year (CL_PER, CL_TITLE).
        /// </summary>
        public IEnvelope PeriodBind()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetPeriods(Utilities.CompanyCode, Utilities.Curr_Year, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One period of the current year (CL_PER, CL_TITLE).
        /// </summary>
        public IEnvelope PeriodName(int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetPeriods(Utilities.CompanyCode, Utilities.Curr_Year, period));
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

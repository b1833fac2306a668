using System;
using System.Data;
using iSherp_Core;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class ForeginCurrencyType
    {
        #region Reporting currencies

        /// <summary>
        /// The currencies of the current company in reporting-currency order, as table
        /// GL_CURRRATE (CR_CODE, CR_TITLE).
        /// </summary>
        public IEnvelope GetGLRptConfigureCurrencies()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetCurrencies(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion
    }

    public partial class BLForeignCurrRateDateWise
    {
        #region Rates of a date

        /// <summary>
        /// The currency's rates into the reporting currencies on the date, or the last date before
        /// it that has rates.
        /// </summary>
        public IEnvelope GetFcRateDateWise(string currencyCode, DateTime? date, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MasterTableDL.Select("SELECT * FROM GL_CURRDATEWISE WHERE CD_CO_CODE = @0 AND CD_CURR_CODE = @1 AND CD_DATE <= @2 ORDER BY CD_DATE DESC LIMIT 1",
                    companyCode, currencyCode, (date ?? DateTime.Today).Date));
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

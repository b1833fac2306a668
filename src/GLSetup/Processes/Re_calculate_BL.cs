using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Processes;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup.Processes
{
    /// <summary>
    /// Business layer of the re-calculation of the vouchers' reporting-currency amounts.
    /// </summary>
    public partial class Re_calculate_BL : IBLRe_Calculate
    {
        #region Methods

        /// <summary>
        /// The current year's voucher lines in a currency that the screen's choices pick (the master
        /// is a DataTable of its own).
        /// </summary>
        public IEnvelope Selectvchr_details(string voucherType, int periodTo, int periodFrom, string currencyCode, string voucherNoTo, string voucherNoFrom, string currencies, string posted)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new Re_CalculateDL().GetLines(Utilities.CompanyCode, Utilities.Curr_Year, voucherType, periodFrom, periodTo, currencyCode, voucherNoFrom, voucherNoTo, posted));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Writes the recomputed reporting amounts of a voucher line (GL_VCHRDETAIL in the master):
        /// 1 when written.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new Re_CalculateDL().SetReportingAmounts((GL_VCHRDETAIL)entity.GetMaster()) > 0 ? 1 : 0;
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

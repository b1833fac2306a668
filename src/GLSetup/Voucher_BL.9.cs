using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class Voucher_BL
    {
        #region Voucher list

        /// <summary>
        /// The periods of a year of the company (CL_PER, CL_TITLE).
        /// </summary>
        public IEnvelope GetPeriod(string year)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetPeriods(Utilities.CompanyCode, year, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the active voucher types of a company, filtered on code and title; the
        /// detail is the number of all of them.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string code, string title, string userId, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(new VoucherEntryDL().GetVoucherTypePage(companyCode, pageIndex, pageSize, code, title, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetDetail(0);
            }
            return _response;
        }

        /// <summary>
        /// The levels of the chart of accounts (CA_LVL).
        /// </summary>
        public IEnvelope CALevelBind()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetAccountLevels(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The lines of the vouchers of a type in a year and period (0: every period) that meet
        /// the further condition, for the voucher explorer's report.
        /// </summary>
        public IEnvelope RptVoucherExplorerData(bool debitEntries, bool groupLevel, string level, string year, int period, string voucherType, string where, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetVoucherLines(Utilities.CompanyCode, year, period, voucherType, debitEntries, where, values));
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

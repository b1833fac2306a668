using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the party-wise activity report and the bank deposits report.
    /// </summary>
    public partial class RptPartywiseactivity : IBLPartywiseActivity
    {
        #region Methods

        /// <summary>
        /// The deposits (debit lines) into the bank accounts of the company meeting the condition
        /// (values @0..@n), each with its account title, voucher and amount.
        /// </summary>
        public IEnvelope RptBankDeposits(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetBankDeposits(Utilities.CompanyCode, whereCondition, values));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The lines of each party (GL_PARTYSTP) and account meeting the condition (values
        /// @0..@n) with their running balance; with closingBalance each party and account starts
        /// from its balance brought forward from the lines of the opening condition.
        /// </summary>
        public IEnvelope RptPartyWise(string whereCondition, object[] values, bool closingBalance, string openingCondition, object[] openingValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetPartyWise(Utilities.CompanyCode, whereCondition, values, closingBalance, openingCondition, openingValues));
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

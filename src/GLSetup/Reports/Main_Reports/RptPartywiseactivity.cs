using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the party-wise activity report, the bank deposits report and the monthly
    /// statement 44(2) Part X.
    /// </summary>
    public class RptPartywiseactivity : IBLPartywiseActivity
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

        #region Methods

        /// <summary>
        /// The tax withheld in each month on the cheques of the condition (values @0..@n), by supplier and tax type.
        /// </summary>
        public IEnvelope RptMonthlyStat442(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetMonthlyStatement(Utilities.CompanyCode, whereCondition, values, false));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The tax withheld in each month on the supplier payments of the condition (values @0..@n), by supplier and tax type.
        /// </summary>
        public IEnvelope AP_RptMonthlyStat442(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetMonthlyStatement(Utilities.CompanyCode, whereCondition, values, true));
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

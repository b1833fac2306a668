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

        #endregion
    }
}

using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the party reports: the monthly statement 44(2) Part X.
    /// </summary>
    public partial class RptPartywiseactivity : IBLPartywiseActivity
    {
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

using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the withholding-tax reports.
    /// </summary>
    public partial class RptWHTReport : IBLRptWHTReport
    {
        #region Methods

        /// <summary>
        /// The tax withheld on each cheque of the condition, with its supplier and tax type. The
        /// condition's values are @0..@n.
        /// </summary>
        public IEnvelope RptWHT(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetWHT(Utilities.CompanyCode, whereCondition, values));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The tax withheld on each cheque of the condition that no challan has been deposited
        /// for yet. The condition's values are @0..@n; a null value compares with null.
        /// </summary>
        public IEnvelope RptListofChallan(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetChallansDue(Utilities.CompanyCode, whereCondition, values));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The tax withheld on each supplier payment of the condition that no challan has been deposited for yet. The condition's values are @0..@n; a null value compares with null.
        /// </summary>
        public IEnvelope RptListofChallanDue(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetPaymentChallansDue(Utilities.CompanyCode, whereCondition, values));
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

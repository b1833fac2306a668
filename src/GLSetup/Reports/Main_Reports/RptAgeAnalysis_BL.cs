using System;
using System.Data;
using System.Text.RegularExpressions;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the GL age analysis.
    /// </summary>
    public partial class RptAgeAnalysis_BL : IBLAgeAnalysis
    {
        #region Methods

        /// <summary>
        /// The lines of the age analysis: each line of the accounts meeting the condition with its
        /// amount and its age in days at the condition's cut-off date (VD_DT &lt;=@n).
        /// </summary>
        public IEnvelope GetAgeAnalysis(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                Match cutOff = Regex.Match(whereCondition ?? "", @"VD_DT\s*<=\s*@(\d+)");
                DateTime? asOn = cutOff.Success ? (DateTime?)Convert.ToDateTime(values[int.Parse(cutOff.Groups[1].Value)]) : null;
                _response.SetMaster(MainReportsDL.GetAgeAnalysis(Utilities.CompanyCode, whereCondition, values, asOn, false, null, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The month-wise age analysis: the amounts of each account and cost centre by period of
        /// the year of the condition, and under period 0 those of the earlier years' condition.
        /// </summary>
        public IEnvelope AgeAnalysisMonthWise(string whereCondition, object[] values, string year, string earlierCondition, object[] earlierValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetAgeAnalysis(Utilities.CompanyCode, whereCondition, values, null, true, earlierCondition, earlierValues));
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

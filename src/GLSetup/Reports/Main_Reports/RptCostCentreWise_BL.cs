using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the cost-centre-wise statement.
    /// </summary>
    public partial class RptCostCentreWise_BL : IBLCostCentreWise
    {
        /// <summary>
        /// The years of the calendar of the current company (CL_YEAR), in order.
        /// </summary>
        public IEnvelope GetYear(string currentYear)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MasterTableDL.Select("SELECT DISTINCT CL_YEAR FROM GL_CALENDAR WHERE CL_CO_CODE = @0 ORDER BY CL_YEAR", Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The highest site code of the current company.
        /// </summary>
        public string GetSiteCode()
        {
            string code = "";
            try
            {
                code = MainReportsDL.GetSiteCode(Utilities.CompanyCode, false);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return code;
        }

        /// <summary>
        /// The lowest site code of the current company.
        /// </summary>
        public string GetMinSiteCode()
        {
            string code = "";
            try
            {
                code = MainReportsDL.GetSiteCode(Utilities.CompanyCode, true);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return code;
        }

        /// <summary>
        /// The cost-centre-wise statement: the debits, credits and balance of each cost centre and
        /// account of the lines meeting the condition; with report type "0" the budget of each from
        /// the budget condition, and with the last-year or up-to-month choice the balance of the
        /// lines of the last-year condition. Each condition has its own values @0..@n.
        /// </summary>
        public IEnvelope GetCostCentre(string whereCondition, object[] values, string reportType, string budgetCondition, object[] budgetValues, bool uptoMonth, bool lastYear, string lastYearCondition, object[] lastYearValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetCostCentreWise(Utilities.CompanyCode, whereCondition, values, reportType == "0" ? budgetCondition : null, budgetValues,
                    uptoMonth || lastYear ? lastYearCondition : null, lastYearValues));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }
    }
}

using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the budget variance report.
    /// </summary>
    public partial class RptBudgetVariance : IBLBudgetVariance
    {
        #region Methods

        /// <summary>
        /// The budget against the actual activity of each account of the current year: the
        /// budget of the budget condition, the cumulative budget of the cumulative condition, the
        /// activity (debit less credit) of the activity condition and the variance (budget less
        /// activity), each condition with its values @0..@n. With activityOnly only the accounts
        /// with activity are listed. The account range is already in the conditions; the column
        /// choices are the report's.
        /// </summary>
        public IEnvelope RptBudgetVarianceReport(string accountFrom, string accountTo, bool activityOnly, string budgetCondition, object[] budgetValues,
            string cumulativeCondition, object[] cumulativeValues, string activityCondition, object[] activityValues,
            bool column1, bool column2, bool column3, bool column4, bool column5, bool column6, bool column7)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetBudgetVariance(Utilities.CompanyCode, Utilities.Curr_Year, activityOnly, budgetCondition, budgetValues,
                    cumulativeCondition, cumulativeValues, activityCondition, activityValues));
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

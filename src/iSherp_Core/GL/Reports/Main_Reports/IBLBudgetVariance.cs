/*
 * Declares the single call of the budget variance report.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the budget variance report.
    /// </summary>
    public partial interface IBLBudgetVariance
    {
        /// <summary>
        /// Takes three condition strings, for budget, cumulative and activity, each paired with its
        /// own values array. The seven flags column1 to column7 are passed by position, so their
        /// order must match.
        /// </summary>
        IEnvelope RptBudgetVarianceReport(string accountFrom, string accountTo, bool activityOnly, string budgetCondition, object[] budgetValues,
            string cumulativeCondition, object[] cumulativeValues, string activityCondition, object[] activityValues,
            bool column1, bool column2, bool column3, bool column4, bool column5, bool column6, bool column7);
    }
}

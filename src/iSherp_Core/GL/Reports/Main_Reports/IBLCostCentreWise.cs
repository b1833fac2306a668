/*
 * Declares the year and site-code lookups of the cost-centre-wise statement and the report call
 * itself.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the cost-centre-wise statement.
    /// </summary>
    public partial interface IBLCostCentreWise
    {
        IEnvelope GetYear(string currentYear);
        string GetSiteCode();
        string GetMinSiteCode();
        /// <summary>
        /// Takes three condition/values pairs (main, budget and last-year), with uptoMonth and
        /// lastYear as plain flags beside them.
        /// </summary>
        IEnvelope GetCostCentre(string whereCondition, object[] values, string reportType, string budgetCondition, object[] budgetValues, bool uptoMonth, bool lastYear, string lastYearCondition, object[] lastYearValues);
    }
}

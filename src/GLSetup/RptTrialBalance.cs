using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the trial balance.
    /// </summary>
    public partial class RptTrialBalance : RptIBLTrialBalance
    {
        #region Methods

        /// <summary>
        /// The trial balance of the accounts meeting the condition: for each account (a group
        /// adds up the accounts under it) the balance brought forward from the lines of the
        /// opening condition and the debits and credits of the lines of the condition. Both
        /// conditions number their placeholders from one count, and the page gives one list of
        /// values for both (the value of @n at n; the opening values are the same list). With trial balance
        /// "2" the opening condition takes in the period itself, so the closing balance is the
        /// balance it gives.
        /// </summary>
        public IEnvelope rptTrialBalance(string whereCondition, object[] values, string trialBalance, string periodChoice, string openingCondition, object[] openingValues, int currentPeriod, string year)
        {
            return TrialBalance(false, whereCondition, values, trialBalance, openingCondition, openingValues);
        }

        /// <summary>
        /// The trial balance by the secondary accounts: the lines of the accounts related to each
        /// secondary account add up under it.
        /// </summary>
        public IEnvelope rptSecTrialBalance(string whereCondition, object[] values, string trialBalance, string periodChoice, string openingCondition, object[] openingValues, int currentPeriod, string year)
        {
            return TrialBalance(true, whereCondition, values, trialBalance, openingCondition, openingValues);
        }

        private IEnvelope TrialBalance(bool secondary, string whereCondition, object[] values, string trialBalance, string openingCondition, object[] openingValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                object[] all = openingValues != null && openingValues.Length > values.Length ? openingValues : values;
                string movement = Nulls(whereCondition, all);
                string opening = Nulls(openingCondition, all);
                _response.SetMaster(MainReportsDL.GetTrialBalance(Utilities.CompanyCode, secondary, movement, opening, trialBalance == "2", all));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// A comparison with a null value becomes a test for null.
        /// </summary>
        private static string Nulls(string condition, object[] values)
        {
            return Regex.Replace(condition ?? "", @"(\w+)\s*(!=|=)\s*@(\d+)", m =>
            {
                int n = int.Parse(m.Groups[3].Value);
                if (n < values.Length && values[n] == null)
                {
                    return m.Groups[1].Value + (m.Groups[2].Value == "=" ? " IS NULL" : " IS NOT NULL");
                }
                return m.Value;
            });
        }

        #endregion
    }
}

using System;
using System.Text.RegularExpressions;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the general ledger report.
    /// </summary>
    public partial class RptLedger_BL : RptIBLLedger
    {
        #region Methods

        /// <summary>
        /// The ledger of the accounts meeting the condition: with openingBalance, each account's
        /// balance brought forward from the lines of the opening condition, then its lines in
        /// date order with the running balance. Both conditions number their placeholders from
        /// one count, and the page gives one list of values for both (the value of @n at n).
        /// </summary>
        public IEnvelope GetLedger(string whereCondition, object[] values, bool openingBalance, bool periodChecked, string year, string openingCondition, object[] openingValues)
        {
            return Ledger(false, whereCondition, values, openingBalance, openingCondition, openingValues);
        }

        /// <summary>
        /// The ledger by the secondary accounts related to the accounts.
        /// </summary>
        public IEnvelope GetSecLedger(string whereCondition, object[] values, bool openingBalance, bool periodChecked, string year, string openingCondition, object[] openingValues)
        {
            return Ledger(true, whereCondition, values, openingBalance, openingCondition, openingValues);
        }

        private IEnvelope Ledger(bool secondary, string whereCondition, object[] values, bool openingBalance, string openingCondition, object[] openingValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                object[] all = openingValues != null && openingValues.Length > values.Length ? openingValues : values;
                _response.SetMaster(MainReportsDL.GetLedger(Utilities.CompanyCode, secondary, Nulls(whereCondition, all), openingBalance ? Nulls(openingCondition, all) : null, all));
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

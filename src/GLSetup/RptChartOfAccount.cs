using System;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the chart-of-accounts report.
    /// </summary>
    public partial class RptChartOfAccount : RptIBLChartOfAccount
    {
        #region Methods

        /// <summary>
        /// The accounts of the current company meeting the condition (over @0..@n), with the
        /// cost centre each names, in code order.
        /// </summary>
        public IEnvelope rptChartOfAccount(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetChartOfAccounts(Utilities.CompanyCode, whereCondition, values));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The accounts of a type and status ("02": any) whose account type (CA_ACCOUNT_TYPE) is
        /// the one given, for the discrete account list.
        /// </summary>
        public IEnvelope GetdataByAccountTypeCOA(string type, string status, string accountType)
        {
            return Accounts(type, status, "CA_ACCOUNT_TYPE", accountType);
        }

        /// <summary>
        /// The accounts of a type, status and nature ("02" or "00": any).
        /// </summary>
        public IEnvelope GetdataByNatureTypStatuseCOA(string type, string status, string nature)
        {
            return Accounts(type, status, "CA_NATURE", nature);
        }

        /// <summary>
        /// The accounts of a type and status of either of two natures (income and expense).
        /// </summary>
        public IEnvelope GetIncomeExpeseByAccountTypeCOA(string type, string status, string nature1, string nature2)
        {
            return Accounts(type, status, "CA_NATURE", nature1, nature2);
        }

        /// <summary>
        /// The accounts of a status ("02": any).
        /// </summary>
        public IEnvelope GetdataByStatusCOA(string status)
        {
            return Accounts(null, status, null);
        }

        /// <summary>
        /// The accounts of a type ("02": any).
        /// </summary>
        public IEnvelope GetdataByTypeCOA(string type)
        {
            return Accounts(type, null, null);
        }

        /// <summary>
        /// The accounts of a type and status ("02": any).
        /// </summary>
        public IEnvelope GetdataByTypeCOA(string type, string status)
        {
            return Accounts(type, status, null);
        }

        /// <summary>
        /// The accounts of a nature.
        /// </summary>
        public IEnvelope GetdataByNatureCOA(string nature)
        {
            return Accounts(null, null, "CA_NATURE", nature);
        }

        /// <summary>
        /// The accounts of an account type.
        /// </summary>
        public IEnvelope GetdataByAccountTypeCOA(string accountType)
        {
            return Accounts(null, null, "CA_ACCOUNT_TYPE", accountType);
        }

        /// <summary>
        /// The accounts kept as open items ("1") or not.
        /// </summary>
        public IEnvelope GetdataByOpenItemCOA(string openItem)
        {
            return Accounts(null, null, "CA_OPENITEM", openItem);
        }

        private IEnvelope Accounts(string type, string status, string column, params string[] codes)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetAccountList(Utilities.CompanyCode, type, status, column, codes));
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

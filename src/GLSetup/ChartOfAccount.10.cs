using System;
using System.Data;
using iSherp_Core;

namespace GLSetup
{
    public partial class ChartOfAccount
    {
        #region Bank accounts

        /// <summary>
        /// One page of the current company's bank accounts filtered on code and title; the detail
        /// holds the number of matching accounts.
        /// </summary>
        public IEnvelope GetGridPopulationResult_Bank(int pageIndex, int pageSize, string filterCode, string filterTitle)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new GLDataLayer.ChartOfAccount().GetBankPage(Utilities.CompanyCode, pageIndex, pageSize <= 0 ? 10 : pageSize, filterCode, filterTitle);
                int count = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                ds.Tables.RemoveAt(1);
                _response.SetMaster(ds);
                _response.SetDetail(count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Every bank account of the current company.
        /// </summary>
        public IEnvelope GetallBankRecords()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new GLDataLayer.ChartOfAccount().GetAllBanks(Utilities.CompanyCode));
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

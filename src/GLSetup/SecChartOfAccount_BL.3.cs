using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer;

namespace GLSetup
{
    public partial class SecChartOfAccount_BL : IBLSecChartOfAccount
    {
        #region Details by page

        /// <summary>
        /// A page of the account codes of a master (of every master when the code is empty) whose
        /// code and title contain the filters; the detail is the number of all matches (int).
        /// </summary>
        public IEnvelope GridPopulationResultDetail(int pageIndex, int pageSize, string filterCode, string filterTitle, string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataTable all = new SecChartOfAccount_DL().GetDetails(Utilities.CompanyCode, code, "", Utilities.GetRawCode(filterCode), filterTitle).Tables[0];
                DataTable page = all.Clone();
                for (int i = pageIndex * pageSize; i < all.Rows.Count && i < (pageIndex + 1) * pageSize; i++)
                {
                    page.ImportRow(all.Rows[i]);
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(page);
                _response.SetMaster(ds);
                _response.SetDetail(all.Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetDetail(0);
            }
            return _response;
        }

        /// <summary>
        /// The account codes of a master (of every master when the code is empty).
        /// </summary>
        public IEnvelope GetAllSecDtlAccounts(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SecChartOfAccount_DL().GetDetails(Utilities.CompanyCode, code, "", "", ""));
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

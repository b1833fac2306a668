using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    public partial class ChartOfAccount
    {
        #region Methods

        /// <summary>
        /// One page of accounts for a grid with custom paging: the page in the master, the count
        /// of all matching rows in the detail.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterTitle)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new GLDataLayer.ChartOfAccount().GetPage(Utilities.CompanyCode, pageIndex, pageSize <= 0 ? 10 : pageSize, filterCode, filterTitle);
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

        #endregion
    }
}

using System;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class CostCenters
    {
        #region Reports

        /// <summary>
        /// One page of the cost centres of a status ("02": any) filtered on code and description;
        /// the detail is the number of all of them.
        /// </summary>
        public IEnvelope GridPopulationResultPaging(int pageIndex, int pageSize, string filterCode, string filterDescription, string status)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(MainReportsDL.GetCostCentrePage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDescription, status, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetDetail(0);
            }
            return _response;
        }

        #endregion
    }
}

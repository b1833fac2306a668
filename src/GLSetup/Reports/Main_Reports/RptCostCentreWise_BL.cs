using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the cost-centre-wise statement.
    /// </summary>
    public partial class RptCostCentreWise_BL : IBLCostCentreWise
    {
        /// <summary>
        /// The years of the calendar of the current company (CL_YEAR), in order.
        /// </summary>
        public IEnvelope GetYear(string currentYear)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MasterTableDL.Select("SELECT DISTINCT CL_YEAR FROM GL_CALENDAR WHERE CL_CO_CODE = @0 ORDER BY CL_YEAR", Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }
    }
}

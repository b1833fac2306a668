using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of annual statement 143.
    /// </summary>
    public partial class RptAnnualStatement_143_BL : IBLAnnualStatement_143
    {
        #region Methods

        /// <summary>
        /// The tax withheld in each year on the cheques of the condition (values @0..@n), by supplier and tax type.
        /// </summary>
        public IEnvelope GetAnnualStatement_143(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetAnnualStatement(Utilities.CompanyCode, whereCondition, values));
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

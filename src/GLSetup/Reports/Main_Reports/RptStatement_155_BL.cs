using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of statement 155.
    /// </summary>
    public partial class RptStatement_155_BL : IBLStatement_155
    {
        #region Methods

        /// <summary>
        /// Each supplier paid on the cheques of the first condition with, by tax type, the tax withheld on those of the second; includeZero keeps the suppliers without such tax.
        /// </summary>
        public IEnvelope GetStatement_155(string whereCondition1, object[] values1, string whereCondition2, object[] values2, bool includeZero)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetStatement(Utilities.CompanyCode, whereCondition1, values1, whereCondition2, values2, includeZero));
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

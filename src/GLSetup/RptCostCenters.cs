using System;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the cost-centre list report.
    /// </summary>
    public partial class RptCostCenters : RptIBLCostOfCenters
    {
        #region Methods

        /// <summary>
        /// The cost centres of the current company matching the condition. Its values are @1,
        /// @2, ... (values[1], values[2], ...); values[0] is the sort choice: "1" sorts by
        /// description, anything else by code.
        /// </summary>
        public IEnvelope rptListOfCC(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                GLDataLayer.CostCenters objCostCentersDl = new GLDataLayer.CostCenters();
                bool byDescription = values != null && values.Length > 0 && Convert.ToString(values[0]) == "1";
                _response.SetMaster(objCostCentersDl.GetList(Utilities.CompanyCode, whereCondition, values, byDescription));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The cost centres of a status ("02": any), in code order.
        /// </summary>
        public IEnvelope GetdataBySorting(string status)
        {
            return CostCentres(null, status);
        }

        /// <summary>
        /// The cost centres of a status ("02": any).
        /// </summary>
        public IEnvelope GetdataByStatus(string status)
        {
            return CostCentres(null, status);
        }

        /// <summary>
        /// The cost centres of a status and type ("02": any).
        /// </summary>
        public IEnvelope GetdataByStatus(string status, string type)
        {
            return CostCentres(type, status);
        }

        /// <summary>
        /// The cost centres of a type ("02": any).
        /// </summary>
        public IEnvelope GetdataByType(string type)
        {
            return CostCentres(type, null);
        }

        private IEnvelope CostCentres(string type, string status)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(GLDataLayer.GL.MainReportsDL.GetCostCentreList(Utilities.CompanyCode, type, status));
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

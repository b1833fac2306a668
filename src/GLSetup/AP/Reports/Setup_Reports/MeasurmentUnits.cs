using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Business layer of the units of measure of the current company.
    /// </summary>
    public partial class MeasurmentUnits : IBLMeasurmentUnits
    {
        #region Methods

        /// <summary>
        /// The unit with the code; the detail holds how many units have it (0 or 1).
        /// </summary>
        public IEnvelope SearchbyCode(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new MeasurmentUnitsDL().GetByCode(Utilities.CompanyCode, code);
                _response.SetMaster(ds);
                _response.SetDetail(ds.Tables[0].Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Every unit, for the grid and the print.
        /// </summary>
        public IEnvelope rptGet()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new MeasurmentUnitsDL().GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the grid; the detail holds the number of matching units.
        /// </summary>
        public IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string codeFilter, string descFilter)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new MeasurmentUnitsDL().GetPage(Utilities.CompanyCode, pageIndex, pageSize, codeFilter, descFilter);
                _response.SetDetail(Convert.ToInt32(ds.Tables[1].Rows[0][0]));
                ds.Tables.RemoveAt(1);
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Inserts the unit (PKG_MEASUNIT) the envelope holds; returns the rows inserted.
        /// </summary>
        public int Creat(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = new MeasurmentUnitsDL().Insert((PKG_MEASUNIT)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the description of the unit the envelope holds; returns the rows updated.
        /// </summary>
        public int Save(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = new MeasurmentUnitsDL().Update((PKG_MEASUNIT)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the unit unless a product uses it; returns the rows deleted.
        /// </summary>
        public int Deleterecord(string code)
        {
            int result = 0;
            try
            {
                result = new MeasurmentUnitsDL().Delete(Utilities.CompanyCode, code);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    }
}

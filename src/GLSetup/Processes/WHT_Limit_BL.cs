using System;
using iSherp_Core;
using iSherp_Core.GL.Processes;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup.Processes
{
    /// <summary>
    /// Business layer of the suppliers' withholding-tax totals of a year.
    /// </summary>
    public partial class WHT_Limit_BL : IBL_WHT_Limit
    {
        #region Methods

        /// <summary>
        /// Puts the amount of the GL_SUPP_WHT in the master on every supplier of the current
        /// company for its year: 1 when totals were set, 0 when the year has none, -1 on failure.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = -1;
            try
            {
                GL_SUPP_WHT row = (GL_SUPP_WHT)entity.GetMaster();
                result = new WHT_LimitDL().SetAmount(Utilities.CompanyCode, row.SW_YEAR, row.SW_WHT_AMT ?? 0) > 0 ? 1 : 0;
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

using System;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the original budget of the current company.
    /// </summary>
    public partial class BudgetOriginal : IBLBudgetOriginal
    {
        #region Methods

        /// <summary>
        /// Every budget row of the current year.
        /// </summary>
        public IEnvelope GetFullYear()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BudgetOriginalDL().GetByYear(Utilities.CompanyCode, Utilities.Curr_Year));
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

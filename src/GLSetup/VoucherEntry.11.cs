using System;
using System.Data;
using iSherp_Core;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class VoucherEntry
    {
        #region Exchange rates

        /// <summary>
        /// How the exchange rates are kept (PAR_EXCH_RATE_BASE): 1 by period, 2 by date.
        /// </summary>
        public object GetParExchRateBase()
        {
            object result = null;
            try
            {
                DataSet ds = new Re_CalculateDL().GetParameters(Utilities.SiteCode);
                result = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0]["PAR_EXCH_RATE_BASE"] : null;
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

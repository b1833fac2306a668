using System;
using System.Collections.Generic;
using iSherp_Core;
using iSherp_Core.GL.Processes;
using GLDataLayer.GL;

namespace GLSetup.Processes
{
    /// <summary>
    /// Business layer of the replacement of a cost centre in the voucher lines.
    /// </summary>
    public partial class Replace_CostCentre_BL : IBLReplace_CostCentre
    {
        #region Methods

        /// <summary>
        /// Puts the new cost centre on the voucher lines the screen's WHERE fragment picks: the
        /// lines changed.
        /// </summary>
        public int EditCostCenter(string where, List<object> values, string newCostCentre)
        {
            int result = 0;
            try
            {
                result = new Replace_Activity_AccountsDL().SetLineCostCentre(where, values, newCostCentre);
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

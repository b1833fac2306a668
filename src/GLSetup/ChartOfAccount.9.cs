using System;
using System.Data;
using iSherp_Core;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class ChartOfAccount
    {
        #region Vouchers

        /// <summary>
        /// True when the account (raw code) asks for a cost centre on its voucher lines
        /// (CA_COSTCNTR "1").
        /// </summary>
        public bool checking_type(string code)
        {
            bool result = false;
            try
            {
                result = MasterTableDL.Count("SELECT COUNT(*) FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE = @1 AND CA_COSTCNTR = '1'",
                    Utilities.CompanyCode, code) > 0;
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

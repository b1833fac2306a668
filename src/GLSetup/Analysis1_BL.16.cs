using System;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class Analysis1_BL : IBLAnalysis1
    {
        #region Methods

        /// <summary>
        /// The code of the next analysis-1 code of the current company: the largest number plus
        /// one, four digits.
        /// </summary>
        public string GetMaxCode()
        {
            string result = "";
            try
            {
                result = new AnalysisDL(1).NextNumber(Utilities.CompanyCode).ToString("0000");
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

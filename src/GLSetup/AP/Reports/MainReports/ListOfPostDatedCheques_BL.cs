using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the list of supplier post-dated cheques.
    /// </summary>
    public class ListOfPostDatedCheques_BL : IBLListOfPostDatedCheques
    {
        #region Methods

        /// <summary>
        /// The post-dated cheques meeting the condition, which names PAY_COCODE, PAY_YEAR,
        /// BNK_CODE, PAY_SITECODE, PAY_CURRENCY, PAY_STATUS, PAY_POSTED, PAY_VERIFIED,
        /// PAY_POSTDATED_TAG, PAY_DT and USR_ID with @0..@n placeholders.
        /// </summary>
        public IEnvelope ListOfPostDatedCheques(string strCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new ListOfPostDatedChequesDL().GetPostDatedCheques(strCondition, values));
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

using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the list of cancelled supplier cheques.
    /// </summary>
    public class ListOfCancelledCheques_Bl : IblListOfCancelledCheques
    {
        #region Methods

        /// <summary>
        /// The supplier payments meeting the condition, which names PAY_BNKACC, PAY_COCODE,
        /// PAY_SITECODE, USR_ID, PAY_DT, PAY_STATUS and PAY_SUPPCODE with @0..@n placeholders.
        /// </summary>
        public IEnvelope ListOfCancelledCheques(string strCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new ListOfCancelledChequesDL().GetCancelledCheques(strCondition, values));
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

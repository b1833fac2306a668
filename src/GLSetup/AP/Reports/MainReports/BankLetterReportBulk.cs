using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the bank letters printed in bulk for supplier payments.
    /// </summary>
    public class BankLetterReportBulk : IBLBankLetterReportBulk
    {
        #region Methods

        /// <summary>
        /// The payments meeting the condition, which names PAY_DT, PAY_SUPPCODE, PAY_BNKCODE,
        /// PAY_CHQNO, PAY_COCODE and PAY_SITECODE with @0..@n placeholders.
        /// </summary>
        public IEnvelope GetBankLetterReportBulk(string strCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BankLetterReportBulkDL().GetBankLetters(strCondition, values));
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

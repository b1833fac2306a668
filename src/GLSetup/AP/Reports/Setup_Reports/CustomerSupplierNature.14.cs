using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.Setup_Reports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Business layer of the supplier balance / knock-off print.
    /// </summary>
    public partial class CustomerSupplierNature : IBLCustomerSupplierNature
    {
        #region Knock-off

        /// <summary>
        /// The bills the filter selects (it names SUPBM_COCODE, SUP_CODE, USR_ID and
        /// SUPBM_VCHRDATE with @0..@n placeholders), each with its amount, what payments knocked
        /// off of it and its balance.
        /// </summary>
        public IEnvelope RptKnockOff(string expression, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SupplierKnockOffDL().GetKnockOff(Utilities.User, expression, values));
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

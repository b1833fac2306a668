using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the cheque lists (issued and cancelled cheques) and of the list of deleted
    /// vouchers.
    /// </summary>
    public partial class RptCancelledCheq : RptIBLCancelledCheq
    {
        #region Deleted vouchers

        /// <summary>
        /// The lines of the company's deleted vouchers meeting the condition (values @0..@n), with
        /// the header each was deleted with.
        /// </summary>
        public IEnvelope RptListOfDeletedVchr(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetDeletedVouchers(Utilities.CompanyCode, whereCondition, values));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The lines of all the company's deleted vouchers.
        /// </summary>
        public IEnvelope RptListOfDeletedVchrWithoutSE()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetDeletedVouchers(Utilities.CompanyCode, "", new object[0]));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The cheques of the company meeting the condition (values @0..@n), each with its
        /// voucher, payee, amount and withholding tax; the approval choice is already in the
        /// condition.
        /// </summary>
        public IEnvelope RptGetCheq(string whereCondition, object[] values, string approved)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetCheques(Utilities.CompanyCode, whereCondition, values));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region The list of cancelled cheques

        /// <summary>
        /// The cheques of the company meeting the condition (values @0..@n): the list of
        /// cancelled cheques asks for the status "Cancelled" in it.
        /// </summary>
        public IEnvelope RptGetCancelledCheq(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(CancelledChequesDL.GetCancelledCheques(Utilities.CompanyCode, whereCondition, values));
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

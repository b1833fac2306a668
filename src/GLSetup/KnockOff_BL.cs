using System;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the knock-off of voucher amounts.
    /// </summary>
    public partial class KnockOff_BL : IBLKNOCKOFF
    {
        #region Methods

        /// <summary>
        /// The knock-offs of the current year meeting the condition (values @0..@n): the detail
        /// holds two tables of the same rows in the same order, the knocking-off voucher line
        /// (account, voucher, period, date, amount) and the item it settles.
        /// </summary>
        public IEnvelope KnockOffAmountTracking(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetDetail(MainReportsDL.GetKnockOffTracking(Utilities.CompanyCode, Utilities.Curr_Year, whereCondition, values));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Payables knock-off

        /// <summary>
        /// The suppliers with a bill, payment or debit voucher in the currency of that title.
        /// </summary>
        public System.Data.DataSet CheckIfVoucherExist(string currencyTitle)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            try
            {
                ds = new GLDataLayer.AP.KnockoffDL().GetActiveSuppliers(Utilities.CompanyCode, currencyTitle);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return ds;
        }

        #endregion
    }
}

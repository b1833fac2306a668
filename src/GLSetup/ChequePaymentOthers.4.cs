using System;
using System.Data;
using iSherp_Core;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class ChequePaymentOthers
    {
        #region Opening items

        /// <summary>
        /// The voucher types of the current company.
        /// </summary>
        public IEnvelope GetVoucherType()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherTypeDL().GetAllByCompany(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// 1 when the date is closed and locked, 0 when it is open.
        /// </summary>
        public int CheckClosedDate(DateTime date, string appCode)
        {
            int result = 0;
            try
            {
                result = new ClosedDatesDL().GetWhere("CD_DATE = @0 AND CD_LOCK = '1'", new object[] { date.Date }).Tables[0].Rows.Count > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// True when the account (raw code) is a detail account of the company, one with no
        /// accounts under it.
        /// </summary>
        public bool ChkDetailCode(string companyCode, string accountCode)
        {
            bool result = false;
            try
            {
                result = new VoucherTypeDL().CountChildAccounts(companyCode, accountCode) == 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// "1" for an active account (raw code) of the company, "0" for an inactive or unknown one.
        /// </summary>
        public string ValidateInactiveAccCode(string companyCode, string accountCode)
        {
            string result = "0";
            try
            {
                result = MasterTableDL.Count("SELECT COUNT(*) FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE = @1 AND IFNULL(CA_ACTIVE_TAG, '1') <> '0'",
                    companyCode, accountCode) > 0 ? "1" : "0";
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

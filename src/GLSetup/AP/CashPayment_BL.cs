using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup.AP
{
    /// <summary>
    /// Business layer of the supplier payment: the payment, its lines, the supplier's yearly
    /// withholding-tax total and the invoice references of the payment.
    /// </summary>
    public partial class CashPayment_BL : IBLCashPayment
    {
        #region Methods

        /// <summary>
        /// Inserts the payment (AP_PAYMENTMST row in the envelope's master).
        /// </summary>
        public int InsertCashMaster(IEnvelope envelope)
        {
            return Insert(envelope);
        }

        /// <summary>
        /// Inserts a line of the payment (AP_PAYMENTDTL row in the envelope's master).
        /// </summary>
        public int InsertCashDetail(IEnvelope envelope)
        {
            return Insert(envelope);
        }

        /// <summary>
        /// Writes the payment (AP_PAYMENTMST row in the envelope's master) over the stored one.
        /// </summary>
        public int UpdateCashDetail(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = new CashPaymentDL().UpdateMaster((AP_PAYMENTMST)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts the supplier's withholding-tax total of a year (AP_SUPP_WHT row).
        /// </summary>
        public int InsertSuppWHT(IEnvelope envelope)
        {
            return Insert(envelope);
        }

        /// <summary>
        /// Sets the supplier's withholding-tax total to the amount of the AP_SUPP_WHT row in the
        /// first envelope; the second holds the key (company, supplier, tax type, year).
        /// </summary>
        public int UpdateSuppWHT(IEnvelope envelope, IEnvelope whtEnvelope)
        {
            int result = 0;
            try
            {
                AP_SUPP_WHT row = (AP_SUPP_WHT)envelope.GetMaster();
                DataRow key = ((DataTable)whtEnvelope.GetMaster()).Rows[0];
                result = new CashPaymentDL().UpdateSupplierWht(row.ASW_WHT_AMT, Convert.ToString(key["CompanyCode"]), Convert.ToString(key["SupplierCode"]),
                    Convert.ToString(key["WHTType"]), Convert.ToString(key["Year"]));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Inserts an invoice reference of the payment (AP_PAYADVICE row).
        /// </summary>
        public int InsertChequeAdvice(IEnvelope envelope)
        {
            return Insert(envelope);
        }

        /// <summary>
        /// Writes an invoice reference of the payment (AP_PAYADVICE row) over the stored one.
        /// </summary>
        public int UpdateChequeAdvice(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = new CashPaymentDL().UpdateAdvice((AP_PAYADVICE)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The payments of the period whose number starts with the filter, for the list.
        /// </summary>
        public IEnvelope GetDetails(string payNo, string companyCode, string siteCode, string year, int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CashPaymentDL().GetPayments(payNo, companyCode, siteCode, year, period));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The payment with its voucher type and number, to be edited (table "AP_PAYMENTMST").
        /// </summary>
        public IEnvelope GetEditPayMst(string companyCode, string year, decimal period, string payNo, string voucherType, string voucherNo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CashPaymentDL().GetPayment(companyCode, year, period, payNo, voucherType, voucherNo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        private int Insert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = new CashPaymentDL().Insert(envelope.GetMaster());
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

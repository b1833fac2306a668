using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Business layer of the tax payment receipt challans.
    /// </summary>
    public class TaxPaymentReceiptChallan : IBLTaxPaymentReceiptChallan
    {
        #region Lists

        /// <summary>
        /// The withholding-tax types of the company (ST_CODE, ST_DESC), by code.
        /// </summary>
        public IEnvelope SelectAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(TaxPaymentReceiptChallanDL.GetTaxTypes(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The withholding-tax types of the tax-type filter, in the order its index counts them.
        /// </summary>
        public IEnvelope Bindwht()
        {
            return SelectAll();
        }

        /// <summary>
        /// The payment sections of the company as "code - name" (GL_PAYSECTION).
        /// </summary>
        public IEnvelope PaymentSection()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(TaxPaymentReceiptChallanDL.GetSections(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Challans

        /// <summary>
        /// The tax withheld on the payments of the current year: of a section ("0" or "" for all), of
        /// the tax type at an index of Bindwht ("0" for all), due by a date (date option "1"), and
        /// only the challans not printed yet (show option "1"); with the total of the rows.
        /// </summary>
        public IEnvelope GetGridBind(string section, string whtIndex, string dateOption, string showOption, DateTime dueDate)
        {
            IEnvelope _response = new Envelope();
            try
            {
                string type = null;
                int index = Convert.ToInt32(whtIndex);
                if (index > 0)
                {
                    DataTable types = TaxPaymentReceiptChallanDL.GetTaxTypes(Utilities.CompanyCode).Tables[0];
                    type = index <= types.Rows.Count ? types.Rows[index - 1]["ST_CODE"].ToString() : "";
                }
                _response.SetMaster(TaxPaymentReceiptChallanDL.GetTaxRows(Utilities.CompanyCode, Utilities.Curr_Year, section == "0" || section == "" ? null : section, type,
                    dateOption == "1" ? (DateTime?)dueDate : null, showOption == "1"));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Saves the challan due date of the payment in the master (AP_PAYMENTMST) and marks its
        /// challan printed: 1 when saved.
        /// </summary>
        public int SavePayMst(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = TaxPaymentReceiptChallanDL.SaveChallanDueDate((AP_PAYMENTMST)entity.GetMaster()) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the challan (number, CPR, bank, branch, cheque and date of deposit) against the
        /// tax line in the master (AP_PAYMENTDTL): 1 when saved.
        /// </summary>
        public int SavePayDtl(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = TaxPaymentReceiptChallanDL.SaveChallan((AP_PAYMENTDTL)entity.GetMaster()) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Prints

        /// <summary>
        /// The challan rows of format 1: the tax lines of the condition with their challan, by
        /// section and supplier. The condition's values are @0..@n.
        /// </summary>
        public IEnvelope RptSEfrmt1(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(TaxPaymentReceiptChallanDL.GetChallanRows(whereCondition, values));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The challan rows of format 2, by payment: as format 1 over the condition of the
        /// document range, bank, tax type and currency.
        /// </summary>
        public IEnvelope RptSEfrmt2(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(TaxPaymentReceiptChallanDL.GetChallanRows(whereCondition, values));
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

using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.Setup_Reports;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Business layer of the customer/supplier natures of the current company.
    /// </summary>
    public partial class CustomerSupplierNature : IBLCustomerSupplierNature
    {
        #region Variables

        private readonly CodeTableDL _dl = new CodeTableDL("AP_CUSTSUP_NATURE", "CSN_CO_CODE", "CSN_CODE", "CSN_DESC");

        #endregion

        #region Methods

        /// <summary>
        /// The nature with the code.
        /// </summary>
        public IEnvelope VTSelectAll(string code)
        {
            return SearchbyCode(code);
        }

        /// <summary>
        /// The nature with the code; the detail holds how many natures have it (0 or 1).
        /// </summary>
        public IEnvelope SearchbyCode(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _dl.GetByCode(Utilities.CompanyCode, code);
                _response.SetMaster(ds);
                _response.SetDetail(ds.Tables[0].Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Every nature, for the print.
        /// </summary>
        public IEnvelope rptGet()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the grid; the detail holds the number of matching natures.
        /// </summary>
        public IEnvelope GridPopulationResultVoucherType(int pageIndex, int pageSize, string codeFilter, string descFilter)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _dl.GetPage(Utilities.CompanyCode, pageIndex, pageSize, codeFilter, descFilter);
                _response.SetDetail(Convert.ToInt32(ds.Tables[1].Rows[0][0]));
                ds.Tables.RemoveAt(1);
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Inserts the nature (AP_CUSTSUP_NATURE) the envelope holds; returns the rows inserted.
        /// </summary>
        public int CreateDRCR(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AP_CUSTSUP_NATURE)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the description and the active tag of the nature the envelope holds; returns
        /// the rows updated.
        /// </summary>
        public int SaveDRCR(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                AP_CUSTSUP_NATURE nature = (AP_CUSTSUP_NATURE)envelope.GetMaster();
                nature.CSN_MODIFIEDWHEN = DateTime.Now;
                result = SchemaSql.Update(nature, new[] { "CSN_CO_CODE", "CSN_CODE" }, "CSN_CREATEDBY", "CSN_CREATEDWHEN", "CSN_SITE_CODE");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the nature unless a customer or supplier has it; returns the rows deleted.
        /// </summary>
        public int Deleterecord(string code)
        {
            int result = 0;
            try
            {
                result = _dl.Delete(Utilities.CompanyCode, code, "AP_CUSTSUPPLIER", "CST_CO_CODE", "CST_NATURE");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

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

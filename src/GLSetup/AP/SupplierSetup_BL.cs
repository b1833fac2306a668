using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup.AP
{
    /// <summary>
    /// Business layer of the AP suppliers and customers.
    /// </summary>
    public partial class SupplierSetup_BL : IBLSupplier_Setup
    {
        #region Methods

        /// <summary>
        /// The customers (envelope ID "1") or suppliers ("2") of the current company, in code
        /// order.
        /// </summary>
        public IEnvelope GetAll(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SupplierSetupDL().GetAll(Utilities.CompanyCode, envelope.ID));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the customers or suppliers (cstType "1" or "2") whose code and title
        /// contain the filters; the detail holds the number of matching records.
        /// </summary>
        public IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string codeFilter, string titleFilter, string cstType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new SupplierSetupDL().GetPage(Utilities.CompanyCode, cstType, pageIndex, pageSize, codeFilter ?? "", titleFilter ?? "");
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
        /// Every customer and supplier of the current company, for the duplicate-code check.
        /// </summary>
        public IEnvelope GetByID(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SupplierSetupDL().GetAll(Utilities.CompanyCode, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The cities (GL_CITYCOUNTRY) of the current company.
        /// </summary>
        public IEnvelope Fetch_City()
        {
            return Fetch("SELECT CC_CODE, CC_CITY FROM GL_CITYCOUNTRY WHERE CC_CO_CODE = @0 ORDER BY CC_CITY");
        }

        /// <summary>
        /// The customer/supplier natures of the current company.
        /// </summary>
        public IEnvelope Fetch_Supplier_Nature()
        {
            return Fetch("SELECT CSN_CODE, CSN_DESC FROM AP_CUSTSUP_NATURE WHERE CSN_CO_CODE = @0 ORDER BY CSN_CODE");
        }

        /// <summary>
        /// The supplier types of the current company.
        /// </summary>
        public IEnvelope Fetch_Supplier_Type()
        {
            return Fetch("SELECT SP_TYPE_CODE, SP_TYPEDESC FROM AP_SUPPLIER_TYPE WHERE SUP_CO_CODE = @0 ORDER BY SP_TYPE_CODE");
        }

        /// <summary>
        /// The withholding-tax types (GL_SUPPTYPE) of the current company.
        /// </summary>
        public IEnvelope Fetch_With_Holding_tax()
        {
            return Fetch("SELECT ST_CODE, ST_DESC FROM GL_SUPPTYPE WHERE ST_CO_CODE = @0 ORDER BY ST_CODE");
        }

        /// <summary>
        /// Inserts the customer or supplier (AP_CUSTSUPPLIER) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AP_CUSTSUPPLIER)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the customer or supplier the envelope holds; who created it and when stay as
        /// they were. Returns the rows updated.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((AP_CUSTSUPPLIER)envelope.GetMaster(), new[] { "CST_CO_CODE", "CST_TYPE", "CST_CODE" }, "CST_CREATEDBY", "CST_CREATEDWHEN");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the customer or supplier (type "1" or "2") with the code unless codes below it
        /// exist; returns the rows deleted.
        /// </summary>
        public int DeleteByCode(string code, string type, int level)
        {
            int result = 0;
            try
            {
                result = new SupplierSetupDL().Delete(Utilities.CompanyCode, type, Utilities.GetRawCode(code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The next free code at the level under the parent code: the highest code of that level
        /// under the parent, plus one, at the level's width.
        /// </summary>
        public string GetNextCode(int level, string parentCode, string rowCode, string type)
        {
            string code = "";
            try
            {
                int[] levelWidth = new GLSetup.ChartOfAccount().GetSUPLevelsWidth();
                string prefix = level == 1 ? "" : parentCode;
                string max = new SupplierSetupDL().GetMaxCode(Utilities.CompanyCode, type, prefix, prefix.Length + levelWidth[level]);
                long next = string.IsNullOrEmpty(max) ? 1 : long.Parse(max.Substring(prefix.Length)) + 1;
                code = prefix + next.ToString().PadLeft(levelWidth[level], '0');
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return code;
        }

        /// <summary>
        /// A lookup list of the current company.
        /// </summary>
        private IEnvelope Fetch(string sql)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(SchemaSql.Select(sql, Utilities.CompanyCode));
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

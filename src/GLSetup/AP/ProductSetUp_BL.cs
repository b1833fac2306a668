using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup.AP
{
    /// <summary>
    /// Business layer of the products of the current company.
    /// </summary>
    public partial class ProductSetUp_BL : IBLProductSetUp
    {
        #region Methods

        /// <summary>
        /// One page of the products whose code and description contain the filters; the detail
        /// holds the number of matching products.
        /// </summary>
        public IEnvelope SelectAll(string codeFilter, string descFilter, int pageIndex, int pageSize)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new ProductSetUpDL().GetPage(Utilities.CompanyCode, pageIndex, pageSize, Utilities.GetRawCode(codeFilter ?? ""), descFilter ?? "");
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
        /// Every product, for the print.
        /// </summary>
        public IEnvelope RptGetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new ProductSetUpDL().GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Inserts the product (AP_PRODUCT) the envelope holds; returns the rows inserted.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                AP_PRODUCT product = (AP_PRODUCT)envelope.GetMaster();
                product.PROD_CODE = Utilities.GetRawCode(product.PROD_CODE);
                result = SchemaSql.Insert(product);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the product the envelope holds; who created it and when stay as they were.
        /// Returns the rows updated.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                AP_PRODUCT product = (AP_PRODUCT)envelope.GetMaster();
                product.PROD_CODE = Utilities.GetRawCode(product.PROD_CODE);
                result = SchemaSql.Update(product, new[] { "PROD_CO_CODE", "PROD_CODE" }, "PROD_CREATEDBY", "PROD_CREATEDWHEN", "PROD_SITE_CODE");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the product with the (masked or raw) code unless products below it exist;
        /// returns the rows deleted.
        /// </summary>
        public int DeleteByCode(string code)
        {
            int result = 0;
            try
            {
                result = new ProductSetUpDL().Delete(Utilities.CompanyCode, Utilities.GetRawCode(code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The next free product code at the level under the parent code: the highest code of
        /// that level under the parent, plus one, at the level's width (the widths come from the
        /// product code mask of the parameters).
        /// </summary>
        public string GetNextCode(int level, string parentCode, string code)
        {
            string next = "";
            try
            {
                DataSet ds = SchemaSql.Select("SELECT PAR_PRD_EDT_MSK_ACP FROM GL_PARAMETERS LIMIT 1");
                string[] levels = ds.Tables[0].Rows[0][0].ToString().Split(new[] { Utilities.LevelSeparator }, StringSplitOptions.None);
                int width = levels[level - 1].Length;
                string prefix = level == 1 ? "" : parentCode;
                string max = new ProductSetUpDL().GetMaxCode(Utilities.CompanyCode, prefix, prefix.Length + width);
                long number = string.IsNullOrEmpty(max) ? 1 : long.Parse(max.Substring(prefix.Length)) + 1;
                next = prefix + number.ToString().PadLeft(width, '0');
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return next;
        }

        /// <summary>
        /// Every product, for the product lists of the invoice lines.
        /// </summary>
        public IEnvelope getProductPickList()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new ProductSetUpDL().GetAll(Utilities.CompanyCode));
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

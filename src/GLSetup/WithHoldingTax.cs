using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the withholding-tax types of the current company and of the
    /// certificate texts.
    /// </summary>
    public partial class WithHoldingTax : IBLWithHoldingTax
    {
        #region Methods

        /// <summary>
        /// All types of the current company.
        /// </summary>
        public IEnvelope GetAll(IEnvelope entity)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new WithHoldingTaxDL().GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One type; its code is the entity's detail.
        /// </summary>
        public IEnvelope GetByID(IEnvelope entity)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new WithHoldingTaxDL().GetByCode(Utilities.CompanyCode, Convert.ToString(entity.GetDetail()).Trim()));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The code a new type gets: the highest code plus one, three digits wide ("001").
        /// </summary>
        public string GetNextCode()
        {
            string code = "";
            try
            {
                code = (new WithHoldingTaxDL().GetMaxCode(Utilities.CompanyCode) + 1).ToString("000");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return code;
        }

        /// <summary>
        /// One page of types for a grid with custom paging: the page in the master, the count of
        /// all rows in the detail.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(new WithHoldingTaxDL().GetPage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDesc, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Adds the GL_SUPPTYPE in the master: 1 when added. An existing code is refused with a
        /// message for the user.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            GL_SUPPTYPE row = (GL_SUPPTYPE)entity.GetMaster();
            row.ST_CO_CODE = row.ST_CO_CODE ?? Utilities.CompanyCode;
            WithHoldingTaxDL dl = new WithHoldingTaxDL();
            if (dl.GetByCode(row.ST_CO_CODE, row.ST_CODE).Tables[0].Rows.Count > 0)
            {
                throw new Exception("Code " + row.ST_CODE + " already exists");
            }
            int result = 0;
            try
            {
                result = dl.Insert(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Updates the GL_SUPPTYPE in the master, keeping its creation stamp: 1 when updated.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_SUPPTYPE row = (GL_SUPPTYPE)entity.GetMaster();
                row.ST_CO_CODE = row.ST_CO_CODE ?? Utilities.CompanyCode;
                row.ST_CREATEDBY = null;
                row.ST_CREATEDWHEN = null;
                result = new WithHoldingTaxDL().Update(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the type whose code is the entity's detail: 1 when deleted, 3 when a supplier
        /// uses the type, which then stays.
        /// </summary>
        public int Remove(IEnvelope entity)
        {
            int result = 0;
            try
            {
                string code = Convert.ToString(entity.GetDetail()).Trim();
                WithHoldingTaxDL dl = new WithHoldingTaxDL();
                result = dl.CountUse(Utilities.CompanyCode, code) > 0 ? 3 : dl.Delete(Utilities.CompanyCode, code);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The certificate texts.
        /// </summary>
        public IEnvelope DocumentGridData()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new WithHoldingTaxDL().GetCertificateTexts());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Tax certificate

        /// <summary>
        /// The withholding-tax types of a payment section (ST_SECTION).
        /// </summary>
        public IEnvelope SupplierType(string section)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetSectionTypes(Utilities.CompanyCode, section));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Each tax row of the cheques of the condition (values @0..@n).
        /// </summary>
        public IEnvelope NestedQueryTax(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetCertificateRows(Utilities.CompanyCode, whereCondition, values, false));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The tax withheld on the cheques of the condition, by supplier and tax type, with the certificate texts.
        /// </summary>
        public IEnvelope TaxCrtRpt(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(WHTReportDL.GetCertificate(Utilities.CompanyCode, whereCondition, values, false));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion
    }

    /// <summary>
    /// Data of the withholding-tax types print.
    /// </summary>
    public partial class RptWHTax : RptIBLWHTax
    {
        /// <summary>
        /// Every type of the current company.
        /// </summary>
        public IEnvelope rptGetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new WithHoldingTaxDL().GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }
    }
}

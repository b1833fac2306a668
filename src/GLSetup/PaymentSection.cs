using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the payment (tax) sections of the current company.
    /// </summary>
    public partial class PaymentSection : IBLPaymentSection
    {
        #region Methods

        /// <summary>
        /// All sections of the current company.
        /// </summary>
        public IEnvelope GetAll(IEnvelope entity)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new PaymentSectionDL().GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One section; its code is the entity's detail.
        /// </summary>
        public IEnvelope GetByID(IEnvelope entity)
        {
            return SearchbyCode(Convert.ToString(entity.GetDetail()));
        }

        /// <summary>
        /// One section by code: the rows in the master, their count in the detail.
        /// </summary>
        public IEnvelope SearchbyCode(string code)
        {
            IEnvelope _response = new Envelope();
            _response.SetDetail(0);
            try
            {
                DataSet ds = new PaymentSectionDL().GetByCode(Utilities.CompanyCode, (code ?? "").Trim());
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
        /// One page of sections for a grid with custom paging: the page in the master, the count
        /// of all rows in the detail.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(new PaymentSectionDL().GetPage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDesc, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Adds the GL_PAYSECTION in the master: 1 when added.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_PAYSECTION row = (GL_PAYSECTION)entity.GetMaster();
                row.PSC_CO_CODE = row.PSC_CO_CODE ?? Utilities.CompanyCode;
                result = new PaymentSectionDL().Insert(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Updates the GL_PAYSECTION in the master: 1 when updated.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_PAYSECTION row = (GL_PAYSECTION)entity.GetMaster();
                row.PSC_CO_CODE = row.PSC_CO_CODE ?? Utilities.CompanyCode;
                row.PSC_CREATEDBY = null;
                row.PSC_CREATEDWHEN = null;
                result = new PaymentSectionDL().Update(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the section whose code is the entity's detail: 1 when deleted. A section that
        /// a withholding-tax type uses is refused with a message for the user.
        /// </summary>
        public int Remove(IEnvelope entity)
        {
            string code = Convert.ToString(entity.GetDetail());
            PaymentSectionDL dl = new PaymentSectionDL();
            if (dl.CountUse(Utilities.CompanyCode, code) > 0)
            {
                throw new Exception("Payment section is in use and cannot be deleted");
            }
            int result = 0;
            try
            {
                result = dl.Delete(Utilities.CompanyCode, code);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Data of the payment sections print.
    /// </summary>
    public partial class RptPaymentSection : RptIBLPaymentSection
    {
        /// <summary>
        /// Every section of the current company.
        /// </summary>
        public IEnvelope rptGetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new PaymentSectionDL().GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }
    }
}

using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the GL customers (receivable accounts, type "1") and suppliers (payable
    /// accounts, type "2") of the current company.
    /// </summary>
    public partial class Customer_BL : IBLCustomer
    {
        #region Methods

        /// <summary>
        /// One page of the accounts of a type with their details for a grid with custom paging:
        /// the page in the master, the count of all rows in the detail.
        /// </summary>
        public IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc, string accountType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(new CustomerDL().GetPage(Utilities.CompanyCode, accountType, pageIndex, pageSize, filterCode, filterDesc, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Saves the details (GL_SUPPLIER in the master) of an account: added the first time,
        /// updated after. 1 when saved.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_SUPPLIER row = (GL_SUPPLIER)entity.GetMaster();
                row.SUP_CO_CODE = row.SUP_CO_CODE ?? Utilities.CompanyCode;
                row.SUP_CODE = row.SUP_GL_CODE;
                CustomerDL dl = new CustomerDL();
                if (dl.Count(row.SUP_CO_CODE, row.SUP_CODE) == 0)
                {
                    result = dl.Insert(row);
                }
                else
                {
                    row.SUP_CREATEDWHEN = null;
                    result = dl.Update(row);
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The customer and supplier types (CT_CODE, CT_DESC).
        /// </summary>
        public new IEnvelope GetType()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerDL().GetTypes(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The caption set up for a reference field of the customer screen. No captions are set
        /// up, so the screen keeps its own.
        /// </summary>
        public string GetLastVchrConfigure(string code, string type)
        {
            return string.Empty;
        }

        /// <summary>
        /// Every customer account with its details, for the print.
        /// </summary>
        public IEnvelope rptCustomer()
        {
            return Report("1");
        }

        /// <summary>
        /// Every supplier account with its details, for the print.
        /// </summary>
        public IEnvelope rptSupplier()
        {
            return Report("2");
        }

        private IEnvelope Report(string accountType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerDL().GetAll(Utilities.CompanyCode, accountType));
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

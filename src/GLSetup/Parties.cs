using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the parties (sub-ledgers).
    /// </summary>
    public partial class Parties : IBLParties
    {
        /// <summary>
        /// The longest party code the table holds.
        /// </summary>
        private const int CodeLength = 20;

        #region Methods

        /// <summary>
        /// The parties of the current company for the pick lists.
        /// </summary>
        public IEnvelope getpicklist()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new PartiesDL().GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// All parties of the current company (for the export).
        /// </summary>
        public IEnvelope GetAll(IEnvelope entity)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new PartiesDL().GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One party; its code is the envelope's detail.
        /// </summary>
        public IEnvelope GetByID(IEnvelope entity)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new PartiesDL().GetByCode(Utilities.CompanyCode, Convert.ToString(entity.GetDetail())));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of parties for a grid with custom paging: the page in the master, the count of
        /// all rows in the detail.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(new PartiesDL().GetPage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDesc, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Adds a party: 1 when added, 3 when the code is too long, 0 when the code exists.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_PARTYSTP row = (GL_PARTYSTP)entity.GetMaster();
                if (row.PS_PARTY_CODE.Length > CodeLength)
                {
                    return 3;
                }
                PartiesDL dl = new PartiesDL();
                if (dl.GetByCode(row.PS_CO_CODE, row.PS_PARTY_CODE).Tables[0].Rows.Count > 0)
                {
                    return 0;
                }
                result = dl.Insert(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves a party: 1 when saved.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_PARTYSTP row = (GL_PARTYSTP)entity.GetMaster();
                row.PS_CO_CODE = row.PS_CO_CODE ?? Utilities.CompanyCode;
                row.PS_CREATEDBY = null;
                row.PS_CREATEDWHEN = null;
                result = new PartiesDL().Update(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes a party; its code is the envelope's detail. 1 when deleted, 0 when voucher lines use it.
        /// </summary>
        public int Remove(IEnvelope entity)
        {
            int result = 0;
            try
            {
                string code = Convert.ToString(entity.GetDetail());
                if (MasterTableDL.Count("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_PARTY_CODE = @1", Utilities.CompanyCode, code) > 0)
                {
                    return 0;
                }
                result = new PartiesDL().Delete(Utilities.CompanyCode, code);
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
    /// Printed list of the parties.
    /// </summary>
    public partial class RptParties : RptIBLParties
    {
        public IEnvelope rptGetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new PartiesDL().GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }
    }
}

using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the cities (GL_CITYCOUNTRY).
    /// </summary>
    public partial class Cities : IBLCities
    {
        private readonly SetupTableDL _dl = new SetupTableDL("GL_CITYCOUNTRY", "CC_CO_CODE", "CC_CODE", "CC_CITY");

        #region Methods

        /// <summary>
        /// All cities of the current company.
        /// </summary>
        public IEnvelope GetAll(IEnvelope entity)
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
        /// One city; its code is the envelope's detail.
        /// </summary>
        public IEnvelope GetByID(IEnvelope entity)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetByCode(Utilities.CompanyCode, Convert.ToString(entity.GetDetail())));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of cities for a grid with custom paging: the page in the master, the count of
        /// all rows in the detail.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(_dl.GetPage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDesc, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The number of cities of the current company.
        /// </summary>
        public int CountSegment()
        {
            int result = 0;
            try
            {
                result = _dl.GetAll(Utilities.CompanyCode).Tables[0].Rows.Count;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Adds a city: 1 when added, 3 when the code already exists.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_CITYCOUNTRY row = (GL_CITYCOUNTRY)entity.GetMaster();
                row.CC_CO_CODE = row.CC_CO_CODE ?? Utilities.CompanyCode;
                row.CC_SITE_CODE = row.CC_SITE_CODE ?? Utilities.SiteCode;
                if (_dl.Exists(row.CC_CO_CODE, row.CC_CODE))
                {
                    return 3;
                }
                result = _dl.Insert(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves a city: 1 when saved.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_CITYCOUNTRY row = (GL_CITYCOUNTRY)entity.GetMaster();
                row.CC_CREATEDBY = null;
                row.CC_CREATEDWHEN = null;
                result = _dl.Update(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes a city: 1 when deleted, 4 when a party is in it, 3 when nothing was deleted.
        /// </summary>
        public int DeleteByCode(string code)
        {
            int result = 0;
            try
            {
                if (MasterTableDL.Count("SELECT COUNT(*) FROM GL_PARTYSTP WHERE PS_CO_CODE = @0 AND PS_CITY = @1", Utilities.CompanyCode, code) > 0)
                {
                    return 4;
                }
                result = _dl.Delete(Utilities.CompanyCode, code) == 1 ? 1 : 3;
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
    /// Printed list of the cities.
    /// </summary>
    public partial class RptCities : RptIBLCities
    {
        public IEnvelope rptGetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SetupTableDL("GL_CITYCOUNTRY", "CC_CO_CODE", "CC_CODE", "CC_CITY").GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }
    }
}

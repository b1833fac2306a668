using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the currencies (GL_CURRRATE) of the current company.
    /// </summary>
    public partial class ForeginCurrencyType : IBLForeignCurrencyType
    {
        private readonly SetupTableDL _dl = new SetupTableDL("GL_CURRRATE", "CR_CO_CODE", "CR_CODE", "CR_TITLE");

        #region Methods

        /// <summary>
        /// All currencies of the current company, in code order.
        /// </summary>
        public IEnvelope GetAllFcRateType()
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _dl.GetAll(Utilities.CompanyCode);
                ds.Tables[0].TableName = "GL_CURRRATE";
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One currency.
        /// </summary>
        public IEnvelope GetFcRateTypeById(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetByCode(Utilities.CompanyCode, code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The code of the currency with the given title, or "" when there is none.
        /// </summary>
        public string GetTitleWiseCode(string title)
        {
            string result = "";
            try
            {
                DataSet ds = MasterTableDL.Select("SELECT CR_CODE FROM GL_CURRRATE WHERE CR_CO_CODE = @0 AND CR_TITLE = @1", Utilities.CompanyCode, title);
                result = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0]["CR_CODE"].ToString() : "";
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// One page for a grid with custom paging: the page in the master, the count of all rows in
        /// the detail.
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
        /// How many currencies use a reporting-currency number.
        /// </summary>
        public int checkRepCurr(decimal repCurrNo)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Count("SELECT COUNT(*) FROM GL_CURRRATE WHERE CR_CO_CODE = @0 AND CR_REP_CURRNO = @1", Utilities.CompanyCode, repCurrNo);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// How many currencies use a reporting-currency number, the edited one counted once.
        /// </summary>
        public int checkRepCurrEditMode(decimal repCurrNo, string code)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Count("SELECT COUNT(*) FROM GL_CURRRATE WHERE CR_CO_CODE = @0 AND (CR_REP_CURRNO = @1 OR CR_CODE = @2)", Utilities.CompanyCode, repCurrNo, code);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Adds a currency: 1 when added, 0 when the code already exists.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_CURRRATE row = (GL_CURRRATE)entity.GetMaster();
                if (_dl.Exists(row.CR_CO_CODE, row.CR_CODE))
                {
                    return 0;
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
        /// Saves a currency: 1 when saved.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = _dl.Update((GL_CURRRATE)entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes a currency with its period-wise and date-wise rates: 1 when deleted.
        /// </summary>
        public int DeleteByCode(string code)
        {
            int result = 0;
            try
            {
                MasterTableDL.Execute("DELETE FROM GL_CURRPERIODWISE WHERE CP_CO_CODE = @0 AND CP_CURR_CODE = @1", Utilities.CompanyCode, code);
                MasterTableDL.Execute("DELETE FROM GL_CURRDATEWISE WHERE CD_CO_CODE = @0 AND CD_CURR_CODE = @1", Utilities.CompanyCode, code);
                result = _dl.Delete(Utilities.CompanyCode, code);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Removes the date-wise rates of a currency, rate type and year, before the grid's rows
        /// are written again. Returns the rows removed.
        /// </summary>
        public int DeleteThenInsert(string currencyCode, string companyCode, string rateType, string year)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Execute("DELETE FROM GL_CURRDATEWISE WHERE CD_CO_CODE = @0 AND CD_CURR_CODE = @1 AND CD_FC_RATE_TYPE = @2 AND CD_YEAR = @3",
                    companyCode, currencyCode, rateType, year);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The date-wise rates of a currency for a rate type and year, in date order.
        /// </summary>
        public IEnvelope GetGridCURRDATEWISE(string rateType, string currencyCode, string companyCode, string siteCode, string year)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MasterTableDL.Select("SELECT * FROM GL_CURRDATEWISE WHERE CD_CO_CODE = @0 AND CD_CURR_CODE = @1 AND CD_FC_RATE_TYPE = @2 AND CD_YEAR = @3 ORDER BY CD_DATE",
                    companyCode, currencyCode, rateType, year));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Reporting currencies

        /// <summary>
        /// The currencies of the current company in reporting-currency order, as table
        /// GL_CURRRATE (CR_CODE, CR_TITLE).
        /// </summary>
        public IEnvelope GetGLRptConfigureCurrencies()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetCurrencies(Utilities.CompanyCode));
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
    /// Business layer of the period-wise exchange rates (GL_CURRPERIODWISE) of the current year.
    /// </summary>
    public partial class BLForeignCurrRatePeriodWise : IBLPeriodWise
    {
        /// <summary>
        /// The period-wise rates of a currency in the current year, in period order.
        /// </summary>
        public IEnvelope GetFcRatePeriodWiseById(string currencyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = MasterTableDL.Select("SELECT * FROM GL_CURRPERIODWISE WHERE CP_CO_CODE = @0 AND CP_CURR_CODE = @1 AND CP_YEAR = @2 ORDER BY CP_PER",
                    Utilities.CompanyCode, currencyCode, Utilities.Curr_Year);
                ds.Tables[0].TableName = "GL_CURRPERIODWISE";
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Adds the rates of one period: 1 when added.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Insert("GL_CURRPERIODWISE", entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the rates of one period: 1 when saved.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Update("GL_CURRPERIODWISE", entity.GetMaster(), "CP_CO_CODE", "CP_CURR_CODE", "CP_YEAR", "CP_PER");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The rates of a currency in one period of a year of a company.
        /// </summary>
        public IEnvelope GetFcRatePeriodandYearWise(string currencyCode, string year, int period, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = MasterTableDL.Select("SELECT * FROM GL_CURRPERIODWISE WHERE CP_CO_CODE = @0 AND CP_CURR_CODE = @1 AND CP_YEAR = @2 AND CP_PER = @3",
                    companyCode, currencyCode, year, period);
                ds.Tables[0].TableName = "GL_CURRPERIODWISE";
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }
    }

    /// <summary>
    /// Business layer of the date-wise exchange rates (GL_CURRDATEWISE).
    /// </summary>
    public partial class BLForeignCurrRateDateWise : IBLDateWise
    {
        /// <summary>
        /// The date-wise rates of a currency in the current year, in date order.
        /// </summary>
        public IEnvelope GetAllFcRateDateWiseById(string currencyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = MasterTableDL.Select("SELECT * FROM GL_CURRDATEWISE WHERE CD_CO_CODE = @0 AND CD_CURR_CODE = @1 AND CD_YEAR = @2 ORDER BY CD_DATE",
                    Utilities.CompanyCode, currencyCode, Utilities.Curr_Year);
                ds.Tables[0].TableName = "GL_CURRDATEWISE";
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// All date-wise rates of the current company, in date order.
        /// </summary>
        public IEnvelope GetAllFcRateDateWise()
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = MasterTableDL.Select("SELECT * FROM GL_CURRDATEWISE WHERE CD_CO_CODE = @0 ORDER BY CD_CURR_CODE, CD_DATE", Utilities.CompanyCode);
                ds.Tables[0].TableName = "GL_CURRDATEWISE";
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Adds the rates of one date: 1 when added.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Insert("GL_CURRDATEWISE", entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #region Rates of a date

        /// <summary>
        /// The currency's rates into the reporting currencies on the date, or the last date before
        /// it that has rates.
        /// </summary>
        public IEnvelope GetFcRateDateWise(string currencyCode, DateTime? date, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MasterTableDL.Select("SELECT * FROM GL_CURRDATEWISE WHERE CD_CO_CODE = @0 AND CD_CURR_CODE = @1 AND CD_DATE <= @2 ORDER BY CD_DATE DESC LIMIT 1",
                    companyCode, currencyCode, (date ?? DateTime.Today).Date));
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
    /// Printed lists of the rate types, currencies and exchange rates. The WHERE fragments come
    /// with their values for @0..@n; the company is added as the next value.
    /// </summary>
    public partial class RptFCRate : RptIBLFCRate
    {
        public IEnvelope rptGetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MasterTableDL.Select("SELECT * FROM GL_FC_RATE_TYPE WHERE FCT_CO_CODE = @0 ORDER BY FCT_CODE", Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope rptGetForeignCurrencyList(string where, object[] values)
        {
            return Report("SELECT * FROM GL_CURRRATE WHERE ", where, "CR_CO_CODE", "CR_CODE", values);
        }

        public IEnvelope rptGetPeriodWiseCurrency(string where, object[] values)
        {
            return Report("SELECT R.CR_CODE, R.CR_TITLE, P.* FROM GL_CURRPERIODWISE P JOIN GL_CURRRATE R ON R.CR_CO_CODE = P.CP_CO_CODE AND R.CR_CODE = P.CP_CURR_CODE WHERE ",
                where, "P.CP_CO_CODE", "R.CR_CODE, P.CP_YEAR, P.CP_PER", values);
        }

        public IEnvelope rptGetDateWiseCurrency(string where, object[] values)
        {
            return Report("SELECT R.CR_CODE, R.CR_TITLE, D.* FROM GL_CURRDATEWISE D JOIN GL_CURRRATE R ON R.CR_CO_CODE = D.CD_CO_CODE AND R.CR_CODE = D.CD_CURR_CODE WHERE ",
                where, "D.CD_CO_CODE", "R.CR_CODE, D.CD_DATE", values);
        }

        private IEnvelope Report(string select, string where, string companyColumn, string orderBy, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                object[] all = new object[values.Length + 1];
                values.CopyTo(all, 0);
                all[values.Length] = Utilities.CompanyCode;
                string filter = string.IsNullOrWhiteSpace(where) ? "" : "(" + where + ") AND ";
                _response.SetMaster(MasterTableDL.Select(select + filter + companyColumn + " = @" + values.Length + " ORDER BY " + orderBy, all));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }
    }
}

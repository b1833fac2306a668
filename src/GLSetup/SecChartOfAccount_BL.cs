using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the secondary charts of accounts of the current company: masters and
    /// their account codes, whose levels follow the chart of accounts.
    /// </summary>
    public partial class SecChartOfAccount_BL : IBLSecChartOfAccount
    {
        #region Fields

        /// <summary>
        /// The message the screens show for a code that is already there.
        /// </summary>
        private const string DuplicateMessage = "This A/c Code  is already created";

        #endregion

        #region Masters

        public IEnvelope GetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SecChartOfAccount_DL().GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope GetByCode(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SecChartOfAccount_DL().GetByCode(Utilities.CompanyCode, code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the masters whose code and title contain the filters. The master is the
        /// page's rows; the detail is the number of matching rows (int).
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterTitle)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new SecChartOfAccount_DL().GetPage(Utilities.CompanyCode, pageIndex, pageSize <= 0 ? 10 : pageSize, filterCode, filterTitle);
                int count = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                ds.Tables.RemoveAt(1);
                _response.SetMaster(ds);
                _response.SetDetail(count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Adds the master in the envelope (GL_SECMASTER). Returns 1 when saved; a code that is
        /// already there is refused with an exception.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            GL_SECMASTER master = (GL_SECMASTER)envelope.GetMaster();
            master.SM_CO_CODE = string.IsNullOrEmpty(master.SM_CO_CODE) ? Utilities.CompanyCode : master.SM_CO_CODE;
            SecChartOfAccount_DL objSecChartDl = new SecChartOfAccount_DL();
            if (objSecChartDl.GetByCode(master.SM_CO_CODE, master.SM_SECCOA_CODE).Tables[0].Rows.Count > 0)
                throw new Exception(DuplicateMessage);
            int result = 0;
            try
            {
                result = objSecChartDl.Insert(master);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                GL_SECMASTER master = (GL_SECMASTER)envelope.GetMaster();
                master.SM_CO_CODE = string.IsNullOrEmpty(master.SM_CO_CODE) ? Utilities.CompanyCode : master.SM_CO_CODE;
                result = new SecChartOfAccount_DL().Edit(master);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes a master. Returns 1 when deleted, 0 when its codes are related to accounts.
        /// </summary>
        public int DeleteByCode(string code)
        {
            int result = 0;
            try
            {
                SecChartOfAccount_DL objSecChartDl = new SecChartOfAccount_DL();
                if (string.IsNullOrEmpty(code) || objSecChartDl.CountRelations(Utilities.CompanyCode, code, "") > 0)
                    return 0;
                objSecChartDl.DeleteDetail(Utilities.CompanyCode, code, "");
                result = objSecChartDl.Delete(Utilities.CompanyCode, code);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes every account code of a master, unless its codes are related to accounts.
        /// Returns the number of codes deleted.
        /// </summary>
        public int DeleteDtlByCode(string code)
        {
            int result = 0;
            try
            {
                SecChartOfAccount_DL objSecChartDl = new SecChartOfAccount_DL();
                if (string.IsNullOrEmpty(code) || objSecChartDl.CountRelations(Utilities.CompanyCode, code, "") > 0)
                    return 0;
                result = objSecChartDl.DeleteDetail(Utilities.CompanyCode, code, "");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Details

        /// <summary>
        /// The account codes of a master (columns: master code, account code, title, level, type, ...).
        /// </summary>
        public IEnvelope GetSecDtl(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SecChartOfAccount_DL().GetDetails(Utilities.CompanyCode, code, "", "", ""));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One account code of a master (of any master when the master code is empty).
        /// </summary>
        public IEnvelope GetDtlByCode(string code, string accountCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SecChartOfAccount_DL().GetDetails(Utilities.CompanyCode, code, Utilities.GetRawCode(accountCode), "", ""));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The account codes of a master whose code and title contain the filters; the detail is
        /// their number (int).
        /// </summary>
        public IEnvelope GridPopulationResultSCOA(string code, string filterCode, string filterTitle)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new SecChartOfAccount_DL().GetDetails(Utilities.CompanyCode, code, "", Utilities.GetRawCode(filterCode), filterTitle);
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
        /// True when the parent account code exists in a secondary chart; an empty code (the
        /// parent of a first-level code) always exists.
        /// </summary>
        public bool CheckParentExist(string accountCode)
        {
            bool exists = false;
            try
            {
                string code = Utilities.GetRawCode(accountCode);
                exists = string.IsNullOrEmpty(code) || new SecChartOfAccount_DL().GetDetails(Utilities.CompanyCode, "", code, "", "").Tables[0].Rows.Count > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return exists;
        }

        /// <summary>
        /// The next free account code of a master at a level under the parent code (for level 1
        /// the parent is ignored): the highest code there plus one, padded to the level's width.
        /// </summary>
        public string GetNewCode(int level, string parentCode, string accountCode, string code)
        {
            string newCode = string.Empty;
            try
            {
                SecChartOfAccount_DL objSecChartDl = new SecChartOfAccount_DL();
                int width = objSecChartDl.GetCurrentLevelWidthGroup(level);
                string parent = level == 1 ? string.Empty : Utilities.GetRawCode(parentCode);
                string maxCode = objSecChartDl.GetMaxDetailCode(Utilities.CompanyCode, code, parent, parent.Length + width);
                long next = maxCode == null ? 1 : long.Parse(maxCode.Substring(parent.Length)) + 1;
                newCode = parent + next.ToString().PadLeft(width, '0');
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return newCode;
        }

        /// <summary>
        /// Adds the account code in the envelope (GL_SECDETAIL) to its master. Returns 1 when
        /// saved, 0 when its length fits no level or its parent is of detail type; a code already
        /// in the master is refused with an exception.
        /// </summary>
        public int CreateSecCOA_dtl(IEnvelope envelope)
        {
            GL_SECDETAIL detail = (GL_SECDETAIL)envelope.GetMaster();
            detail.SD_CO_CODE = string.IsNullOrEmpty(detail.SD_CO_CODE) ? Utilities.CompanyCode : detail.SD_CO_CODE;
            SecChartOfAccount_DL objSecChartDl = new SecChartOfAccount_DL();
            if (objSecChartDl.GetDetails(detail.SD_CO_CODE, detail.SD_SECCOA_CODE, detail.SD_SECACC_CODE, "", "").Tables[0].Rows.Count > 0)
                throw new Exception(DuplicateMessage);
            int result = 0;
            try
            {
                int level = detail.SD_LVL ?? 0;
                if (level == 0 || objSecChartDl.GetByCode(detail.SD_CO_CODE, detail.SD_SECCOA_CODE).Tables[0].Rows.Count == 0)
                    return 0;
                if (level > 1)
                {
                    string parent = detail.SD_SECACC_CODE.Substring(0, detail.SD_SECACC_CODE.Length - objSecChartDl.GetCurrentLevelWidthGroup(level));
                    DataTable parentRows = objSecChartDl.GetDetails(detail.SD_CO_CODE, detail.SD_SECCOA_CODE, parent, "", "").Tables[0];
                    if (parentRows.Rows.Count == 0 || parentRows.Rows[0]["SD_TYPE"].ToString() == "2")
                        return 0;
                }
                result = objSecChartDl.InsertDetail(detail);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        public int EditDtl(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                GL_SECDETAIL detail = (GL_SECDETAIL)envelope.GetMaster();
                detail.SD_CO_CODE = string.IsNullOrEmpty(detail.SD_CO_CODE) ? Utilities.CompanyCode : detail.SD_CO_CODE;
                result = new SecChartOfAccount_DL().EditDetail(detail);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes an account code of a master (of any master when the master code is empty).
        /// Returns 0 when codes lie below it or it is related to an account.
        /// </summary>
        public int DeleteDtlSecCOA(string code, string accountCode)
        {
            int result = 0;
            try
            {
                SecChartOfAccount_DL objSecChartDl = new SecChartOfAccount_DL();
                string account = Utilities.GetRawCode(accountCode);
                if (string.IsNullOrEmpty(account) || objSecChartDl.CountDetailChildren(Utilities.CompanyCode, code, account) > 0 ||
                    objSecChartDl.CountRelations(Utilities.CompanyCode, code, account) > 0)
                    return 0;
                result = objSecChartDl.DeleteDetail(Utilities.CompanyCode, code, account);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Details by page

        /// <summary>
        /// A page of the account codes of a master (of every master when the code is empty) whose
        /// code and title contain the filters; the detail is the number of all matches (int).
        /// </summary>
        public IEnvelope GridPopulationResultDetail(int pageIndex, int pageSize, string filterCode, string filterTitle, string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataTable all = new SecChartOfAccount_DL().GetDetails(Utilities.CompanyCode, code, "", Utilities.GetRawCode(filterCode), filterTitle).Tables[0];
                DataTable page = all.Clone();
                for (int i = pageIndex * pageSize; i < all.Rows.Count && i < (pageIndex + 1) * pageSize; i++)
                {
                    page.ImportRow(all.Rows[i]);
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(page);
                _response.SetMaster(ds);
                _response.SetDetail(all.Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetDetail(0);
            }
            return _response;
        }

        /// <summary>
        /// The account codes of a master (of every master when the code is empty).
        /// </summary>
        public IEnvelope GetAllSecDtlAccounts(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SecChartOfAccount_DL().GetDetails(Utilities.CompanyCode, code, "", "", ""));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Relations report

        /// <summary>
        /// The secondary account codes related to accounts of the current company the filter on
        /// CR_ACC_CODE and SD_SECACC_CODE picks.
        /// </summary>
        public IEnvelope GetSecDetail(string filters, object[] filterValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SecChartOfAccount_DL().GetRelations(Utilities.CompanyCode, filters, filterValues));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The accounts of a company no secondary account code is related to, the filter on
        /// CA_ACC_CODE picks.
        /// </summary>
        public IEnvelope NoRelSecCOA(string filters, object[] filterValues, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SecChartOfAccount_DL().GetAccountsWithoutRelation(companyCode, filters, filterValues));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The secondary account codes of the current company related to no account, the filter
        /// on SD_SECACC_CODE picks.
        /// </summary>
        public IEnvelope NoRelCOA(string filters, object[] filterValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SecChartOfAccount_DL().GetSecAccountsWithoutRelation(Utilities.CompanyCode, filters, filterValues));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Companies

        /// <summary>
        /// Every company (CI_CODE, CI_NAME).
        /// </summary>
        public IEnvelope GetallSiteCode()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new PeriodEndDL().GetCompanies());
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
    /// Business layer of the secondary chart of accounts report.
    /// </summary>
    public partial class RptSecChartOfAccount_BL : RptIBLSecChartOfAccount
    {
        #region Methods

        /// <summary>
        /// Every account code of every master, with the master's title.
        /// </summary>
        public IEnvelope rptGetAll()
        {
            return rptGetDetail("");
        }

        /// <summary>
        /// The account codes of a master (every master when empty), with the master's title.
        /// </summary>
        public IEnvelope rptGetDetail(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                SecChartOfAccount_DL objSecChartDl = new SecChartOfAccount_DL();
                DataSet ds = objSecChartDl.GetDetails(Utilities.CompanyCode, code, "", "", "");
                DataTable masters = objSecChartDl.GetAll(Utilities.CompanyCode).Tables[0];
                ds.Tables[0].Columns.Add("SM_TITLE");
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    DataRow[] master = masters.Select("SM_SECCOA_CODE = '" + row["SD_SECCOA_CODE"].ToString().Replace("'", "''") + "'");
                    if (master.Length > 0) row["SM_TITLE"] = master[0]["SM_TITLE"];
                }
                _response.SetMaster(ds);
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

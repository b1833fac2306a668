using System;
using System.Data;
using System.Text;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the chart of accounts of the current company. Account codes are kept raw
    /// (digits only); their levels and widths come from the installation parameters.
    /// </summary>
    public partial class ChartOfAccount : IBLChartOfAccount, IBLOperations
    {
        #region Methods

        /// <summary>
        /// Every account of a company (the current one when companyCode is empty).
        /// </summary>
        public IEnvelope GetAll(string companyCode, string siteCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                GLDataLayer.ChartOfAccount objChartOfAccountDl = new GLDataLayer.ChartOfAccount();
                _response.SetMaster(objChartOfAccountDl.GetAll(string.IsNullOrEmpty(companyCode) ? Utilities.CompanyCode : companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope GetallRecords_Expression(string companyCode, string siteCode)
        {
            return GetAll(companyCode, siteCode);
        }

        /// <summary>
        /// Every account of the current company.
        /// </summary>
        public IEnvelope GetAll(IEnvelope envelope)
        {
            return GetAll("", "");
        }

        /// <summary>
        /// The account whose code is the envelope's ID.
        /// </summary>
        public IEnvelope GetByID(IEnvelope envelope)
        {
            return GetDataByCode(envelope.ID);
        }

        /// <summary>
        /// Deletes the account whose code is the envelope's ID (see DeleteByCode).
        /// </summary>
        public int Remove(IEnvelope envelope)
        {
            return DeleteByCode(envelope.ID);
        }

        /// <summary>
        /// The widths of the account-code levels, indexed by level (index 0 is not used).
        /// </summary>
        public int[] GetCOALevelsWidth()
        {
            int[] levelWidth = new int[31];
            try
            {
                GLDataLayer.ChartOfAccount objChartOfAccountDl = new GLDataLayer.ChartOfAccount();
                levelWidth = objChartOfAccountDl.GetLevelsWidth();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return levelWidth;
        }

        /// <summary>
        /// The input mask of a full account code, e.g. "##-##-###-####".
        /// </summary>
        public string GetMaskedString(int[] levelWidth)
        {
            return GetMaskedString(levelWidth, levelWidth == null ? 0 : levelWidth.Length - 1);
        }

        /// <summary>
        /// The input mask of an account code down to the given level, e.g. "##-##" for level 2.
        /// </summary>
        public string GetMaskedString(int[] levelWidth, int level)
        {
            StringBuilder mask = new StringBuilder();
            for (int i = 1; levelWidth != null && i <= level && i < levelWidth.Length && levelWidth[i] > 0; i++)
            {
                if (mask.Length > 0) mask.Append(Utilities.LevelSeparator);
                mask.Append('#', levelWidth[i]);
            }
            return mask.ToString();
        }

        /// <summary>
        /// One account by its code, as table GL_CHARTOFACC.
        /// </summary>
        public IEnvelope GetDataByCode(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                GLDataLayer.ChartOfAccount objChartOfAccountDl = new GLDataLayer.ChartOfAccount();
                _response.SetMaster(objChartOfAccountDl.GetByCode(Utilities.CompanyCode, Utilities.GetRawCode(code)));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope GetByCode(string code)
        {
            return GetDataByCode(code);
        }

        public IEnvelope GetCostOfCntr()
        {
            IEnvelope _response = new Envelope();
            try
            {
                GLDataLayer.ChartOfAccount objChartOfAccountDl = new GLDataLayer.ChartOfAccount();
                _response.SetMaster(objChartOfAccountDl.GetCostCenters(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope GetCurrate()
        {
            IEnvelope _response = new Envelope();
            try
            {
                GLDataLayer.ChartOfAccount objChartOfAccountDl = new GLDataLayer.ChartOfAccount();
                _response.SetMaster(objChartOfAccountDl.GetCurrencies(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The next free code at a level under the parent code (for level 1 the code given is not
        /// a parent and is ignored): the highest code there plus one, padded to the level's width.
        /// </summary>
        public string GetNewCode(int level, string code)
        {
            string newCode = string.Empty;
            try
            {
                GLDataLayer.ChartOfAccount objChartOfAccountDl = new GLDataLayer.ChartOfAccount();
                int[] levelWidth = objChartOfAccountDl.GetLevelsWidth();
                string parent = level == 1 ? string.Empty : Utilities.GetRawCode(code);
                string maxCode = objChartOfAccountDl.GetMaxCode(Utilities.CompanyCode, parent, parent.Length + levelWidth[level]);
                long next = maxCode == null ? 1 : long.Parse(maxCode.Substring(parent.Length)) + 1;
                newCode = parent + next.ToString().PadLeft(levelWidth[level], '0');
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return newCode;
        }

        /// <summary>
        /// True when accounts exist below the code.
        /// </summary>
        public bool ChildExist(string code)
        {
            bool exists = false;
            try
            {
                GLDataLayer.ChartOfAccount objChartOfAccountDl = new GLDataLayer.ChartOfAccount();
                exists = objChartOfAccountDl.GetChildren(Utilities.CompanyCode, Utilities.GetRawCode(code)).Tables[0].Rows.Count > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return exists;
        }

        public bool ChildExistForCopyCOA(string code)
        {
            return ChildExist(code);
        }

        /// <summary>
        /// True when vouchers are posted to the account or to an account below it.
        /// </summary>
        public bool CheckVoucher(string code)
        {
            bool exists = false;
            try
            {
                GLDataLayer.ChartOfAccount objChartOfAccountDl = new GLDataLayer.ChartOfAccount();
                exists = objChartOfAccountDl.VoucherExists(Utilities.CompanyCode, Utilities.GetRawCode(code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return exists;
        }

        /// <summary>
        /// Adds the account in the envelope's master (GL_CHARTOFACC), its level taken from the
        /// code's length. Returns 1 when saved, 0 when refused: no title, a code that is already
        /// there, a length that fits no level, or a parent that is missing or of detail type.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                GL_CHARTOFACC account = (GL_CHARTOFACC)envelope.GetMaster();
                GLDataLayer.ChartOfAccount objChartOfAccountDl = new GLDataLayer.ChartOfAccount();
                int[] levelWidth = objChartOfAccountDl.GetLevelsWidth();
                account.CA_CO_CODE = string.IsNullOrEmpty(account.CA_CO_CODE) ? Utilities.CompanyCode : account.CA_CO_CODE;
                account.CA_ACC_CODE = Utilities.GetRawCode(account.CA_ACC_CODE);

                // The level is the one whose cumulative width equals the code's length.
                int level = 0, length = 0;
                for (int i = 1; i < levelWidth.Length && levelWidth[i] > 0 && account.CA_ACC_CODE != null; i++)
                {
                    length += levelWidth[i];
                    if (length == account.CA_ACC_CODE.Length) level = i;
                }
                if (string.IsNullOrWhiteSpace(account.CA_TITLE) || level == 0)
                    return 0;
                account.CA_LVL = level;
                length = account.CA_ACC_CODE.Length;
                if (objChartOfAccountDl.GetByCode(account.CA_CO_CODE, account.CA_ACC_CODE).Tables[0].Rows.Count > 0)
                    return 0;
                if (level > 1)
                {
                    DataTable parent = objChartOfAccountDl.GetByCode(account.CA_CO_CODE, account.CA_ACC_CODE.Substring(0, length - levelWidth[level])).Tables[0];
                    if (parent.Rows.Count == 0 || parent.Rows[0]["CA_TYPE"].ToString() == "2")
                        return 0;
                }
                account.CA_ACC_CODE_MASK = Utilities.GenerateMask(account.CA_ACC_CODE, level, levelWidth);
                result = objChartOfAccountDl.Insert(account);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the changed fields of the account in the envelope's master. Returns 1 when saved.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                GL_CHARTOFACC account = (GL_CHARTOFACC)envelope.GetMaster();
                account.CA_CO_CODE = string.IsNullOrEmpty(account.CA_CO_CODE) ? Utilities.CompanyCode : account.CA_CO_CODE;
                account.CA_ACC_CODE = Utilities.GetRawCode(account.CA_ACC_CODE);
                if (string.IsNullOrWhiteSpace(account.CA_TITLE))
                    return 0;
                GLDataLayer.ChartOfAccount objChartOfAccountDl = new GLDataLayer.ChartOfAccount();
                result = objChartOfAccountDl.Edit(account);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes an account. Returns 1 when deleted, 0 when it still has accounts below it or
        /// vouchers posted to it.
        /// </summary>
        public int DeleteByCode(string code)
        {
            int result = 0;
            try
            {
                string rawCode = Utilities.GetRawCode(code);
                if (ChildExist(rawCode) || CheckVoucher(rawCode))
                    return 0;
                GLDataLayer.ChartOfAccount objChartOfAccountDl = new GLDataLayer.ChartOfAccount();
                result = objChartOfAccountDl.Delete(Utilities.CompanyCode, rawCode);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Copies the accounts below the source code to below the target code, keeping their
        /// relative codes, titles and types. A target nature, when given, replaces the copied
        /// accounts' nature. Codes already under the target are skipped. Returns 1 when done.
        /// </summary>
        public int GetSubLevelsAccounts(string sourceCode, string targetCode, string targetNature, string sourceMask, string targetMask)
        {
            int result = 0;
            try
            {
                GLDataLayer.ChartOfAccount objChartOfAccountDl = new GLDataLayer.ChartOfAccount();
                int[] levelWidth = objChartOfAccountDl.GetLevelsWidth();
                string source = Utilities.GetRawCode(sourceCode);
                string target = Utilities.GetRawCode(targetCode);
                DataTable children = objChartOfAccountDl.GetChildren(Utilities.CompanyCode, source).Tables[0];
                foreach (DataRow row in children.Rows)
                {
                    string code = target + row["CA_ACC_CODE"].ToString().Substring(source.Length);
                    if (objChartOfAccountDl.GetByCode(Utilities.CompanyCode, code).Tables[0].Rows.Count > 0)
                        continue;
                    GL_CHARTOFACC account = new GL_CHARTOFACC();
                    account.CA_CO_CODE = Utilities.CompanyCode;
                    account.CA_SITE_CODE = Utilities.SiteCode;
                    account.CA_ACC_CODE = code;
                    account.CA_LVL = Convert.ToDecimal(row["CA_LVL"]);
                    account.CA_ACC_CODE_MASK = Utilities.GenerateMask(code, Convert.ToInt32(account.CA_LVL), levelWidth);
                    account.CA_TITLE = row["CA_TITLE"].ToString();
                    account.CA_TYPE = row["CA_TYPE"].ToString();
                    account.CA_NATURE = string.IsNullOrEmpty(targetNature) ? row["CA_NATURE"].ToString() : targetNature;
                    account.CA_ACCOUNT_TYPE = row["CA_ACCOUNT_TYPE"].ToString();
                    account.CA_ACTIVE_TAG = row["CA_ACTIVE_TAG"].ToString();
                    account.CA_OPENITEM = row["CA_OPENITEM"].ToString();
                    account.CA_ISNEGATIVE = row["CA_ISNEGATIVE"].ToString();
                    account.CA_ISQUANTITY = row["CA_ISQUANTITY"].ToString();
                    account.CA_LINKEDSPI = row["CA_LINKEDSPI"].ToString();
                    account.CA_BGT_ENTRY_LVL = 1;
                    account.CA_FC_GL_TAG = 0;
                    account.CA_CREATE_DT = DateTime.Now;
                    account.CA_CREATEDWHEN = DateTime.Now;
                    account.CA_MODIFIEDWHEN = DateTime.Now;
                    account.CA_MODIFIEDBY = Utilities.User;
                    objChartOfAccountDl.Insert(account);
                }
                result = 1;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Bank accounts

        /// <summary>
        /// One page of the current company's bank accounts filtered on code and title; the detail
        /// holds the number of matching accounts.
        /// </summary>
        public IEnvelope GetGridPopulationResult_Bank(int pageIndex, int pageSize, string filterCode, string filterTitle)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new GLDataLayer.ChartOfAccount().GetBankPage(Utilities.CompanyCode, pageIndex, pageSize <= 0 ? 10 : pageSize, filterCode, filterTitle);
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
        /// Every bank account of the current company.
        /// </summary>
        public IEnvelope GetallBankRecords()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new GLDataLayer.ChartOfAccount().GetAllBanks(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The bank accounts of the company in code order, with their masked codes
        /// (CA_ACC_CODE_MASK).
        /// </summary>
        public IEnvelope GetResultBank()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new GLDataLayer.ChartOfAccount().GetAllBanks(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion
    

        #region Methods

        /// <summary>
        /// One page of accounts for a grid with custom paging: the page in the master, the count
        /// of all matching rows in the detail.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterTitle)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new GLDataLayer.ChartOfAccount().GetPage(Utilities.CompanyCode, pageIndex, pageSize <= 0 ? 10 : pageSize, filterCode, filterTitle);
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

        #endregion
    

        #region Methods

        /// <summary>
        /// The widths of the levels of the supplier and customer codes, read from the code mask of
        /// the parameters (PAR_CUSTSUP_MSK_ACP): one level per run of mask characters between the
        /// separators, widths indexed by level (index 0 unused).
        /// </summary>
        public int[] GetSUPLevelsWidth()
        {
            int[] levelWidth = new int[31];
            try
            {
                DataSet ds = SchemaSql.Select("SELECT PAR_CUSTSUP_MSK_ACP FROM GL_PARAMETERS LIMIT 1");
                string mask = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0].ToString() : "";
                string[] levels = mask.Split(new[] { Utilities.LevelSeparator }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < levels.Length && i < 30; i++)
                {
                    levelWidth[i + 1] = levels[i].Length;
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return levelWidth;
        }

        #endregion
    

        #region Vouchers

        /// <summary>
        /// True when the account (raw code) asks for a cost centre on its voucher lines
        /// (CA_COSTCNTR "1").
        /// </summary>
        public bool checking_type(string code)
        {
            bool result = false;
            try
            {
                result = MasterTableDL.Count("SELECT COUNT(*) FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE = @1 AND CA_COSTCNTR = '1'",
                    Utilities.CompanyCode, code) > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    
    }
}

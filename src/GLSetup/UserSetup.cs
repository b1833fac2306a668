using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the user setup.
    /// </summary>
    public class UserSetup : IBLUserSetup
    {
        #region Methods

        /// <summary>
        /// The users in id order.
        /// </summary>
        public IEnvelope UserSetupSelect()
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetUsers());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The user row of an id.
        /// </summary>
        public IEnvelope UserSetupSelectAll(string userId)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetUser(userId));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// All user rows, for the export.
        /// </summary>
        public IEnvelope UserSelectAll(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetUsers());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The user groups (UG_CODE, UG_DESC).
        /// </summary>
        public IEnvelope GetUserGroup()
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetUserGroups());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The users a user's GL reports may be run as.
        /// </summary>
        public IEnvelope GetGLReportUsert()
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetUsers());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The departments of the current company (DEP_DESC).
        /// </summary>
        public IEnvelope GetDepartment(string userId)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetDepartments(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The designations of the current company (DG_DESC).
        /// </summary>
        public IEnvelope GetDesignation(string userId)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetDesignations(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The employees of the current company (PR_DESC).
        /// </summary>
        public IEnvelope GetEmployee(string userId)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetEmployees(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The calendar years of the current company.
        /// </summary>
        public IEnvelope GetYear(string userId)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetYears(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The periods (CL_PER, CL_TITLE) of a year of the current company.
        /// </summary>
        public IEnvelope GetPeriod(string userId, string year)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetPeriods(Utilities.CompanyCode, year));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// All periods of the current company, the grid of allowed periods.
        /// </summary>
        public IEnvelope GLPeriod()
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetAllPeriods(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The periods the user may not post in.
        /// </summary>
        public IEnvelope GetFilterGLPer(string userId)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetDisallowedPeriods(userId, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The other users linked to a Windows id.
        /// </summary>
        public IEnvelope GetWindowId(string windowId)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                _response.SetMaster(objUserSetupDl.GetWindowUsers(windowId, Utilities.User));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The number of other users linked to a Windows id.
        /// </summary>
        public int CountWindow(string windowId)
        {
            int result = 0;
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                result = objUserSetupDl.GetWindowUsers(windowId, Utilities.User).Tables[0].Rows.Count;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the user (GI_USERS) in the master. Returns the rows changed.
        /// </summary>
        public int Update(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                result = objUserSetupDl.Update((GI_USERS)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Removes the user's disallowed periods. Returns the rows removed.
        /// </summary>
        public int UserDelete(string userId)
        {
            int result = 0;
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                result = objUserSetupDl.DeleteDisallowedPeriods(userId, Utilities.CompanyCode);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Stores a disallowed period (SI_ALLOW_PERIOD_USER) in the master. Returns the rows added.
        /// </summary>
        public int ReInsert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                result = objUserSetupDl.InsertDisallowedPeriod((SI_ALLOW_PERIOD_USER)envelope.GetMaster(), Utilities.CompanyCode, Utilities.SiteCode);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// A page of the users filtered by id and name; the detail holds the count of all matches.
        /// </summary>
        public IEnvelope GIUserGetGridPopulationResult(int pageIndex, int pageSize, string filter, string filter1)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                int totalCount;
                _response.SetMaster(objUserSetupDl.GetUsersPage(pageIndex, pageSize, filter, filter1, out totalCount));
                _response.SetDetail(totalCount);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetDetail(0);
            }
            return _response;
        }

        /// <summary>
        /// A page of the periods of the current company filtered by year and title; the detail holds the count of all matches.
        /// </summary>
        public IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string filter, string filter1)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserSetupDL objUserSetupDl = new UserSetupDL();
                int totalCount;
                _response.SetMaster(objUserSetupDl.GetPeriodsPage(Utilities.CompanyCode, pageIndex, pageSize, filter, filter1, out totalCount));
                _response.SetDetail(totalCount);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetDetail(0);
            }
            return _response;
        }

        #endregion

        // Business layer of the data-access ranges of the user groups. Each range of a save comes
        // with its row position in _ID; the first row replaces the group's earlier ranges.
        #region User groups

        /// <summary>
        /// A page of the user groups filtered by code and description; the detail holds the count of all matches.
        /// </summary>
        public IEnvelope GIGroupGetGridPopulationResult(int pageIndex, int pageSize, string filter, string filter1)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                int totalCount;
                _response.SetMaster(objPrivilegeDl.GetUserGroupsPage(pageIndex, pageSize, filter, filter1, out totalCount));
                _response.SetDetail(totalCount);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetDetail(0);
            }
            return _response;
        }

        /// <summary>
        /// The secondary charts of the current company (GL_SECMASTER).
        /// </summary>
        public IEnvelope GET_SEC_MASTER()
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetSecMasters(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Ranges of a group

        /// <summary>
        /// The secondary account ranges (GL_SECCOAPRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetSECCOA_Code(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetSecCOARanges(groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The account ranges (GL_COAPRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetCOA_Code(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetCOARanges(groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The cost centre ranges (GL_CCPRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetCC_Code(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetCCRanges(groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The analysis 1 ranges (GL_ANA1PRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetANA1_CODE(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetAnalysisRanges(1, groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The analysis 2 ranges (GL_ANA2PRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetANA2_CODE(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetAnalysisRanges(2, groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The analysis 3 ranges (GL_ANA3PRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetANA3_CODE(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetAnalysisRanges(3, groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The analysis 4 ranges (GL_ANA4PRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetANA4_CODE(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetAnalysisRanges(4, groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The analysis 5 ranges (GL_ANA5PRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetANA5_CODE(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetAnalysisRanges(5, groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Saving a range

        /// <summary>
        /// Stores an account range; its ends are stored as raw codes. Returns the rows inserted.
        /// </summary>
        public int Create_COA(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_COAPRIVILEGE _range = (GL_COAPRIVILEGE)envelope.GetMaster();
                _range.CP_ACC_CODE_FR = Utilities.GetRawCode(_range.CP_ACC_CODE_FR);
                _range.CP_ACC_CODE_TO = Utilities.GetRawCode(_range.CP_ACC_CODE_TO);
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveCOARange(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Stores an cost centre range; its ends are stored as raw codes. Returns the rows inserted.
        /// </summary>
        public int Create_CC(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_CCPRIVILEGE _range = (GL_CCPRIVILEGE)envelope.GetMaster();
                _range.CCP_CC_CODE_FR = Utilities.GetRawCode(_range.CCP_CC_CODE_FR);
                _range.CCP_CC_CODE_TO = Utilities.GetRawCode(_range.CCP_CC_CODE_TO);
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveCCRange(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Stores an analysis 1 range. Returns the rows inserted.
        /// </summary>
        public int Create_Ana1(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_ANA1PRIVILEGE _range = (GL_ANA1PRIVILEGE)envelope.GetMaster();
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveAna1Range(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Stores an analysis 2 range. Returns the rows inserted.
        /// </summary>
        public int Create_Ana2(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_ANA2PRIVILEGE _range = (GL_ANA2PRIVILEGE)envelope.GetMaster();
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveAna2Range(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Stores an analysis 3 range. Returns the rows inserted.
        /// </summary>
        public int Create_Ana3(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_ANA3PRIVILEGE _range = (GL_ANA3PRIVILEGE)envelope.GetMaster();
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveAna3Range(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Stores an analysis 4 range. Returns the rows inserted.
        /// </summary>
        public int Create_Ana4(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_ANA4PRIVILEGE _range = (GL_ANA4PRIVILEGE)envelope.GetMaster();
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveAna4Range(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Stores an analysis 5 range. Returns the rows inserted.
        /// </summary>
        public int Create_Ana5(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_ANA5PRIVILEGE _range = (GL_ANA5PRIVILEGE)envelope.GetMaster();
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveAna5Range(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        #endregion
    }
}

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
    public partial class UserSetup : IBLUserSetup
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
    }
}

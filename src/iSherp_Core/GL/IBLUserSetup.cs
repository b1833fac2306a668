/*
 * Declares the user setup business layer contract: user reads, a paged user grid, per-user lookups
 * of department, designation, employee, years and periods, window checks, and update, delete and
 * re-insert. A second group reads and creates the data-access ranges of a user group. The
 * interface is not partial, so these are all its members.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the user setup (GI_USERS) and the periods a user may not post in
    /// (SI_ALLOW_PERIOD_USER).
    /// </summary>
    public interface IBLUserSetup
    {
        IEnvelope UserSetupSelect();
        IEnvelope UserSetupSelectAll(string userId);
        IEnvelope UserSelectAll(IEnvelope envelope);
        IEnvelope GIUserGetGridPopulationResult(int pageIndex, int pageSize, string userIdFilter, string userNameFilter);
        /// <summary>
        /// Unlike the user grid above, which filters on user id and name, this grid filters on year
        /// and title.
        /// </summary>
        IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string yearFilter, string titleFilter);
        IEnvelope GetUserGroup();
        IEnvelope GetGLReportUsert();
        IEnvelope GetDepartment(string userId);
        IEnvelope GetDesignation(string userId);
        IEnvelope GetEmployee(string userId);
        IEnvelope GetYear(string userId);
        /// <summary>
        /// Periods are read per user and per year, so the caller passes a year as well, such as one
        /// that GetYear returns.
        /// </summary>
        IEnvelope GetPeriod(string userId, string year);
        IEnvelope GLPeriod();
        IEnvelope GetFilterGLPer(string userId);
        IEnvelope GetWindowId(string windowId);
        int CountWindow(string windowId);
        int Update(IEnvelope envelope);
        int UserDelete(string userId);
        int ReInsert(IEnvelope envelope);

        // The data-access ranges of a user group: accounts (GL_COAPRIVILEGE), secondary accounts
        // (GL_SECCOAPRIVILEGE), cost centres (GL_CCPRIVILEGE) and analysis codes
        // (GL_ANA1PRIVILEGE..GL_ANA5PRIVILEGE).
        IEnvelope GIGroupGetGridPopulationResult(int pageIndex, int pageSize, string groupCodeFilter, string groupDescFilter);
        IEnvelope GET_SEC_MASTER();
        /// <summary>
        /// Each Record_Get method reads one range table for a group code. The account, cost-centre
        /// and ANA1 to ANA5 tables each have a matching Create method that takes an envelope and
        /// returns an int.
        /// </summary>
        IEnvelope Record_GetSECCOA_Code(string groupCode);
        IEnvelope Record_GetCOA_Code(string groupCode);
        IEnvelope Record_GetCC_Code(string groupCode);
        IEnvelope Record_GetANA1_CODE(string groupCode);
        IEnvelope Record_GetANA2_CODE(string groupCode);
        IEnvelope Record_GetANA3_CODE(string groupCode);
        IEnvelope Record_GetANA4_CODE(string groupCode);
        IEnvelope Record_GetANA5_CODE(string groupCode);
        int Create_COA(IEnvelope envelope);
        int Create_CC(IEnvelope envelope);
        int Create_Ana1(IEnvelope envelope);
        int Create_Ana2(IEnvelope envelope);
        int Create_Ana3(IEnvelope envelope);
        int Create_Ana4(IEnvelope envelope);
        int Create_Ana5(IEnvelope envelope);
    }
}

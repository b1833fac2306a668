using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the user setup (GI_USERS) and the periods a user may not post in
    /// (SI_ALLOW_PERIOD_USER).
    /// </summary>
    public partial interface IBLUserSetup
    {
        IEnvelope UserSetupSelect();
        IEnvelope UserSetupSelectAll(string userId);
        IEnvelope UserSelectAll(IEnvelope envelope);
        IEnvelope GIUserGetGridPopulationResult(int pageIndex, int pageSize, string userIdFilter, string userNameFilter);
        IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string yearFilter, string titleFilter);
        IEnvelope GetUserGroup();
        IEnvelope GetGLReportUsert();
        IEnvelope GetDepartment(string userId);
        IEnvelope GetDesignation(string userId);
        IEnvelope GetEmployee(string userId);
        IEnvelope GetYear(string userId);
        IEnvelope GetPeriod(string userId, string year);
        IEnvelope GLPeriod();
        IEnvelope GetFilterGLPer(string userId);
        IEnvelope GetWindowId(string windowId);
        int CountWindow(string windowId);
        int Update(IEnvelope envelope);
        int UserDelete(string userId);
        int ReInsert(IEnvelope envelope);
    }
}

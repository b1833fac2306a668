/*
 * Declares the departments business layer contract. Lookup, report data and deletion take a
 * company code along with the department code, while insert and edit carry everything in an
 * envelope.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the departments (PKG_DEPARTMENT).
    /// </summary>
    public partial interface IBLDepartment
    {
        string GetMaxCode();
        IEnvelope GetAll(IEnvelope entity);
        IEnvelope GetDeptByCode(string companyCode, string code);
        IEnvelope GetDeptRptData(string companyCode);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteDepartment(string companyCode, string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
    }
}

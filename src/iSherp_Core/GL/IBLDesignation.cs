/*
 * Declares the designations business layer contract: a maximum-code query, envelope-based list,
 * insert and edit, lookup and deletion by code alone, and a paged grid filtered on code and
 * description.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the designations (PR_DESIGNATION).
    /// </summary>
    public partial interface IBLDesignation
    {
        string GetMaxCode();
        IEnvelope GetAll(IEnvelope entity);
        IEnvelope GetDesgByCode(string code);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteDesgination(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
    }
}

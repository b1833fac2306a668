/*
 * Declares the foreign-currency rate types business layer contract: lists, lookups by code,
 * insert, edit, delete and a paged grid filtered on code and description.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the foreign-currency rate types (GL_FC_RATE_TYPE).
    /// </summary>
    public partial interface IBLFCRateType
    {
        IEnvelope GetAllFcRateType();
        IEnvelope GetAll(IEnvelope entity);
        IEnvelope GetFcRateTypeById(string code);
        IEnvelope FC_Code(string code);
        /// <summary>
        /// FC_ChildRecord returns an int for a code rather than a bool.
        /// </summary>
        int FC_ChildRecord(string code);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteByCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
    }
}

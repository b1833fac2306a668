/*
 * Declares the parties business layer contract: a picklist, envelope-based list, read, insert,
 * edit and remove, and a paged grid. The interface is not partial, so these are all its members.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the parties / sub-ledgers (GL_PARTYSTP).
    /// </summary>
    public interface IBLParties
    {
        IEnvelope getpicklist();

        IEnvelope GetAll(IEnvelope entity);
        IEnvelope GetByID(IEnvelope entity);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int Remove(IEnvelope entity);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
    }
}

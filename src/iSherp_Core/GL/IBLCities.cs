/*
 * Declares the cities business layer contract: envelope-based list, read, insert and edit,
 * deletion by code, a segment count, and a paged grid filtered on code and description.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the cities (GL_CITYCOUNTRY).
    /// </summary>
    public partial interface IBLCities
    {
        IEnvelope GetAll(IEnvelope entity);
        IEnvelope GetByID(IEnvelope entity);
        int CountSegment();
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteByCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
    }
}

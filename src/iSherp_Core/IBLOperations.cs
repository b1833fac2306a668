using System;

namespace iSherp_Core
{
    /// <summary>
    /// The common operations of a business layer class on its own table: list, one record by
    /// its key, insert, edit and remove. Insert, Edit and Remove return the rows affected.
    /// </summary>
    public partial interface IBLOperations
    {
        IEnvelope GetAll(IEnvelope item);
        IEnvelope GetByID(IEnvelope item);
        int Insert(IEnvelope item);
        int Edit(IEnvelope item);
        int Remove(IEnvelope item);
    }
}

using System;

namespace iSherp_Core
{
    /// <summary>
    /// A business layer that creates the row its envelope holds.
    /// </summary>
    public interface ICRUDOperations
    {
        int Create(IEnvelope entity);
    }
}

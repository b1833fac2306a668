using System;

using iSherp_Core;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the AP suppliers and customers (AP_CUSTSUPPLIER).
    /// </summary>
    public partial interface IBLSupplier_Setup
    {
        IEnvelope GetAll(IEnvelope envelope);
    }
}

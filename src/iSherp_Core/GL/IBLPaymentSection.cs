using System;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the payment (tax) sections (GL_PAYSECTION).
    /// </summary>
    public partial interface IBLPaymentSection
    {
        IEnvelope GetAll(IEnvelope entity);
        IEnvelope GetByID(IEnvelope entity);
        IEnvelope SearchbyCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int Remove(IEnvelope entity);
    }

    /// <summary>
    /// Data of the payment sections print.
    /// </summary>
    public partial interface RptIBLPaymentSection
    {
        IEnvelope rptGetAll();
    }
}

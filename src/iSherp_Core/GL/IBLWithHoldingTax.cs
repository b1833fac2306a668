using System;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the withholding-tax types (GL_SUPPTYPE) and the certificate texts.
    /// </summary>
    public partial interface IBLWithHoldingTax
    {
        IEnvelope GetAll(IEnvelope entity);
        IEnvelope GetByID(IEnvelope entity);
        string GetNextCode();
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int Remove(IEnvelope entity);
        IEnvelope DocumentGridData();
        IEnvelope SupplierType(string section);
        IEnvelope NestedQueryTax(string whereCondition, object[] values);
        IEnvelope TaxCrtRpt(string whereCondition, object[] values);
    }

    /// <summary>
    /// Data of the withholding-tax types print.
    /// </summary>
    public partial interface RptIBLWHTax
    {
        IEnvelope rptGetAll();
    }
}

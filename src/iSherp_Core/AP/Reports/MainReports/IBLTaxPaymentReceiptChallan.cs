using System;

namespace iSherp_Core.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the tax payment receipt challans: the tax withheld on payments, the
    /// challan details saved against it, and its two print formats.
    /// </summary>
    public interface IBLTaxPaymentReceiptChallan
    {
        IEnvelope SelectAll();
        IEnvelope Bindwht();
        IEnvelope PaymentSection();
        IEnvelope GetGridBind(string section, string whtIndex, string dateOption, string showOption, DateTime dueDate);
        int SavePayMst(IEnvelope entity);
        int SavePayDtl(IEnvelope entity);
        IEnvelope RptSEfrmt1(string whereCondition, object[] values);
        IEnvelope RptSEfrmt2(string whereCondition, object[] values);
    }
}

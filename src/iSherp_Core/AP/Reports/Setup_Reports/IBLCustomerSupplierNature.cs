/*
 * Declares the nature reads, a paged grid filtered by code and description, writes and delete by
 * code, and RptKnockOff, which takes a filter expression with its values.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Business layer of the customer/supplier natures (AP_CUSTSUP_NATURE).
    /// </summary>
    public partial interface IBLCustomerSupplierNature
    {
        IEnvelope VTSelectAll(string code);
        IEnvelope SearchbyCode(string code);
        IEnvelope rptGet();
        IEnvelope GridPopulationResultVoucherType(int pageIndex, int pageSize, string codeFilter, string descFilter);
        int CreateDRCR(IEnvelope envelope);
        int SaveDRCR(IEnvelope envelope);
        int Deleterecord(string code);

        IEnvelope RptKnockOff(string expression, object[] values);
    
    }
}

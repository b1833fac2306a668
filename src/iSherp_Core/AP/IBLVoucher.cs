using System;

using iSherp_Core;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the supplier debit and credit vouchers (notes): AP_DRCRNOTE_MST and its
    /// lines AP_DRCRNOTE_DTL, numbered by their document setup; note type "1" debit, "2" credit. GetAll gives
    /// the lines' table without lines, Insert and Edit write a note, Remove deletes a line.
    /// </summary>
    public partial interface IBLVoucher : IBLOperations
    {
        IEnvelope GET_DOC();
        IEnvelope GET_TYPE();
        IEnvelope GET_DOC_MST(string docType, string noteNo, string noteType);
        IEnvelope GET_DOC_DTL(string noteNo, string noteType);
        IEnvelope SelectAll_Listing(string docType);
        IEnvelope SelectAll_Listing_CR(string docType);
        IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string noFilter, string titleFilter, string docType, string noteType);
        object Gen_no_D(string docType, string prefix, string initAtPeriod, int maskLength);
        object Gen_no_C(string docType, string prefix, string initAtPeriod, short maskLength);
        string Gen_no_Validation_D(string initAtPeriod, string noteNo);
        string Gen_no_Validation_C(string initAtPeriod, string noteNo);
        int Create_details(IEnvelope envelope);
        int UpdateVchrDetail(IEnvelope envelope);
        int Delete_MST(IEnvelope envelope);
    }
}

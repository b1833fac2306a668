using System;
using System.Collections.Generic;

namespace iSherp_Core.GL.Processes
{
    /// <summary>
    /// Business layer of the replacement of an account in the voucher lines (GL_VCHRDETAIL) and
    /// receipts (GL_RECEIPTS), and of the preferences the voucher screens read.
    /// </summary>
    public partial interface IBLReplace_Activity_Accounts
    {
        string GetReplacePreferences(string programCode, string propertyCode);
        IEnvelope GetPreferenceWiseVoucherType();
        IEnvelope GetVoucherType();
        int GetVoucherTypeWise(string where, List<object> values);
        int EditVoucherTypeWise(string where, List<object> values, string newAccount);
        int GetAllVoucherType(string oldAccount, DateTime fromDate, DateTime toDate, List<string> voucherTypes, string companyCode);
        int EditAllVoucherType(string oldAccount, string newAccount, DateTime fromDate, DateTime toDate, List<string> voucherTypes, string companyCode);
        int EditReceiptVoucherTypeWise(string where, List<object> values, string newAccount);
        int EditReceiptAllVoucherType(string oldAccount, string newAccount, DateTime fromDate, DateTime toDate, List<string> voucherTypes, string companyCode);
    }
}

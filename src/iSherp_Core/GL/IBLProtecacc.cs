using System;
using iSherp_Core;
using syveVia_Sys.Accounts.BO.CoreClasses;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the protected accounts (GL_PROTECACC) and the user authorities
    /// (GL_VCHRTYPEUSER) of the voucher types.
    /// </summary>
    public interface IBLProtecacc
    {
        IEnvelope GetProtecAccountsByVchrTyp(string voucherType, string companyCode);
        IEnvelope GetAllProtecAccUserUserById(string voucherType);
        IEnvelope GetAllAuthorityUser();
        int CreatePotectAccount(IEnvelope entity);
        int CreateUserAuthorities(IEnvelope entity);
        int DeleteThenInsert(string voucherType, string companyCode);
        int DltThnInsrtAuthorities(string voucherType, string companyCode);
        bool CheckIfVoucherExist(string voucherType);
        bool IfVchrtypUserExist(string voucherType);
        int DeleteByCode(string voucherType);
        int DeleteByVTUCode(string voucherType);
    }
}

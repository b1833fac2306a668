using System;

using iSherp_Core;
using syveVia_Sys.Accounts.BO.CoreClasses;

namespace iSherp_Core.GL
{
    public partial interface IBLVoucherType
    {
        SysLibDBResult GetAllVoucherType();
        SysLibDBResult GetAllVoucherTypeById(string code);
        SysLibDBResult Vchrtype(string code);
        SysLibDBResult GridPopulation(int pageIndex, int pageSize, string filterCode, string filterDesc, string userId);
        SysLibDBResult GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
        int CreateVoucher(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteByCode(string code);
        bool CheckVoucher(string code);
        int GetGroupAccCount(string accountCode);
        SysLibDBResult rptGet();
        SysLibDBResult SearchbyCode(string code);
        SysLibDBResult VTSelectAll(string code);
        SysLibDBResult GridPopulationResultVoucherType(int pageIndex, int pageSize, string filterCode, string filterDesc);
        int CreateDRCR(IEnvelope entity);
        int SaveDRCR(IEnvelope entity);
        int Deleterecord(string code);
    }

    /// <summary>
    /// Business layer of the protected accounts (GL_PROTECACC) and the user authorities
    /// (GL_VCHRTYPEUSER) of the voucher types.
    /// </summary>
    public partial interface IBLProtecacc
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

    /// <summary>
    /// Data of the voucher types print.
    /// </summary>
    public partial interface RptIBLVchrType
    {
        IEnvelope rptGetAll(string userId);
    }
}

namespace iSherp_Core.UtilCls
{
}

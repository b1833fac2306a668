/*
 * Declares the voucher types business layer contract. Reads return SysLibDBResult rather than
 * IEnvelope, apart from CheckVoucher (bool) and GetGroupAccCount (int). Create, edit, the DRCR
 * saves and deletions take an envelope or a code and return an int.
 */
using System;

using iSherp_Core;
using syveVia_Sys.Accounts.BO.CoreClasses;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the voucher types (GL_VCHRTYPE).
    /// </summary>
    public partial interface IBLVoucherType
    {
        /// <summary>
        /// The cancel lookup takes a system code and a user id, and the by-ID lookup below also
        /// takes a company code.
        /// </summary>
        SysLibDBResult GetCancelVchrType(string sys_code, string usr_id);
        SysLibDBResult GetVoucherTypebyID(string _Code, string companycode);
        SysLibDBResult GetVoucherTypeAll();

        SysLibDBResult GetAllVoucherType();
        SysLibDBResult GetAllVoucherTypeById(string code);
        SysLibDBResult Vchrtype(string code);
        /// <summary>
        /// Only GridPopulation takes a user id. GridPopulationResult and
        /// GridPopulationResultVoucherType share the same four paging and filter arguments.
        /// </summary>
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
}

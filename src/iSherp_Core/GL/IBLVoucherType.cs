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
        SysLibDBResult GetCancelVchrType(string sys_code, string usr_id);
        SysLibDBResult GetVoucherTypebyID(string _Code, string companycode);
        SysLibDBResult GetVoucherTypeAll();
    }
}

using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access for the AP cash and bank accounts (AP_BANK) of a company. Each method
    /// rethrows what it catches.
    /// </summary>
    public class CashBankDL
    {
        private readonly CodeTableDL _dl = new CodeTableDL("AP_BANK", "BNK_CO_CODE", "BNK_CODE", "BNK_NAME");

        public DataSet GetAll(string companyCode)
        {
            return _dl.GetAll(companyCode);
        }

        public DataSet GetByCode(string companyCode, string code)
        {
            return _dl.GetByCode(companyCode, code);
        }

        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string codeFilter, string nameFilter)
        {
            return _dl.GetPage(companyCode, pageIndex, pageSize, codeFilter, nameFilter);
        }

        public int Delete(string companyCode, string code)
        {
            return _dl.Delete(companyCode, code, null, null, null);
        }
    }
}

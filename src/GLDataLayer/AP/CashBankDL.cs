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

        /// <summary>
        /// Every cash and bank account of the company, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            return _dl.GetAll(companyCode);
        }

        /// <summary>
        /// The account with the code.
        /// </summary>
        public DataSet GetByCode(string companyCode, string code)
        {
            return _dl.GetByCode(companyCode, code);
        }

        /// <summary>
        /// One page of the accounts whose code and bank name contain the filters (first table)
        /// and the number of matching accounts (second table).
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string codeFilter, string nameFilter)
        {
            return _dl.GetPage(companyCode, pageIndex, pageSize, codeFilter, nameFilter);
        }

        /// <summary>
        /// Deletes the account; returns the rows deleted.
        /// </summary>
        public int Delete(string companyCode, string code)
        {
            return _dl.Delete(companyCode, code, null, null, null);
        }
    }
}

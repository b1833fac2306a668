using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the bank details (GL_BANKACC) of the bank accounts of the chart of
    /// accounts (account type 3). Each method rethrows what it catches.
    /// </summary>
    public class BankAccountsDL
    {
        /// <summary>
        /// The bank accounts of a company with their bank details, if any.
        /// </summary>
        private const string Banks = "FROM GL_CHARTOFACC A LEFT JOIN GL_BANKACC B ON B.BA_CO_CODE = A.CA_CO_CODE AND B.BA_GL_BANK_CODE = A.CA_ACC_CODE " +
            "WHERE A.CA_CO_CODE = @0 AND A.CA_ACCOUNT_TYPE = '3'";

        private const string Columns = "A.CA_ACC_CODE AS BA_GL_BANK_CODE, A.CA_ACC_CODE_MASK, A.CA_TITLE, A.CA_LVL, B.BA_NAME, B.BA_BANK_ACC_NO, B.BA_CONT_PERSON, " +
            "B.BA_ADD, B.BA_PHONE, B.BA_FAX, B.BA_LAST_CHQ_NO, B.BA_DW_NAME, B.BA_ZOOM, B.BA_ORIENTATION";

        public DataSet GetAll(string companyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT " + Columns + " " + Banks + " ORDER BY A.CA_ACC_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Select("SELECT " + Columns + " " + Banks + " AND A.CA_ACC_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of bank accounts filtered on masked code and title; total is the count of all
        /// pages.
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterTitle, out int total)
        {
            try
            {
                return MasterTableDL.Page(Columns, Banks + " AND IFNULL(A.CA_ACC_CODE_MASK, '') LIKE @1 AND IFNULL(A.CA_TITLE, '') LIKE @2", "A.CA_ACC_CODE",
                    pageIndex, pageSize, out total, companyCode, MasterTableDL.Like(filterCode), MasterTableDL.Like(filterTitle));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the bank details of an account: updates its row, or adds it the first time.
        /// </summary>
        public int Save(object row, string companyCode, string code)
        {
            try
            {
                if (MasterTableDL.Count("SELECT COUNT(*) FROM GL_BANKACC WHERE BA_CO_CODE = @0 AND BA_GL_BANK_CODE = @1", companyCode, code) > 0)
                {
                    return MasterTableDL.Update("GL_BANKACC", row, "BA_CO_CODE", "BA_GL_BANK_CODE");
                }
                return MasterTableDL.Insert("GL_BANKACC", row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

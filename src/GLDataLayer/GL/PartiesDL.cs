using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the parties / sub-ledgers (GL_PARTYSTP) of a company. Each method rethrows
    /// what it catches.
    /// </summary>
    public class PartiesDL
    {
        /// <summary>
        /// All parties of the company with the name of their city, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT P.*, C.CC_CITY FROM GL_PARTYSTP P LEFT JOIN GL_CITYCOUNTRY C ON C.CC_CO_CODE = P.PS_CO_CODE AND C.CC_CODE = P.PS_CITY " +
                    "WHERE P.PS_CO_CODE = @0 ORDER BY P.PS_PARTY_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One party with the name of its city.
        /// </summary>
        public DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Select("SELECT P.*, C.CC_CITY FROM GL_PARTYSTP P LEFT JOIN GL_CITYCOUNTRY C ON C.CC_CO_CODE = P.PS_CO_CODE AND C.CC_CODE = P.PS_CITY " +
                    "WHERE P.PS_CO_CODE = @0 AND P.PS_PARTY_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of parties filtered on code and description; total is the count of all pages.
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterDesc, out int total)
        {
            try
            {
                return MasterTableDL.Page("*", "FROM GL_PARTYSTP WHERE PS_CO_CODE = @0 AND PS_PARTY_CODE LIKE @1 AND IFNULL(PS_PARTY_DESC, '') LIKE @2",
                    "PS_PARTY_CODE", pageIndex, pageSize, out total, companyCode, MasterTableDL.Like(filterCode), MasterTableDL.Like(filterDesc));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Insert(object row)
        {
            try
            {
                return MasterTableDL.Insert("GL_PARTYSTP", row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Update(object row)
        {
            try
            {
                return MasterTableDL.Update("GL_PARTYSTP", row, "PS_CO_CODE", "PS_PARTY_CODE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Delete(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Execute("DELETE FROM GL_PARTYSTP WHERE PS_CO_CODE = @0 AND PS_PARTY_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the parties / sub-ledgers (GL_PARTYSTP) of a company; a party's rows come
    /// with the name of its city. Each method rethrows what it catches.
    /// </summary>
    public class PartiesDL : SetupTableDL
    {
        private const string WithCity = "SELECT P.*, C.CC_CITY FROM GL_PARTYSTP P LEFT JOIN GL_CITYCOUNTRY C ON C.CC_CO_CODE = P.PS_CO_CODE AND C.CC_CODE = P.PS_CITY " +
            "WHERE P.PS_CO_CODE = @0";

        public PartiesDL() : base("GL_PARTYSTP", "PS_CO_CODE", "PS_PARTY_CODE", "PS_PARTY_DESC")
        {
        }

        /// <summary>
        /// All parties of the company with the name of their city, in code order.
        /// </summary>
        public override DataSet GetAll(string companyCode)
        {
            try
            {
                return MasterTableDL.Select(WithCity + " ORDER BY P.PS_PARTY_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One party with the name of its city.
        /// </summary>
        public override DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Select(WithCity + " AND P.PS_PARTY_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

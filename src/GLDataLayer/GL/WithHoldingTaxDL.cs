using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the withholding-tax types (GL_SUPPTYPE) of a company and the certificate
    /// texts (GL_TAXCERTTEXT). Each method rethrows what it catches.
    /// </summary>
    public class WithHoldingTaxDL
    {
        private const string SelectTypes = "SELECT ST.*, PS.PSC_NAME FROM GL_SUPPTYPE ST LEFT JOIN GL_PAYSECTION PS ON PS.PSC_CO_CODE = ST.ST_CO_CODE AND PS.PSC_CODE = ST.ST_SECTION ";

        /// <summary>
        /// All types of a company with their section names, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            try
            {
                return MasterTableDL.Select(SelectTypes + "WHERE ST.ST_CO_CODE = @0 ORDER BY ST.ST_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One type by its code, with its section name.
        /// </summary>
        public DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Select(SelectTypes + "WHERE ST.ST_CO_CODE = @0 AND ST.ST_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of types whose code and description contain the filter texts.
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterDesc, out int total)
        {
            try
            {
                return MasterTableDL.Page("*", "FROM GL_SUPPTYPE WHERE ST_CO_CODE = @0 AND ST_CODE LIKE @1 AND ST_DESC LIKE @2",
                    "ST_CODE", pageIndex, pageSize, out total, companyCode, MasterTableDL.Like(filterCode), MasterTableDL.Like(filterDesc));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The highest numeric code of a company, 0 when there is none.
        /// </summary>
        public int GetMaxCode(string companyCode)
        {
            try
            {
                return MasterTableDL.Count("SELECT MAX(CAST(ST_CODE AS UNSIGNED)) FROM GL_SUPPTYPE WHERE ST_CO_CODE = @0", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// How many suppliers use a type.
        /// </summary>
        public int CountUse(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_SUPPLIER WHERE SUP_CO_CODE = @0 AND SUP_WHTTYPE = @1", companyCode, code);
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
                return MasterTableDL.Insert("GL_SUPPTYPE", row);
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
                return MasterTableDL.Update("GL_SUPPTYPE", row, "ST_CO_CODE", "ST_CODE");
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
                return MasterTableDL.Execute("DELETE FROM GL_SUPPTYPE WHERE ST_CO_CODE = @0 AND ST_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The certificate texts, in serial order.
        /// </summary>
        public DataSet GetCertificateTexts()
        {
            try
            {
                return MasterTableDL.Select("SELECT * FROM GL_TAXCERTTEXT ORDER BY DO_SER_NO");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

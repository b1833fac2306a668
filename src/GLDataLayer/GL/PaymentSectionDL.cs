using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the payment (tax) sections (GL_PAYSECTION) of a company. Each method
    /// rethrows what it catches.
    /// </summary>
    public class PaymentSectionDL
    {
        /// <summary>
        /// All sections of a company, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT * FROM GL_PAYSECTION WHERE PSC_CO_CODE = @0 ORDER BY PSC_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One section by its code.
        /// </summary>
        public DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Select("SELECT * FROM GL_PAYSECTION WHERE PSC_CO_CODE = @0 AND PSC_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of sections whose code and name contain the filter texts.
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterDesc, out int total)
        {
            try
            {
                return MasterTableDL.Page("*", "FROM GL_PAYSECTION WHERE PSC_CO_CODE = @0 AND PSC_CODE LIKE @1 AND PSC_NAME LIKE @2",
                    "PSC_CODE", pageIndex, pageSize, out total, companyCode, MasterTableDL.Like(filterCode), MasterTableDL.Like(filterDesc));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// How many withholding-tax types use a section.
        /// </summary>
        public int CountUse(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_SUPPTYPE WHERE ST_CO_CODE = @0 AND ST_SECTION = @1", companyCode, code);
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
                return MasterTableDL.Insert("GL_PAYSECTION", row);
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
                return MasterTableDL.Update("GL_PAYSECTION", row, "PSC_CO_CODE", "PSC_CODE");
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
                return MasterTableDL.Execute("DELETE FROM GL_PAYSECTION WHERE PSC_CO_CODE = @0 AND PSC_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the GL customers and suppliers: the receivable (type 1) and payable
    /// (type 2) detail accounts of a company with their GL_SUPPLIER details. Each method
    /// rethrows what it catches.
    /// </summary>
    public class CustomerDL
    {
        private const string FromAccounts =
            "FROM GL_CHARTOFACC C LEFT JOIN GL_SUPPLIER S ON S.SUP_CO_CODE = C.CA_CO_CODE AND S.SUP_GL_CODE = C.CA_ACC_CODE " +
            "LEFT JOIN GL_CHARTOFACC TC ON TC.CA_CO_CODE = C.CA_CO_CODE AND TC.CA_ACC_CODE = S.SUP_TAX_CR_ACC " +
            "LEFT JOIN GL_CHARTOFACC SG ON SG.CA_CO_CODE = C.CA_CO_CODE AND SG.CA_ACC_CODE = S.SUP_ST_GLCODE " +
            "LEFT JOIN GL_CHARTOFACC CE ON CE.CA_CO_CODE = C.CA_CO_CODE AND CE.CA_ACC_CODE = S.SUP_CED_GLCODE " +
            "LEFT JOIN GL_CHARTOFACC SP ON SP.CA_CO_CODE = C.CA_CO_CODE AND SP.CA_ACC_CODE = S.SUP_STSP_ACCCODE " +
            "WHERE C.CA_CO_CODE = @0 AND C.CA_ACCOUNT_TYPE = @1 AND IFNULL(C.CA_TYPE, '') <> '1' ";

        private const string Columns =
            "C.CA_ACC_CODE, C.CA_ACC_CODE_MASK, C.CA_TITLE, S.*, " +
            "TC.CA_ACC_CODE_MASK AS TAXCREDITACCOUNT, TC.CA_TITLE AS TAXCR_TITLE, SG.CA_ACC_CODE_MASK AS SALETAXCODE, SG.CA_TITLE AS STGL_TITLE, " +
            "CE.CA_ACC_CODE_MASK AS CED_GLCODE, CE.CA_TITLE AS CED_TITLE, SP.CA_ACC_CODE_MASK AS STSP_ACCCODE, SP.CA_TITLE AS STSP_TITLE";

        /// <summary>
        /// One page of the accounts of a type whose raw code and title contain the filter texts.
        /// </summary>
        public DataSet GetPage(string companyCode, string accountType, int pageIndex, int pageSize, string filterCode, string filterDesc, out int total)
        {
            try
            {
                return MasterTableDL.Page(Columns, FromAccounts + "AND C.CA_ACC_CODE LIKE @2 AND IFNULL(C.CA_TITLE, '') LIKE @3", "C.CA_ACC_CODE",
                    pageIndex, pageSize, out total, companyCode, accountType, MasterTableDL.Like(filterCode), MasterTableDL.Like(filterDesc));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Every account of a type with its details, for the print.
        /// </summary>
        public DataSet GetAll(string companyCode, string accountType)
        {
            try
            {
                return MasterTableDL.Select("SELECT " + Columns + " " + FromAccounts + "ORDER BY C.CA_ACC_CODE", companyCode, accountType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// How many detail rows an account has.
        /// </summary>
        public int Count(string companyCode, string accountCode)
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_SUPPLIER WHERE SUP_CO_CODE = @0 AND SUP_CODE = @1", companyCode, accountCode);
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
                return MasterTableDL.Insert("GL_SUPPLIER", row);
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
                return MasterTableDL.Update("GL_SUPPLIER", row, "SUP_CO_CODE", "SUP_CODE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The customer and supplier types of a company.
        /// </summary>
        public DataSet GetTypes(string companyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT T.*, T.SP_TYPE_CODE AS CT_CODE, T.SP_TYPEDESC AS CT_DESC FROM AP_SUPPLIER_TYPE T WHERE T.SUP_CO_CODE = @0 ORDER BY T.SP_TYPE_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

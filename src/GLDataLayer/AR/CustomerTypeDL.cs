using System;
using System.Data;
using GLDataLayer.AP;

namespace GLDataLayer.AR
{
    /// <summary>
    /// Data access for the customer types (AP_CUSTOMER_TYPE). Each method rethrows what it
    /// catches.
    /// </summary>
    public class CustomerTypeDL
    {
        #region Variables

        private readonly CodeTableDL _typeDl = new CodeTableDL("AP_CUSTOMER_TYPE", "CP_CO_CODE", "CP_TYPE_CODE", "CP_TYPEDESC");

        #endregion

        #region Methods

        /// <summary>
        /// The customer types of a company, also under the type columns the supplier-type print
        /// and the customer screen read (SP_*, CT_*).
        /// </summary>
        public DataSet GetTypes(string companyCode)
        {
            try
            {
                return SchemaSql.Select("SELECT T.*, T.CP_TYPE_CODE AS SP_TYPE_CODE, T.CP_TYPEDESC AS SP_TYPEDESC, T.CP_ACTIVE AS SP_ACTIVE, T.CP_CO_CODE AS SUP_CO_CODE, T.CP_TYPE_CODE AS CT_CODE, T.CP_TYPEDESC AS CT_DESC FROM AP_CUSTOMER_TYPE T WHERE T.CP_CO_CODE = @0 ORDER BY T.CP_TYPE_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of the types whose code contains the filter (first table) and their number
        /// (second table).
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string code)
        {
            try
            {
                return _typeDl.GetPage(companyCode, pageIndex, pageSize, code ?? "", "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The type with the code.
        /// </summary>
        public DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                return _typeDl.GetByCode(companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Every type of the company, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            try
            {
                return SchemaSql.Select("SELECT CP_TYPE_CODE, CP_TYPEDESC FROM AP_CUSTOMER_TYPE WHERE CP_CO_CODE = @0 ORDER BY CP_TYPE_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The customers of the type.
        /// </summary>
        public DataSet GetCustomers(string companyCode, string code)
        {
            try
            {
                return SchemaSql.Select("SELECT CST_CODE FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CS_CSTTYPE_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the type unless a customer has it; returns the rows deleted.
        /// </summary>
        public int Delete(string companyCode, string code)
        {
            try
            {
                return _typeDl.Delete(companyCode, code, "AP_CUSTSUPPLIER", "CST_CO_CODE", "CS_CSTTYPE_CODE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}

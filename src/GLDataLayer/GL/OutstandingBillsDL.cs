using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the opening outstanding items (GL_KNOCKOFFOPEN) of a company, with the
    /// code and title of their accounts. Each method rethrows what it catches.
    /// </summary>
    public class OutstandingBillsDL
    {
        private const string Columns = "K.*, C.CA_ACC_CODE_MASK, C.CA_TITLE, '' AS MODE";
        private const string From = "FROM GL_KNOCKOFFOPEN K LEFT JOIN GL_CHARTOFACC C ON C.CA_CO_CODE = K.KO_CO_CODE AND C.CA_ACC_CODE = K.KO_ACC_CODE ";

        /// <summary>
        /// The items of a record type of a company's year.
        /// </summary>
        public DataSet GetByYear(string companyCode, string year, string recType)
        {
            try
            {
                return MasterTableDL.Select("SELECT " + Columns + " " + From + "WHERE K.KO_CO_CODE = @0 AND K.KO_YEAR = @1 AND K.KO_REC_TYPE = @2 ORDER BY K.KO_VCHR_TYPE, K.KO_VCHR_NO",
                    companyCode, year, recType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of the items of a record type whose voucher type contains the filter text.
        /// </summary>
        public DataSet GetPage(string companyCode, string recType, int pageIndex, int pageSize, string filterType, out int total)
        {
            try
            {
                return MasterTableDL.Page(Columns, From + "WHERE K.KO_CO_CODE = @0 AND K.KO_REC_TYPE = @1 AND K.KO_VCHR_TYPE LIKE @2", "K.KO_VCHR_TYPE, K.KO_VCHR_NO",
                    pageIndex, pageSize, out total, companyCode, recType, MasterTableDL.Like(filterType));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// How many items of a record type carry a voucher number of a voucher type in a year.
        /// </summary>
        public int Count(string companyCode, string year, string voucherType, string voucherNo, string recType)
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_KNOCKOFFOPEN WHERE KO_CO_CODE = @0 AND KO_YEAR = @1 AND KO_VCHR_TYPE = @2 AND KO_VCHR_NO = @3 AND KO_REC_TYPE = @4",
                    companyCode, year, voucherType, voucherNo, recType);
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
                return MasterTableDL.Insert("GL_KNOCKOFFOPEN", row);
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
                return MasterTableDL.Update("GL_KNOCKOFFOPEN", row, "KO_REC_TYPE", "KO_CO_CODE", "KO_VCHR_TYPE", "KO_YEAR", "KO_VCHR_NO");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Delete(string recType, string companyCode, string voucherType, string year, string voucherNo)
        {
            try
            {
                return MasterTableDL.Execute("DELETE FROM GL_KNOCKOFFOPEN WHERE KO_REC_TYPE = @0 AND KO_CO_CODE = @1 AND KO_VCHR_TYPE = @2 AND KO_YEAR = @3 AND KO_VCHR_NO = @4",
                    recType, companyCode, voucherType, year, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

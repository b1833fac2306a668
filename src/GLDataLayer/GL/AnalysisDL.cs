using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the analysis codes GL_ANALYSIS1..GL_ANALYSIS5 of a company. The number of
    /// the analysis names the table and its column prefix (AN1_.. AN5_). Each method rethrows what
    /// it catches.
    /// </summary>
    public class AnalysisDL
    {
        private readonly int _no;

        public AnalysisDL(int analysisNo)
        {
            _no = analysisNo;
        }

        private string Table { get { return "GL_ANALYSIS" + _no; } }

        private string P { get { return "AN" + _no + "_"; } }

        /// <summary>
        /// All codes of the company, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT * FROM " + Table + " WHERE " + P + "CO_CODE = @0 ORDER BY " + P + "CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One code.
        /// </summary>
        public DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Select("SELECT * FROM " + Table + " WHERE " + P + "CO_CODE = @0 AND " + P + "CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of codes filtered on code and description; total is the count of all pages.
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterDesc, out int total)
        {
            try
            {
                return MasterTableDL.Page("*", "FROM " + Table + " WHERE " + P + "CO_CODE = @0 AND " + P + "CODE LIKE @1 AND IFNULL(" + P + "DESC, '') LIKE @2",
                    P + "CODE", pageIndex, pageSize, out total, companyCode, MasterTableDL.Like(filterCode), MasterTableDL.Like(filterDesc));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts a code given as its schema object.
        /// </summary>
        public int Insert(object row)
        {
            try
            {
                return MasterTableDL.Insert(Table, row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates a code given as its schema object (company and code are the key).
        /// </summary>
        public int Update(object row)
        {
            try
            {
                return MasterTableDL.Update(Table, row, P + "CO_CODE", P + "CODE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes a code.
        /// </summary>
        public int Delete(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Execute("DELETE FROM " + Table + " WHERE " + P + "CO_CODE = @0 AND " + P + "CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Whether voucher lines use a code.
        /// </summary>
        public bool InUse(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_ANALYSIS" + _no + " = @1", companyCode, code) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The codes of all five analyses for the printed list: analysis number, code,
        /// description and active flag.
        /// </summary>
        public static DataSet GetReportData(string companyCode)
        {
            try
            {
                string sql = "";
                for (int n = 1; n <= 5; n++)
                {
                    sql += (n > 1 ? " UNION ALL " : "") + "SELECT " + n + " AS ANALYSIS_NO, AN" + n + "_CODE AS CODE, AN" + n + "_DESC AS DESCRIPTION, AN" + n +
                        "_ACTIVE_TAG AS ACTIVE_TAG FROM GL_ANALYSIS" + n + " WHERE AN" + n + "_CO_CODE = @0";
                }
                return MasterTableDL.Select(sql + " ORDER BY ANALYSIS_NO, CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The installation parameters row (analysis names, switches and masks).
        /// </summary>
        public static DataSet GetParameters()
        {
            try
            {
                return MasterTableDL.Select("SELECT * FROM GL_PARAMETERS");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The largest numeric code of the company plus one, 1 when there is none.
        /// </summary>
        public int NextNumber(string companyCode)
        {
            try
            {
                return MasterTableDL.Count("SELECT IFNULL(MAX(CAST(" + P + "CODE AS UNSIGNED)), 0) + 1 FROM " + Table + " WHERE " + P + "CO_CODE = @0", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access of the period end: the calendar's period status (GL_CALENDAR.CL_CLOSED), the
    /// vouchers of a period and the vouchers a process generated for it (GL_TRACKPROCESS). Each
    /// method rethrows what it catches.
    /// </summary>
    public class PeriodEndDL
    {
        #region Selects

        public DataSet GetCompanies()
        {
            try
            {
                return MasterTableDL.Select("SELECT CI_CODE, CI_NAME FROM GL_COINFO ORDER BY CI_CODE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CountCompanies()
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_COINFO");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The user value of a preference property of a program of a company, or null when it is
        /// not set.
        /// </summary>
        public object GetPreference(string companyCode, string appCode, string programCode, string propertyCode)
        {
            try
            {
                DataSet ds = MasterTableDL.Select("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_APPCODE = @1 AND PD_PRGCODE = @2 AND PD_PROPERTYCODE = @3",
                    companyCode, appCode, programCode, propertyCode);
                return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The number of periods of a company's year in the calendar.
        /// </summary>
        public int CountPeriods(string companyCode, string year)
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1", companyCode, year);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The number of periods of a company's year before the given one that are still open.
        /// </summary>
        public int CountOpenBefore(string companyCode, string year, int period)
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 AND CL_PER < @2 AND CL_PER > 0 AND IFNULL(CL_CLOSED, '0') = '0'",
                    companyCode, year, period);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 1 when the period of a company's year has the given status, else 0.
        /// </summary>
        public int CountStatus(string companyCode, string year, int period, string status)
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 AND CL_PER = @2 AND CL_CLOSED = @3",
                    companyCode, year, period, status);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The number of vouchers of a company's period that are not posted (deleted ones aside).
        /// </summary>
        public int CountUnposted(string companyCode, string year, int period)
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0 AND VM_YEAR = @1 AND VM_PER = @2 " +
                    "AND IFNULL(VM_PST_TAG, '0') <> '1' AND IFNULL(VM_DELETED, '0') <> '1'", companyCode, year, period);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The generated vouchers of a company's period, or of the years before the given one when
        /// earlier is set.
        /// </summary>
        public DataSet GetTracks(string companyCode, string year, int period, bool earlier)
        {
            try
            {
                return MasterTableDL.Select("SELECT * FROM GL_TRACKPROCESS WHERE TP_CO_CODE = @0 AND " +
                    (earlier ? "TP_YEAR < @1" : "TP_YEAR = @1 AND TP_PERIOD = @2"), companyCode, year, period.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Updates

        /// <summary>
        /// Sets the status (CL_CLOSED) of a company's period: the rows changed.
        /// </summary>
        public int SetStatus(string companyCode, string year, int period, string status, string userId)
        {
            try
            {
                return MasterTableDL.Execute("UPDATE GL_CALENDAR SET CL_CLOSED = @0, CL_MODIFIEDBY = @1, CL_MODIFIEDWHEN = NOW() WHERE CL_CO_CODE = @2 AND CL_YEAR = @3 AND CL_PER = @4",
                    status, userId, companyCode, year, period);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes the generated-voucher rows of a company's years before the given one.
        /// </summary>
        public int DeleteTracksBefore(string companyCode, string year)
        {
            try
            {
                return MasterTableDL.Execute("DELETE FROM GL_TRACKPROCESS WHERE TP_CO_CODE = @0 AND TP_YEAR < @1", companyCode, year);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes the rows of one voucher from a table: the voucher's lines (GL_VCHRDETAIL), its
        /// header (GL_VCHRMASTER) or its generated-voucher row (GL_TRACKPROCESS).
        /// </summary>
        public int DeleteVoucherRows(string table, string companyCode, string year, int period, string voucherType, string voucherNo, string siteCode)
        {
            try
            {
                string where;
                if (table == "GL_VCHRDETAIL")
                {
                    where = "VD_CO_CODE = @0 AND VD_YEAR = @1 AND VD_VCHR_PER = @2 AND VD_VCHR_TYPE = @3 AND VD_VCHR_NO = @4 AND VD_SITE_CODE = @5";
                }
                else if (table == "GL_VCHRMASTER")
                {
                    where = "VM_CO_CODE = @0 AND VM_YEAR = @1 AND VM_PER = @2 AND VM_VCHR_TYPE = @3 AND VM_NO = @4 AND VM_SITE_CODE = @5";
                }
                else
                {
                    where = "TP_CO_CODE = @0 AND TP_YEAR = @1 AND TP_PERIOD = @2 AND TP_VCHRTYPE = @3 AND TP_VCHRNO = @4 AND TP_SITE_CODE = @5";
                }
                return MasterTableDL.Execute("DELETE FROM " + table + " WHERE " + where, companyCode, year,
                    table == "GL_TRACKPROCESS" ? (object)period.ToString() : period, voucherType, voucherNo, siteCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}

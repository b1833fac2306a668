/*
 * Reads and writes the general ledger voucher tables for the voucher entry and list screens by
 * passing SQL with positional @0..@n placeholders to MasterTableDL and SqlHelper. Many reads go
 * through Named, which renames the first result table so the screens can find it by table name.
 * Both line queries share the SelectDetail text, which adds display-only columns such as titles,
 * RowState and rate columns. Writes take either a row object with the names of its key columns or
 * explicit key values. A voucher is keyed throughout by company, type, year, period and number,
 * and a line or document adds a trans or serial number. The class holds no state, so its calls may
 * come in any order.
 */
using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access of the voucher entry and voucher list screens: voucher headers
    /// (GL_VCHRMASTER), lines (GL_VCHRDETAIL), attached documents (GL_VCHRREFDOC), default
    /// lines (GL_DFLTACCVCHR), deleted vouchers (GL_DELVCHRMST, GL_DELVCHRDTL) and the change log
    /// (GL_TRACK_LOG). Each method rethrows what it catches.
    /// </summary>
    public class VoucherEntryDL
    {
        #region Selects

        /// <summary>
        /// The lines of a voucher with the titles the entry grid shows, RowState "0" (stored) and
        /// the rates of the reporting currencies (exchrate_curr1..5).
        /// </summary>
        private const string SelectDetail = "SELECT D.*, C.CA_TITLE AS acc_title, CC.CC_DESC AS ccentredesc, A1.AN1_DESC AS analysis1_desc, " +
            "A2.AN2_DESC AS analysis2_desc, A3.AN3_DESC AS analysis3_desc, A4.AN4_DESC AS analysis4_desc, A5.AN5_DESC AS analysis5_desc, " +
            "P.PS_PARTY_DESC AS party_desc, CAST('' AS CHAR(200)) AS vd_custsupp_desc, CAST('0' AS CHAR(1)) AS RowState, " +
            "IFNULL(D.VD_EXCH_RATE, 1) AS exchrate_curr1, CAST(1 AS DECIMAL(18,4)) AS exchrate_curr2, CAST(1 AS DECIMAL(18,4)) AS exchrate_curr3, " +
            "CAST(1 AS DECIMAL(18,4)) AS exchrate_curr4, CAST(1 AS DECIMAL(18,4)) AS exchrate_curr5 " +
            "FROM GL_VCHRDETAIL D " +
            "LEFT JOIN GL_CHARTOFACC C ON C.CA_CO_CODE = D.VD_CO_CODE AND C.CA_ACC_CODE = D.VD_ACC_CODE " +
            "LEFT JOIN GL_COSTCNTR CC ON CC.CC_CO_CODE = D.VD_CO_CODE AND CC.CC_COSTCNTR_CODE = D.VD_COSTCNTR_CODE " +
            "LEFT JOIN GL_ANALYSIS1 A1 ON A1.AN1_CO_CODE = D.VD_CO_CODE AND A1.AN1_CODE = D.VD_ANALYSIS1 " +
            "LEFT JOIN GL_ANALYSIS2 A2 ON A2.AN2_CO_CODE = D.VD_CO_CODE AND A2.AN2_CODE = D.VD_ANALYSIS2 " +
            "LEFT JOIN GL_ANALYSIS3 A3 ON A3.AN3_CO_CODE = D.VD_CO_CODE AND A3.AN3_CODE = D.VD_ANALYSIS3 " +
            "LEFT JOIN GL_ANALYSIS4 A4 ON A4.AN4_CO_CODE = D.VD_CO_CODE AND A4.AN4_CODE = D.VD_ANALYSIS4 " +
            "LEFT JOIN GL_ANALYSIS5 A5 ON A5.AN5_CO_CODE = D.VD_CO_CODE AND A5.AN5_CODE = D.VD_ANALYSIS5 " +
            "LEFT JOIN GL_PARTYSTP P ON P.PS_CO_CODE = D.VD_CO_CODE AND P.PS_PARTY_CODE = D.VD_PARTY_CODE ";

        /// <summary>
        /// A query's rows in a DataSet whose first table carries the given name.
        /// </summary>
        private static DataSet Named(string tableName, string sql, params object[] values)
        {
            // Works on Tables[0] alone, so the query must yield at least one table. The given name
            // replaces the table's default name, so the screens can address it as GL_VCHRMASTER,
            // GL_VCHRDETAIL and so on.
            DataSet ds = MasterTableDL.Select(sql, values);
            ds.Tables[0].TableName = tableName;
            return ds;
        }

        /// <summary>
        /// Joins the type's VT_DFLT_ACCOUNT to the chart of accounts to add its mask and title. The
        /// join is LEFT, so a type whose default account is empty or unknown still returns its row,
        /// with those two columns null.
        /// </summary>
        public DataSet GetVoucherType(string companyCode, string voucherType)
        {
            try
            {
                return Named("GL_VCHRTYPE", "SELECT T.*, C.CA_ACC_CODE_MASK, C.CA_TITLE FROM GL_VCHRTYPE T LEFT JOIN GL_CHARTOFACC C " +
                    "ON C.CA_CO_CODE = T.VT_CO_CODE AND C.CA_ACC_CODE = T.VT_DFLT_ACCOUNT WHERE T.VT_CO_CODE = @0 AND T.VT_CODE = @1", companyCode, voucherType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The header is matched on the full five-part key of company, type, year, period and
        /// number.
        /// </summary>
        public DataSet GetMaster(string companyCode, string voucherType, string year, int period, string voucherNo)
        {
            try
            {
                return Named("GL_VCHRMASTER", "SELECT * FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0 AND VM_VCHR_TYPE = @1 AND VM_YEAR = @2 AND VM_PER = @3 AND VM_NO = @4",
                    companyCode, voucherType, year, period, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lines come in VD_TRANS_NO order. The detail table names its period column VD_VCHR_PER
        /// where the header uses VM_PER, so the same period value is compared against a differently
        /// named column.
        /// </summary>
        public DataSet GetDetail(string companyCode, string voucherType, string year, int period, string voucherNo)
        {
            try
            {
                // SelectDetail ends with a space, so this WHERE can be appended directly. Its
                // joins are all LEFT, so a line whose account, cost centre, analysis or party code
                // has no master row still comes back, with a null title. exchrate_curr1 falls back
                // to 1 when VD_EXCH_RATE is null.
                return Named("GL_VCHRDETAIL", SelectDetail + "WHERE D.VD_CO_CODE = @0 AND D.VD_VCHR_TYPE = @1 AND D.VD_YEAR = @2 AND D.VD_VCHR_PER = @3 AND D.VD_VCHR_NO = @4 " +
                    "ORDER BY D.VD_TRANS_NO", companyCode, voucherType, year, period, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Documents carry RowState "0" like the lines and come in VRD_SER_NO order. The voucher
        /// number column here is VRD_VCHRNO, and the period column is VRD_PER.
        /// </summary>
        public DataSet GetDocuments(string companyCode, string voucherType, string year, int period, string voucherNo)
        {
            try
            {
                return Named("GL_VCHRREFDOC", "SELECT R.*, CAST('0' AS CHAR(1)) AS RowState FROM GL_VCHRREFDOC R WHERE R.VRD_CO_CODE = @0 AND R.VRD_VCHR_TYPE = @1 " +
                    "AND R.VRD_YEAR = @2 AND R.VRD_PER = @3 AND R.VRD_VCHRNO = @4 ORDER BY R.VRD_SER_NO", companyCode, voucherType, year, period, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Default vouchers are stored one row per line, so both queries group by type, title and
        /// number to return one row per voucher. MAX picks a single description when the lines
        /// differ.
        /// </summary>
        public DataSet GetDefaultVouchers(string companyCode, string voucherType)
        {
            try
            {
                // A null type lists the defaults of every type, sorted by type and then number.
                // Otherwise only that type's defaults are listed, sorted by number.
                if (voucherType == null)
                {
                    return Named("GL_DFLTACCVCHR", "SELECT DAC_VCHRTYPE, DAC_VCHRTITLE, DAC_VCHR_NO, MAX(DAC_VCHR_DESC) AS DAC_VCHR_DESC FROM GL_DFLTACCVCHR WHERE DAC_CO_CODE = @0 " +
                        "GROUP BY DAC_VCHRTYPE, DAC_VCHRTITLE, DAC_VCHR_NO ORDER BY DAC_VCHRTYPE, DAC_VCHR_NO", companyCode);
                }
                return Named("GL_DFLTACCVCHR", "SELECT DAC_VCHRTYPE, DAC_VCHRTITLE, DAC_VCHR_NO, MAX(DAC_VCHR_DESC) AS DAC_VCHR_DESC FROM GL_DFLTACCVCHR WHERE DAC_CO_CODE = @0 AND DAC_VCHRTYPE = @1 " +
                    "GROUP BY DAC_VCHRTYPE, DAC_VCHRTITLE, DAC_VCHR_NO ORDER BY DAC_VCHR_NO", companyCode, voucherType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns every stored line of one default voucher, in DAC_TRANS_NO order.
        /// </summary>
        public DataSet GetDefaultVoucher(string companyCode, string voucherType, string voucherNo)
        {
            try
            {
                return Named("GL_DFLTACCVCHR", "SELECT * FROM GL_DFLTACCVCHR WHERE DAC_CO_CODE = @0 AND DAC_VCHRTYPE = @1 AND DAC_VCHR_NO = @2 ORDER BY DAC_TRANS_NO",
                    companyCode, voucherType, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of the default vouchers (one row per voucher), filtered on voucher number and
        /// description.
        /// </summary>
        public DataSet GetDefaultVoucherPage(string companyCode, int pageIndex, int pageSize, string code, string title, out int total)
        {
            try
            {
                // The column list, the FROM ... GROUP BY text and the sort key go to
                // MasterTableDL.Page as separate pieces. code is bound to DAC_VCHR_NO and title to
                // the description through MasterTableDL.Like. A null description is compared as
                // empty text instead of making the LIKE test null.
                return MasterTableDL.Page("DAC_VCHRTYPE, DAC_VCHRTITLE, DAC_VCHR_NO, MAX(DAC_VCHR_DESC) AS DAC_VCHR_DESC",
                    "FROM GL_DFLTACCVCHR WHERE DAC_CO_CODE = @0 AND DAC_VCHR_NO LIKE @1 AND IFNULL(DAC_VCHR_DESC, '') LIKE @2 GROUP BY DAC_VCHRTYPE, DAC_VCHRTITLE, DAC_VCHR_NO",
                    "DAC_VCHRTYPE, DAC_VCHR_NO", pageIndex, pageSize, out total, companyCode, MasterTableDL.Like(code), MasterTableDL.Like(title));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists every protection range stored for the voucher type, without testing any account
        /// against it.
        /// </summary>
        public DataSet GetProtectedAccounts(string companyCode, string voucherType)
        {
            try
            {
                return Named("GL_PROTECACC", "SELECT * FROM GL_PROTECACC WHERE PA_CO_CODE = @0 AND PA_VCHR_TYPE = @1", companyCode, voucherType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The protection ranges of a voucher type that hold the accounts from accountFrom to
        /// accountTo (raw codes).
        /// </summary>
        public DataSet GetProtectedAccounts(string companyCode, string accountFrom, string accountTo, string voucherType)
        {
            try
            {
                // Values bind by position, so accountFrom is @1, accountTo is @2 and voucherType
                // is @3, although the type test comes first in the SQL. Dashes are stripped from
                // the stored codes before comparing, and a range with no upper code covers only
                // PA_ACC_CODE. A row returns when its range covers the whole asked span. With a
                // range of 1000-1999, asking for 1100 to 1200 matches because 1000 <= 1100 and
                // 1999 >= 1200, while 0900 to 1200 does not. The comparison is of text, so only
                // codes of equal length compare digit by digit.
                return Named("GL_PROTECACC", "SELECT * FROM GL_PROTECACC WHERE PA_CO_CODE = @0 AND PA_VCHR_TYPE = @3 AND " +
                    "REPLACE(PA_ACC_CODE, '-', '') <= @1 AND REPLACE(IFNULL(PA_ACC_CODE_TO, PA_ACC_CODE), '-', '') >= @2", companyCode, accountFrom, accountTo, voucherType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The voucher types a user is authorised for (GL_VCHRTYPEUSER).
        /// </summary>
        public DataSet GetUserVoucherTypes(string companyCode, string userId)
        {
            try
            {
                // Rows come sorted by voucher type code.
                return Named("GL_VCHRTYPEUSER", "SELECT * FROM GL_VCHRTYPEUSER WHERE VTU_CO_CODE = @0 AND VTU_USRID = @1 ORDER BY VTU_CODE", companyCode, userId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetCurrencies(string companyCode)
        {
            try
            {
                // Returns every currency row of the company, sorted by CR_REP_CURRNO.
                return Named("GL_CURRRATE", "SELECT * FROM GL_CURRRATE WHERE CR_CO_CODE = @0 ORDER BY CR_REP_CURRNO", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The rates of a period in the column order the entry screen fills its missing rows in.
        /// </summary>
        public DataSet GetPeriodRates(string companyCode, string year, int period)
        {
            try
            {
                // Rows come one per currency code, sorted by code. The five CP_EXCH_RATEREP
                // columns follow the code directly, ahead of the company and site columns.
                return Named("GL_CURRPERIODWISE", "SELECT CP_YEAR, CP_PER, CP_CURR_CODE, CP_EXCH_RATEREP1, CP_EXCH_RATEREP2, CP_EXCH_RATEREP3, CP_EXCH_RATEREP4, " +
                    "CP_EXCH_RATEREP5, CP_CO_CODE, CP_SITE_CODE FROM GL_CURRPERIODWISE WHERE CP_CO_CODE = @0 AND CP_YEAR = @1 AND CP_PER = @2 ORDER BY CP_CURR_CODE",
                    companyCode, year, period);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The rates of a date in the column order the entry screen fills its missing rows in.
        /// </summary>
        public DataSet GetDateRates(string companyCode, string year, DateTime date)
        {
            try
            {
                // date.Date drops the time part, so a DateTime that carries a time still matches
                // the stored day. The year is bound separately and must match CD_YEAR too.
                return Named("GL_CURRDATEWISE", "SELECT CD_YEAR, CD_DATE, CD_CURR_CODE, CD_EXCH_RATEREP1, CD_EXCH_RATEREP2, CD_EXCH_RATEREP3, CD_EXCH_RATEREP4, " +
                    "CD_EXCH_RATEREP5, CD_CO_CODE, CD_SITE_CODE FROM GL_CURRDATEWISE WHERE CD_CO_CODE = @0 AND CD_YEAR = @1 AND CD_DATE = @2 ORDER BY CD_CURR_CODE",
                    companyCode, year, date.Date);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The user value of a preference property of a program, or null when it is not set.
        /// </summary>
        public object GetPreference(string companyCode, string siteCode, string programCode, string propertyCode)
        {
            try
            {
                // The query allows several matching rows; only the first row's PD_USERVALUE is
                // returned.
                DataSet ds = MasterTableDL.Select("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_SITE_CODE = @1 AND PD_PRGCODE = @2 AND PD_PROPERTYCODE = @3",
                    companyCode, siteCode, programCode, propertyCode);
                // Returns null only when no row matches. A stored null comes back as DBNull.Value,
                // so callers see two different empty values.
                return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The highest numeric voucher number of a type in a year, in a period of it, or on a date
        /// of it (period and date null when not asked for).
        /// </summary>
        public long GetMaxVoucherNo(string companyCode, string voucherType, string year, int? period, DateTime? date)
        {
            try
            {
                // Casting to UNSIGNED makes the maximum numeric, so '12' beats '9' where text
                // order would not. IFNULL turns the no-voucher case into 0. For example, numbers
                // '0007', '9' and '12' give 12.
                string sql = "SELECT IFNULL(MAX(CAST(VM_NO AS UNSIGNED)), 0) FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0 AND VM_VCHR_TYPE = @1 AND VM_YEAR = @2";
                // The period and date clauses are appended only when asked for. All five values
                // are still always bound, so the positions @3 and @4 never shift. A value whose
                // clause is absent is bound but not referenced.
                if (period != null)
                {
                    sql += " AND VM_PER = @3";
                }
                if (date != null)
                {
                    // DATE() drops the time of VM_DT, so any time on the given day matches.
                    sql += " AND DATE(VM_DT) = @4";
                }
                object result = SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand(sql, companyCode, voucherType, year, period ?? 0, date ?? DateTime.MinValue));
                // A null or DBNull scalar becomes 0 before Convert.ToInt64 is reached.
                return result == null || result == DBNull.Value ? 0 : Convert.ToInt64(result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The next default voucher number of a company: the highest numeric DAC_VCHR_NO plus one.
        /// </summary>
        public long NextDefaultVoucherNo(string companyCode)
        {
            try
            {
                // The + 1 is done in SQL. A company with no default vouchers gets 1, and one whose
                // highest numeric number is 41 gets 42.
                object result = SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand(
                    "SELECT IFNULL(MAX(CAST(DAC_VCHR_NO AS UNSIGNED)), 0) + 1 FROM GL_DFLTACCVCHR WHERE DAC_CO_CODE = @0", companyCode));
                return Convert.ToInt64(result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The closed-date row of a locked date (no row when the date is open).
        /// </summary>
        public DataSet GetClosedDate(DateTime date)
        {
            try
            {
                // The date is matched alone, with no company filter, and only rows with CD_LOCK
                // '1' count. The result table is not renamed.
                return MasterTableDL.Select("SELECT * FROM GL_CLOSEDDT WHERE DATE(CD_DATE) = @0 AND CD_LOCK = '1'", date.Date);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the calendar row of one period of a year of the company.
        /// </summary>
        public DataSet GetPeriod(string companyCode, string year, int period)
        {
            try
            {
                return Named("GL_CALENDAR", "SELECT * FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 AND CL_PER = @2", companyCode, year, period);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Matches on company, type and number only, so lines with the same voucher number in other
        /// years or periods are included. Lines without a date are left out.
        /// </summary>
        public DataSet GetLineDates(string companyCode, string voucherType, string voucherNo)
        {
            try
            {
                return MasterTableDL.Select("SELECT VD_DT FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_VCHR_TYPE = @1 AND VD_VCHR_NO = @2 AND VD_DT IS NOT NULL",
                    companyCode, voucherType, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The next serial number of a table's serial column (1 for the first row).
        /// </summary>
        public decimal NextSerial(string table, string column)
        {
            try
            {
                // The table and column names are joined into the SQL text because identifiers
                // cannot be bound as parameters. An empty table gives 1, and a highest value of 41
                // gives 42.
                object result = SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand("SELECT IFNULL(MAX(" + column + "), 0) + 1 FROM " + table));
                return Convert.ToDecimal(result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The balance (debit less credit, base currency) of an account of the company.
        /// </summary>
        public decimal GetBalance(string companyCode, string accountCode)
        {
            try
            {
                // Sums every voucher line of the account across all years, periods and types,
                // taking null amounts as 0. An account without lines gives 0, and lines of 500
                // debit and 200 credit give 300.
                object result = SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand("SELECT IFNULL(SUM(IFNULL(VD_DR_AMT, 0) - IFNULL(VD_CR_AMT, 0)), 0) FROM GL_VCHRDETAIL " +
                    "WHERE VD_CO_CODE = @0 AND VD_ACC_CODE = @1", companyCode, accountCode));
                return Convert.ToDecimal(result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The vouchers of a type (every type for null) in a year and period that are not
        /// deleted: all (verified null), only the verified ("1") or only the unverified ("0"), and
        /// only the unposted ones when unpostedOnly; with a "serial" column for the grid.
        /// </summary>
        public DataSet GetVoucherHeaders(string companyCode, string year, int period, string voucherType, string verified, bool unpostedOnly, string description)
        {
            try
            {
                // Each optional filter is written as "@n IS NULL OR ...", so a null type or
                // verified value switches that test off. unpostedOnly is bound as 1 or 0, and @5 =
                // 0 switches the posted test off. Null flags count as '0', so a header without
                // VM_VERIFIED counts as unverified and one without VM_PST_TAG as unposted. The
                // serial column is always 0 from the query.
                return Named("GL_VCHRMASTER", "SELECT M.*, CAST(0 AS SIGNED) AS serial FROM GL_VCHRMASTER M WHERE M.VM_CO_CODE = @0 AND M.VM_YEAR = @1 AND M.VM_PER = @2 " +
                    "AND (@3 IS NULL OR M.VM_VCHR_TYPE = @3) AND (@4 IS NULL OR IFNULL(M.VM_VERIFIED, '0') = @4) AND (@5 = 0 OR IFNULL(M.VM_PST_TAG, '0') <> '1') " +
                    "AND IFNULL(M.VM_DELETED, '0') <> '1' AND IFNULL(M.VM_DESC, '') LIKE @6 ORDER BY M.VM_VCHR_TYPE, M.VM_NO",
                    companyCode, year, period, voucherType, verified, unpostedOnly ? 1 : 0, MasterTableDL.Like(description));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The lines of a voucher (of any type when voucherType is null) of a year and period.
        /// </summary>
        public DataSet GetVoucherLines(string companyCode, string voucherType, string voucherNo, string year, int period)
        {
            try
            {
                // A null type drops the type test. The same number under several types then
                // returns all their lines, sorted by type and then trans number.
                return Named("GL_VCHRDETAIL", SelectDetail + "WHERE D.VD_CO_CODE = @0 AND (@1 IS NULL OR D.VD_VCHR_TYPE = @1) AND D.VD_VCHR_NO = @2 AND D.VD_YEAR = @3 " +
                    "AND D.VD_VCHR_PER = @4 ORDER BY D.VD_VCHR_TYPE, D.VD_TRANS_NO", companyCode, voucherType, voucherNo, year, period);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The periods of a year of the company with their first and last days.
        /// </summary>
        public DataSet GetPeriods(string companyCode, string year)
        {
            try
            {
                // Periods come sorted by CL_PER.
                return Named("GL_CALENDAR", "SELECT CL_PER, CL_TITLE, CL_ST_DT, CL_END_DT FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 ORDER BY CL_PER", companyCode, year);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetCompanies()
        {
            try
            {
                return Named("GL_COINFO", "SELECT CI_CODE, CI_NAME FROM GL_COINFO ORDER BY CI_CODE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the header of a voucher of a year and period (fromType, voucherNo) as voucher
        /// toNo of toType in period toPeriod, dated date, with the posted and verified flags given.
        /// </summary>
        public int CopyMaster(string companyCode, string year, int period, string fromType, string voucherNo, string toType, string toNo, int toPeriod, DateTime? date,
            string posted, string verified, string userId)
        {
            try
            {
                // The placeholders are @4 toNo, @5 toType, @6 toPeriod, @7 date, @8 posted, @9
                // verified, @10 userId and @11 the source number, so the argument order differs
                // from the SQL order. The copy keeps the source year, and a null date keeps the
                // source VM_DT through IFNULL. The deleted, packet and transfer flags start at 0,
                // and both the created and modified columns get userId and NOW(). A source header
                // that does not exist selects no row, so nothing is inserted.
                return MasterTableDL.Execute("INSERT INTO GL_VCHRMASTER (VM_CO_CODE, VM_SITE_CODE, VM_YEAR, VM_PER, VM_VCHR_TYPE, VM_NO, VM_DT, VM_DESC, VM_ACCRU_TAG, " +
                    "VM_CREATEDBY, VM_CREATEDWHEN, VM_CREDIT_PER, VM_DELETED, VM_DESC_ARB, VM_DT_HIJ, VM_DUALCURR_TAG, VM_FIN_EFFECT, VM_MODIFIEDBY, VM_MODIFIEDWHEN, " +
                    "VM_PACKET_RECVD, VM_PACKET_SENT, VM_PAYEE, VM_PST_TAG, VM_TRANSFERTAG, VM_VERIFIED) " +
                    "SELECT VM_CO_CODE, VM_SITE_CODE, VM_YEAR, @6, @5, @4, IFNULL(@7, VM_DT), VM_DESC, VM_ACCRU_TAG, @10, NOW(), VM_CREDIT_PER, '0', VM_DESC_ARB, VM_DT_HIJ, " +
                    "VM_DUALCURR_TAG, VM_FIN_EFFECT, @10, NOW(), 0, 0, VM_PAYEE, @8, '0', @9 FROM GL_VCHRMASTER " +
                    "WHERE VM_CO_CODE = @0 AND VM_YEAR = @1 AND VM_PER = @2 AND VM_VCHR_TYPE = @3 AND VM_NO = @11",
                    companyCode, year, period, fromType, toNo, toType, toPeriod, date, posted, verified, userId, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the lines of a voucher as CopyMaster copies its header.
        /// </summary>
        public int CopyLines(string companyCode, string year, int period, string fromType, string voucherNo, string toType, string toNo, int toPeriod, DateTime? date,
            string posted, string verified, string userId)
        {
            try
            {
                // Binds the same values as CopyMaster. Each line keeps its VD_TRANS_NO, amounts,
                // currency and reporting amounts, so the copy has the source's line order and
                // totals. posted and verified go to VD_PST_TAG and VD_VERIFIED, and VD_RECON_TAG
                // starts at '0'. This method creates no header row; CopyMaster does that.
                return MasterTableDL.Execute("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_DT, " +
                    "VD_ACC_CODE, VD_COSTCNTR_CODE, VD_ANALYSIS1, VD_ANALYSIS2, VD_ANALYSIS3, VD_ANALYSIS4, VD_ANALYSIS5, VD_PARTY_CODE, VD_CUSTSUPP_CODE, VD_CUSTSUPP_TYPE, " +
                    "VD_DESC, VD_DESC_ARB, VD_REF, VD_CURR_CODE, VD_EXCH_RATE, VD_QUANTITY, VD_DR_AMT, VD_CR_AMT, VD_DR_REPCURR1, VD_CR_REPCURR1, VD_DR_REPCURR2, VD_CR_REPCURR2, " +
                    "VD_DR_REPCURR3, VD_CR_REPCURR3, VD_DR_REPCURR4, VD_CR_REPCURR4, VD_DR_REPCURR5, VD_CR_REPCURR5, VD_FCTRANS_TAG, VD_FIN_EFFECT, VD_PST_TAG, VD_VERIFIED, " +
                    "VD_RECON_TAG, VD_CREATEDBY, VD_CREATEDWHEN, VD_MODIFIEDBY, VD_MODIFIEDWHEN) " +
                    "SELECT VD_CO_CODE, VD_SITE_CODE, VD_YEAR, @6, @5, @4, VD_TRANS_NO, IFNULL(@7, VD_DT), VD_ACC_CODE, VD_COSTCNTR_CODE, VD_ANALYSIS1, VD_ANALYSIS2, " +
                    "VD_ANALYSIS3, VD_ANALYSIS4, VD_ANALYSIS5, VD_PARTY_CODE, VD_CUSTSUPP_CODE, VD_CUSTSUPP_TYPE, VD_DESC, VD_DESC_ARB, VD_REF, VD_CURR_CODE, VD_EXCH_RATE, " +
                    "VD_QUANTITY, VD_DR_AMT, VD_CR_AMT, VD_DR_REPCURR1, VD_CR_REPCURR1, VD_DR_REPCURR2, VD_CR_REPCURR2, VD_DR_REPCURR3, VD_CR_REPCURR3, VD_DR_REPCURR4, " +
                    "VD_CR_REPCURR4, VD_DR_REPCURR5, VD_CR_REPCURR5, VD_FCTRANS_TAG, VD_FIN_EFFECT, @8, @9, '0', @10, NOW(), @10, NOW() FROM GL_VCHRDETAIL " +
                    "WHERE VD_CO_CODE = @0 AND VD_YEAR = @1 AND VD_VCHR_PER = @2 AND VD_VCHR_TYPE = @3 AND VD_VCHR_NO = @11",
                    companyCode, year, period, fromType, toNo, toType, toPeriod, date, posted, verified, userId, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of the active voucher types of the company, filtered on code and title, as
        /// table GL_VCHRTYPE with the user's verification level and modify right (VTU_VERLVL, VTU_USRID, VTU_ALLOWMODIFY).
        /// </summary>
        public DataSet GetVoucherTypePage(string companyCode, int pageIndex, int pageSize, string code, string title, string userId, out int total)
        {
            try
            {
                // The user's rights come through a LEFT JOIN, so a type with no GL_VCHRTYPEUSER
                // row for userId is still listed, with null VTU columns. A null VT_ACTIVE counts
                // as active. userId is bound as @3 because it is the last value passed.
                DataSet ds = MasterTableDL.Page("T.*, U.VTU_VERLVL, U.VTU_USRID, U.VTU_ALLOWMODIFY", "FROM GL_VCHRTYPE T LEFT JOIN GL_VCHRTYPEUSER U ON U.VTU_CO_CODE = T.VT_CO_CODE AND U.VTU_CODE = T.VT_CODE AND U.VTU_USRID = @3 " +
                    "WHERE T.VT_CO_CODE = @0 AND IFNULL(T.VT_ACTIVE, '1') = '1' AND T.VT_CODE LIKE @1 AND IFNULL(T.VT_TITLE, '') LIKE @2",
                    "T.VT_CODE", pageIndex, pageSize, out total, companyCode, MasterTableDL.Like(code), MasterTableDL.Like(title), userId);
                // Renamed after paging so the page reads as table GL_VCHRTYPE.
                ds.Tables[0].TableName = "GL_VCHRTYPE";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The levels of the company's chart of accounts (CA_LVL).
        /// </summary>
        public DataSet GetAccountLevels(string companyCode)
        {
            try
            {
                // CA_LVL is cast to a number before DISTINCT and ORDER BY 1. Levels therefore sort
                // 1, 2, ..., 10 instead of as text, and values such as '01' and '1' collapse into
                // one level.
                return MasterTableDL.Select("SELECT DISTINCT CAST(CA_LVL AS SIGNED) AS CA_LVL FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 ORDER BY 1", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The lines of the vouchers of a type in a year (and period, unless 0) with their headers
        /// and account titles; where is a further " and (...)" condition over values @0..@n, and
        /// debitFirst puts the debit lines of each voucher before its credit lines.
        /// </summary>
        public DataSet GetVoucherLines(string companyCode, string year, int period, string voucherType, bool debitFirst, string where, object[] values)
        {
            try
            {
                // The caller's values keep positions @0..@n-1, so the where text needs no
                // renumbering, and this method's four values go after them. With two values, for
                // example, the where uses @0 and @1, and company is @2, year @3, period @4 and
                // type @5.
                int n = values.Length;
                object[] all = new object[n + 4];
                Array.Copy(values, all, n);
                all[n] = companyCode; all[n + 1] = year; all[n + 2] = period; all[n + 3] = voucherType;
                // A null or blank where adds nothing. A where that already begins with "and", in
                // any case, gets only a leading space; otherwise " AND " is put before it. Both
                // forms yield a single AND.
                string condition = string.IsNullOrWhiteSpace(where) ? "" : (where.TrimStart().StartsWith("and", StringComparison.OrdinalIgnoreCase) ? " " : " AND ") + where;
                // The inner JOIN to the headers leaves out lines that have no header, and a period
                // of 0 switches the period test off. With debitFirst, IFNULL(D.VD_DR_AMT, 0) = 0
                // is 0 for lines with a debit and 1 for the rest. Ascending order therefore puts
                // the debit lines of each voucher first, each group then sorted by trans number.
                return Named("GL_VCHRDETAIL", "SELECT M.VM_NO, M.VM_DT, M.VM_DESC, M.VM_VERIFIED, M.VM_PST_TAG, D.*, C.CA_ACC_CODE_MASK, C.CA_TITLE, T.VT_TITLE " +
                    "FROM GL_VCHRMASTER M JOIN GL_VCHRDETAIL D ON D.VD_CO_CODE = M.VM_CO_CODE AND D.VD_VCHR_TYPE = M.VM_VCHR_TYPE AND D.VD_YEAR = M.VM_YEAR " +
                    "AND D.VD_VCHR_PER = M.VM_PER AND D.VD_VCHR_NO = M.VM_NO " +
                    "LEFT JOIN GL_CHARTOFACC C ON C.CA_CO_CODE = D.VD_CO_CODE AND C.CA_ACC_CODE = D.VD_ACC_CODE " +
                    "LEFT JOIN GL_VCHRTYPE T ON T.VT_CO_CODE = M.VM_CO_CODE AND T.VT_CODE = M.VM_VCHR_TYPE " +
                    "WHERE M.VM_CO_CODE = @" + n + " AND M.VM_YEAR = @" + (n + 1) + " AND (@" + (n + 2) + " = 0 OR M.VM_PER = @" + (n + 2) + ") AND M.VM_VCHR_TYPE = @" + (n + 3) +
                    condition + " ORDER BY M.VM_NO, " + (debitFirst ? "IFNULL(D.VD_DR_AMT, 0) = 0, " : "") + "D.VD_TRANS_NO", all);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Rows

        /// <summary>
        /// Hands the table name and row object to MasterTableDL.Insert and returns its result
        /// unchanged.
        /// </summary>
        public int Insert(string table, object row)
        {
            try
            {
                return MasterTableDL.Insert(table, row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Names the five columns that identify a header, for MasterTableDL.Update to match the row
        /// on.
        /// </summary>
        public int UpdateMaster(object row)
        {
            try
            {
                return MasterTableDL.Update("GL_VCHRMASTER", row, "VM_CO_CODE", "VM_VCHR_TYPE", "VM_YEAR", "VM_PER", "VM_NO");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The line key is the header's five columns plus VD_TRANS_NO.
        /// </summary>
        public int UpdateDetail(object row)
        {
            try
            {
                return MasterTableDL.Update("GL_VCHRDETAIL", row, "VD_CO_CODE", "VD_VCHR_TYPE", "VD_YEAR", "VD_VCHR_PER", "VD_VCHR_NO", "VD_TRANS_NO");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes a single line. Period and trans number are decimal here, while the reads take an
        /// int period.
        /// </summary>
        public int DeleteDetail(string companyCode, string voucherType, string year, decimal period, string voucherNo, decimal transNo)
        {
            try
            {
                return MasterTableDL.Execute("DELETE FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_VCHR_TYPE = @1 AND VD_YEAR = @2 AND VD_VCHR_PER = @3 AND VD_VCHR_NO = @4 AND VD_TRANS_NO = @5",
                    companyCode, voucherType, year, period, voucherNo, transNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The document key is the five voucher columns plus VRD_SER_NO.
        /// </summary>
        public int UpdateDocument(object row)
        {
            try
            {
                return MasterTableDL.Update("GL_VCHRREFDOC", row, "VRD_CO_CODE", "VRD_VCHR_TYPE", "VRD_YEAR", "VRD_PER", "VRD_VCHRNO", "VRD_SER_NO");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes one document, chosen by its serial number.
        /// </summary>
        public int DeleteDocument(string companyCode, string voucherType, string year, decimal period, string voucherNo, decimal serialNo)
        {
            try
            {
                return MasterTableDL.Execute("DELETE FROM GL_VCHRREFDOC WHERE VRD_CO_CODE = @0 AND VRD_VCHR_TYPE = @1 AND VRD_YEAR = @2 AND VRD_PER = @3 AND VRD_VCHRNO = @4 AND VRD_SER_NO = @5",
                    companyCode, voucherType, year, period, voucherNo, serialNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the posted, verified or other status columns of a voucher header and its lines:
        /// the header columns are given as "column = @n" pieces after the key values @0..@4.
        /// </summary>
        public int SetStatus(string companyCode, string voucherType, string year, decimal period, string voucherNo, string masterSet, string detailSet, params object[] values)
        {
            try
            {
                // The key values always occupy @0..@4, and the caller's values follow from @5, so
                // masterSet and detailSet refer to them from @5 on. For example, masterSet
                // "VM_PST_TAG = @5" and detailSet "VD_PST_TAG = @5" with values {"1"} set both
                // flags to "1".
                object[] all = new object[5 + values.Length];
                all[0] = companyCode; all[1] = voucherType; all[2] = year; all[3] = period; all[4] = voucherNo;
                Array.Copy(values, 0, all, 5, values.Length);
                // masterSet goes into the SQL as given, and the same all array serves both
                // statements.
                int result = MasterTableDL.Execute("UPDATE GL_VCHRMASTER SET " + masterSet + " WHERE VM_CO_CODE = @0 AND VM_VCHR_TYPE = @1 AND VM_YEAR = @2 AND VM_PER = @3 AND VM_NO = @4", all);
                // A null detailSet leaves the lines untouched. Only the header update's result is
                // returned; the line update's result is dropped.
                if (detailSet != null)
                {
                    MasterTableDL.Execute("UPDATE GL_VCHRDETAIL SET " + detailSet + " WHERE VD_CO_CODE = @0 AND VD_VCHR_TYPE = @1 AND VD_YEAR = @2 AND VD_VCHR_PER = @3 AND VD_VCHR_NO = @4", all);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes a voucher (header, lines and documents) of the company's current year and period.
        /// </summary>
        public int DeleteVoucher(string companyCode, string voucherType, string year, decimal period, string voucherNo)
        {
            try
            {
                // Lines and documents are removed first and the header last, each matched on the
                // full five-part key, so other years and periods are untouched. Only the header
                // delete's result is returned.
                MasterTableDL.Execute("DELETE FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_VCHR_TYPE = @1 AND VD_YEAR = @2 AND VD_VCHR_PER = @3 AND VD_VCHR_NO = @4",
                    companyCode, voucherType, year, period, voucherNo);
                MasterTableDL.Execute("DELETE FROM GL_VCHRREFDOC WHERE VRD_CO_CODE = @0 AND VRD_VCHR_TYPE = @1 AND VRD_YEAR = @2 AND VRD_PER = @3 AND VRD_VCHRNO = @4",
                    companyCode, voucherType, year, period, voucherNo);
                return MasterTableDL.Execute("DELETE FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0 AND VM_VCHR_TYPE = @1 AND VM_YEAR = @2 AND VM_PER = @3 AND VM_NO = @4",
                    companyCode, voucherType, year, period, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}

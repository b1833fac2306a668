using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Statements of the GL reports. The conditions the pages build go through
    /// VoucherEnquiryDL.And over their values @0..@n; the statement's own values follow them.
    /// Each method rethrows what it catches.
    /// </summary>
    public static class MainReportsDL
    {
        #region Chart of accounts

        /// <summary>
        /// The accounts of a company meeting the condition, with the cost centre each names
        /// (CC_COSTCNTR_CODE, CC_DESC), in code order.
        /// </summary>
        public static DataSet GetChartOfAccounts(string companyCode, string condition, object[] values)
        {
            try
            {
                int n = values.Length;
                return MasterTableDL.Select("SELECT A.CA_ACC_CODE, A.CA_ACC_CODE_MASK, A.CA_TITLE, A.CA_TYPE, A.CA_LVL, A.CA_NATURE, A.CA_ACTIVE_TAG, A.CA_CREATE_DT, " +
                    "C.CC_COSTCNTR_CODE, C.CC_DESC FROM GL_CHARTOFACC A LEFT JOIN GL_COSTCNTR C ON C.CC_CO_CODE = A.CA_CO_CODE AND C.CC_COSTCNTR_CODE = A.CA_COSTCNTR " +
                    "WHERE A.CA_CO_CODE = @" + n + VoucherEnquiryDL.And(condition) + " ORDER BY A.CA_ACC_CODE", VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The accounts of a company of a type and status, and whose column (when given) holds one
        /// of the codes; "02", "00" or empty leaves a choice open.
        /// </summary>
        public static DataSet GetAccountList(string companyCode, string type, string status, string column, string[] codes)
        {
            try
            {
                List<object> values = new List<object> { companyCode };
                string sql = "SELECT CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACTIVE_TAG, CA_ACCOUNT_TYPE FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0";
                if (Chosen(type))
                {
                    sql += " AND CA_TYPE = @" + values.Count;
                    values.Add(type);
                }
                if (Chosen(status))
                {
                    sql += " AND CA_ACTIVE_TAG = @" + values.Count;
                    values.Add(status);
                }
                if (column != null && codes != null && codes.Length > 0 && Chosen(codes[0]))
                {
                    List<string> marks = new List<string>();
                    foreach (string code in codes)
                    {
                        marks.Add("@" + values.Count);
                        values.Add(code);
                    }
                    sql += " AND " + column + " IN (" + string.Join(", ", marks) + ")";
                }
                return MasterTableDL.Select(sql + " ORDER BY CA_ACC_CODE", values.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The cost centres of a company of a type and status ("02", "00" or empty: any).
        /// </summary>
        public static DataSet GetCostCentreList(string companyCode, string type, string status)
        {
            try
            {
                List<object> values = new List<object> { companyCode };
                string sql = "SELECT CC_COSTCNTR_CODE, CC_COSTCNTR_CODE_MASK, CC_DESC, CC_TYPE, CC_LVL, CC_ACTIVE_TAG FROM GL_COSTCNTR WHERE CC_CO_CODE = @0";
                if (Chosen(type))
                {
                    sql += " AND CC_TYPE = @" + values.Count;
                    values.Add(type);
                }
                if (Chosen(status))
                {
                    sql += " AND CC_ACTIVE_TAG = @" + values.Count;
                    values.Add(status);
                }
                return MasterTableDL.Select(sql + " ORDER BY CC_COSTCNTR_CODE", values.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The trial balance rows (CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_LVL, CA_TYPE,
        /// CA_NATURE, OPENING, DEBIT, CREDIT, CLOSING) of the accounts of a company with lines
        /// meeting either condition; a group account adds up the lines of the accounts its code
        /// begins. With secondary the rows are those of the secondary accounts related to the
        /// accounts (GL_COARELATIONS). closingIsOpening: the opening condition already takes in
        /// the period.
        /// </summary>
        public static DataSet GetTrialBalance(string companyCode, bool secondary, string movement, string opening, bool closingIsOpening, object[] values)
        {
            try
            {
                int n = values.Length;
                string m = string.IsNullOrWhiteSpace(movement) ? "1 = 1" : VoucherEnquiryDL.ToSql(movement);
                string o = string.IsNullOrWhiteSpace(opening) ? "1 = 0" : VoucherEnquiryDL.ToSql(opening);
                string from = secondary
                    ? "FROM GL_SECDETAIL S JOIN GL_COARELATIONS R ON R.CO_CODE = S.SD_CO_CODE AND R.SEC_CODE = S.SD_SECCOA_CODE AND R.SECDTL_CODE = S.SD_SECACC_CODE " +
                      "JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = R.CO_CODE AND A.CA_ACC_CODE = R.COA_CODE " +
                      "JOIN GL_VCHRDETAIL D ON D.VD_CO_CODE = A.CA_CO_CODE AND D.VD_ACC_CODE = A.CA_ACC_CODE WHERE S.SD_CO_CODE = @" + n
                    : "FROM GL_CHARTOFACC A JOIN GL_VCHRDETAIL D ON D.VD_CO_CODE = A.CA_CO_CODE AND D.VD_ACC_CODE LIKE CONCAT(A.CA_ACC_CODE, '%') WHERE A.CA_CO_CODE = @" + n;
                string key = secondary ? "S.SD_SECACC_CODE AS CA_ACC_CODE, S.SD_SECACC_CODE AS CA_ACC_CODE_MASK, MAX(S.SD_TITLE) AS CA_TITLE, MAX(S.SD_LVL) AS CA_LVL, MAX(S.SD_TYPE) AS CA_TYPE, '' AS CA_NATURE"
                    : "A.CA_ACC_CODE, MAX(A.CA_ACC_CODE_MASK) AS CA_ACC_CODE_MASK, MAX(A.CA_TITLE) AS CA_TITLE, MAX(A.CA_LVL) AS CA_LVL, MAX(A.CA_TYPE) AS CA_TYPE, MAX(A.CA_NATURE) AS CA_NATURE";
                string group = secondary ? "S.SD_SECACC_CODE" : "A.CA_ACC_CODE";
                DataSet ds = MasterTableDL.Select("SELECT " + key + ", " +
                    "SUM(CASE WHEN " + o + " THEN IFNULL(D.VD_DR_AMT, 0) - IFNULL(D.VD_CR_AMT, 0) ELSE 0 END) AS OPENING, " +
                    "SUM(CASE WHEN " + m + " THEN IFNULL(D.VD_DR_AMT, 0) ELSE 0 END) AS DEBIT, " +
                    "SUM(CASE WHEN " + m + " THEN IFNULL(D.VD_CR_AMT, 0) ELSE 0 END) AS CREDIT, CAST(0 AS DECIMAL(18,4)) AS CLOSING " +
                    from + " AND ((" + m + ") OR (" + o + ")) GROUP BY " + group + " ORDER BY " + group,
                    VoucherEnquiryDL.With(values, companyCode));
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    decimal openingBalance = Convert.ToDecimal(row["OPENING"]);
                    row["CLOSING"] = closingIsOpening ? openingBalance : openingBalance + Convert.ToDecimal(row["DEBIT"]) - Convert.ToDecimal(row["CREDIT"]);
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of the cost centres of a company of a status ("02", "00" or empty: any) whose
        /// code and description contain the filters; total is the number of all of them.
        /// </summary>
        public static DataSet GetCostCentrePage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterDescription, string status, out int total)
        {
            try
            {
                List<object> values = new List<object> { companyCode, filterCode ?? "", filterDescription ?? "" };
                string fromWhere = "FROM GL_COSTCNTR WHERE CC_CO_CODE = @0 AND CC_COSTCNTR_CODE LIKE CONCAT('%', @1, '%') AND IFNULL(CC_DESC, '') LIKE CONCAT('%', @2, '%')";
                if (Chosen(status))
                {
                    fromWhere += " AND CC_ACTIVE_TAG = @3";
                    values.Add(status);
                }
                return MasterTableDL.Page("CC_COSTCNTR_CODE, CC_COSTCNTR_CODE_MASK, CC_DESC, CC_TYPE, CC_LVL, CC_ACTIVE_TAG", fromWhere, "CC_COSTCNTR_CODE", pageIndex, pageSize, out total, values.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The ledger rows (CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, VD_DT, VD_VCHR_TYPE,
        /// VD_VCHR_NO, VD_DESC, VD_COSTCNTR_CODE, VD_DR_AMT, VD_CR_AMT, BALANCE) of the accounts
        /// of a company: when an opening condition is given, first each account's balance
        /// brought forward from its lines meeting it, then its lines meeting the condition in
        /// date order, with the running balance. With secondary the accounts are the secondary
        /// accounts related to the accounts of the lines (GL_COARELATIONS).
        /// </summary>
        public static DataSet GetLedger(string companyCode, bool secondary, string movement, string opening, object[] values)
        {
            try
            {
                int n = values.Length;
                string key = secondary ? "S.SD_SECACC_CODE" : "A.CA_ACC_CODE";
                string columns = secondary ? "S.SD_SECACC_CODE AS CA_ACC_CODE, S.SD_SECACC_CODE AS CA_ACC_CODE_MASK, S.SD_TITLE AS CA_TITLE"
                    : "A.CA_ACC_CODE, A.CA_ACC_CODE_MASK, A.CA_TITLE";
                string from = secondary
                    ? "FROM GL_VCHRDETAIL D JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                      "JOIN GL_COARELATIONS R ON R.CO_CODE = A.CA_CO_CODE AND R.COA_CODE = A.CA_ACC_CODE " +
                      "JOIN GL_SECDETAIL S ON S.SD_CO_CODE = R.CO_CODE AND S.SD_SECCOA_CODE = R.SEC_CODE AND S.SD_SECACC_CODE = R.SECDTL_CODE WHERE D.VD_CO_CODE = @" + n
                    : "FROM GL_VCHRDETAIL D JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE WHERE D.VD_CO_CODE = @" + n;
                object[] all = VoucherEnquiryDL.With(values, companyCode);
                DataTable lines = MasterTableDL.Select("SELECT " + columns + ", D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_DESC, D.VD_COSTCNTR_CODE, " +
                    "IFNULL(D.VD_DR_AMT, 0) AS VD_DR_AMT, IFNULL(D.VD_CR_AMT, 0) AS VD_CR_AMT, CAST(0 AS DECIMAL(18,4)) AS BALANCE " + from +
                    VoucherEnquiryDL.And(movement) + " ORDER BY " + key + ", D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_TRANS_NO", all).Tables[0];
                DataTable ledger = lines.Clone();
                ledger.TableName = "VIEW_RPT_LEDGER";
                ledger.Columns["VD_DESC"].MaxLength = -1;
                Dictionary<string, decimal> balances = new Dictionary<string, decimal>();
                if (opening != null)
                {
                    foreach (DataRow row in MasterTableDL.Select("SELECT " + columns + ", SUM(IFNULL(D.VD_DR_AMT, 0)) - SUM(IFNULL(D.VD_CR_AMT, 0)) AS OPENING " + from +
                        VoucherEnquiryDL.And(opening) + " GROUP BY " + (secondary ? "S.SD_SECACC_CODE, S.SD_TITLE" : "A.CA_ACC_CODE, A.CA_ACC_CODE_MASK, A.CA_TITLE"), all).Tables[0].Rows)
                    {
                        balances[row["CA_ACC_CODE"].ToString()] = Convert.ToDecimal(row["OPENING"]);
                    }
                }
                List<string> accounts = new List<string>(balances.Keys);
                foreach (DataRow row in lines.Rows)
                {
                    if (!accounts.Contains(row["CA_ACC_CODE"].ToString())) accounts.Add(row["CA_ACC_CODE"].ToString());
                }
                accounts.Sort(StringComparer.Ordinal);
                foreach (string account in accounts)
                {
                    decimal balance = 0;
                    if (balances.ContainsKey(account))
                    {
                        balance = balances[account];
                        DataRow first = ledger.NewRow();
                        first["CA_ACC_CODE"] = account;
                        DataRow[] same = lines.Select("CA_ACC_CODE = '" + account.Replace("'", "''") + "'");
                        if (same.Length > 0)
                        {
                            first["CA_ACC_CODE_MASK"] = same[0]["CA_ACC_CODE_MASK"];
                            first["CA_TITLE"] = same[0]["CA_TITLE"];
                        }
                        first["VD_DESC"] = "Opening Balance";
                        first["VD_DR_AMT"] = balance > 0 ? balance : 0;
                        first["VD_CR_AMT"] = balance < 0 ? -balance : 0;
                        first["BALANCE"] = balance;
                        ledger.Rows.Add(first);
                    }
                    foreach (DataRow row in lines.Select("CA_ACC_CODE = '" + account.Replace("'", "''") + "'"))
                    {
                        balance += Convert.ToDecimal(row["VD_DR_AMT"]) - Convert.ToDecimal(row["VD_CR_AMT"]);
                        row["BALANCE"] = balance;
                        ledger.ImportRow(row);
                    }
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(ledger);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The cash/bank accounts (CA_ACCOUNT_TYPE 3) of a company (CA_ACC_CODE, CA_TITLE), in
        /// code order or, with last, in reverse code order.
        /// </summary>
        public static DataSet GetBankAccounts(string companyCode, bool last)
        {
            try
            {
                return MasterTableDL.Select("SELECT CA_ACC_CODE, CA_TITLE FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACCOUNT_TYPE = @1 ORDER BY CA_ACC_CODE" +
                    (last ? " DESC" : ""), companyCode, "3");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The cash position rows (VD_ACC_CODE, CA_TITLE, VD_COSTCNTR_CODE, CC_DESC, OPENING,
        /// RECEIPTS, PAYMENTS, CLOSING) of each account and cost centre of a company with lines
        /// meeting either condition; each condition has its own values @0..@n.
        /// </summary>
        public static DataSet GetCashPosition(string companyCode, string movement, object[] values, string opening, object[] openingValues)
        {
            try
            {
                string select = "SELECT D.VD_ACC_CODE, MAX(A.CA_TITLE) AS CA_TITLE, IFNULL(D.VD_COSTCNTR_CODE, '') AS VD_COSTCNTR_CODE, MAX(C.CC_DESC) AS CC_DESC, " +
                    "SUM(IFNULL(D.VD_DR_AMT, 0)) AS DR, SUM(IFNULL(D.VD_CR_AMT, 0)) AS CR FROM GL_VCHRDETAIL D " +
                    "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                    "LEFT JOIN GL_COSTCNTR C ON C.CC_CO_CODE = D.VD_CO_CODE AND C.CC_COSTCNTR_CODE = D.VD_COSTCNTR_CODE WHERE D.VD_CO_CODE = @";
                string group = " GROUP BY D.VD_ACC_CODE, IFNULL(D.VD_COSTCNTR_CODE, '')";
                DataTable moved = MasterTableDL.Select(select + values.Length + VoucherEnquiryDL.And(movement) + group, VoucherEnquiryDL.With(values, companyCode)).Tables[0];
                DataTable before = MasterTableDL.Select(select + openingValues.Length + VoucherEnquiryDL.And(opening) + group, VoucherEnquiryDL.With(openingValues, companyCode)).Tables[0];
                DataTable position = new DataTable("CashPosition");
                position.Columns.Add("VD_ACC_CODE", typeof(string));
                position.Columns.Add("CA_TITLE", typeof(string));
                position.Columns.Add("VD_COSTCNTR_CODE", typeof(string));
                position.Columns.Add("CC_DESC", typeof(string));
                position.Columns.Add("OPENING", typeof(decimal));
                position.Columns.Add("RECEIPTS", typeof(decimal));
                position.Columns.Add("PAYMENTS", typeof(decimal));
                position.Columns.Add("CLOSING", typeof(decimal));
                position.PrimaryKey = new DataColumn[] { position.Columns["VD_ACC_CODE"], position.Columns["VD_COSTCNTR_CODE"] };
                foreach (DataRow row in before.Rows)
                {
                    Row(position, row)["OPENING"] = Convert.ToDecimal(row["DR"]) - Convert.ToDecimal(row["CR"]);
                }
                foreach (DataRow row in moved.Rows)
                {
                    DataRow target = Row(position, row);
                    target["RECEIPTS"] = Convert.ToDecimal(row["DR"]);
                    target["PAYMENTS"] = Convert.ToDecimal(row["CR"]);
                }
                foreach (DataRow row in position.Rows)
                {
                    row["CLOSING"] = (decimal)row["OPENING"] + (decimal)row["RECEIPTS"] - (decimal)row["PAYMENTS"];
                }
                DataView sorted = new DataView(position, "", "VD_ACC_CODE, VD_COSTCNTR_CODE", DataViewRowState.CurrentRows);
                DataSet ds = new DataSet();
                ds.Tables.Add(sorted.ToTable("CashPosition"));
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The cash book rows (VD_ACC_CODE, CA_TITLE, VD_DT, VD_VCHR_TYPE, VD_VCHR_NO, VD_DESC,
        /// VD_PARTY_CODE, DR, CR, BALANCE) of a company: for each account, the balance brought
        /// forward from the lines of the opening condition, then each line of the condition with
        /// the running balance. With onlyActive, accounts without lines in the condition are left
        /// out; each condition has its own values @0..@n.
        /// </summary>
        public static DataSet GetCashBook(string companyCode, string movement, object[] values, string opening, object[] openingValues, bool onlyActive)
        {
            try
            {
                DataTable lines = MasterTableDL.Select("SELECT D.VD_ACC_CODE, A.CA_TITLE, D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_DESC, D.VD_PARTY_CODE, " +
                    "IFNULL(D.VD_DR_AMT, 0) AS DR, IFNULL(D.VD_CR_AMT, 0) AS CR FROM GL_VCHRDETAIL D " +
                    "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE WHERE D.VD_CO_CODE = @" +
                    values.Length + VoucherEnquiryDL.And(movement) + " ORDER BY D.VD_ACC_CODE, D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO",
                    VoucherEnquiryDL.With(values, companyCode)).Tables[0];
                DataTable before = MasterTableDL.Select("SELECT D.VD_ACC_CODE, MAX(A.CA_TITLE) AS CA_TITLE, SUM(IFNULL(D.VD_DR_AMT, 0)) - SUM(IFNULL(D.VD_CR_AMT, 0)) AS OPENING " +
                    "FROM GL_VCHRDETAIL D LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE WHERE D.VD_CO_CODE = @" +
                    openingValues.Length + VoucherEnquiryDL.And(opening) + " GROUP BY D.VD_ACC_CODE", VoucherEnquiryDL.With(openingValues, companyCode)).Tables[0];
                DataTable book = new DataTable("CashBook");
                foreach (string name in new string[] { "VD_ACC_CODE", "CA_TITLE", "VD_DT", "VD_VCHR_TYPE", "VD_VCHR_NO", "VD_DESC", "VD_PARTY_CODE" })
                {
                    book.Columns.Add(name, typeof(string));
                }
                book.Columns.Add("DR", typeof(decimal));
                book.Columns.Add("CR", typeof(decimal));
                book.Columns.Add("BALANCE", typeof(decimal));
                SortedDictionary<string, string> accounts = new SortedDictionary<string, string>();
                foreach (DataRow row in lines.Rows)
                {
                    accounts[row["VD_ACC_CODE"].ToString()] = row["CA_TITLE"].ToString();
                }
                if (!onlyActive)
                {
                    foreach (DataRow row in before.Rows)
                    {
                        accounts[row["VD_ACC_CODE"].ToString()] = row["CA_TITLE"].ToString();
                    }
                }
                foreach (KeyValuePair<string, string> account in accounts)
                {
                    DataRow[] brought = before.Select("VD_ACC_CODE = '" + account.Key.Replace("'", "''") + "'");
                    decimal balance = brought.Length > 0 ? Convert.ToDecimal(brought[0]["OPENING"]) : 0m;
                    book.Rows.Add(account.Key, account.Value, "", "", "", "Opening Balance", "", 0m, 0m, balance);
                    foreach (DataRow row in lines.Select("VD_ACC_CODE = '" + account.Key.Replace("'", "''") + "'", ""))
                    {
                        balance += Convert.ToDecimal(row["DR"]) - Convert.ToDecimal(row["CR"]);
                        book.Rows.Add(account.Key, account.Value, Convert.ToDateTime(row["VD_DT"]).ToString("yyyy-MM-dd"), row["VD_VCHR_TYPE"], row["VD_VCHR_NO"],
                            row["VD_DESC"], row["VD_PARTY_CODE"], row["DR"], row["CR"], balance);
                    }
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(book);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The cheque rows (CHQ_GL_BANK_CODE, CHQ_VCHR_TYPE, CHQ_VCHR_NO, CHQ_BANKCHQUENO, CHQ_DT,
        /// CHQ_PAID_TO, CA_TITLE, CHQ_PAYEE, CHQ_TOTAL_COST, CD_WHT_AMOUNT, CHQ_STATUS) of a company
        /// meeting the condition, with values @0..@n.
        /// </summary>
        public static DataSet GetCheques(string companyCode, string condition, object[] values)
        {
            try
            {
                return MasterTableDL.Select("SELECT C.CHQ_GL_BANK_CODE, C.CHQ_VCHR_TYPE, C.CHQ_VCHR_NO, C.CHQ_BANKCHQUENO, C.CHQ_DT, C.CHQ_PAID_TO, A.CA_TITLE, " +
                    "C.CHQ_PAYEE, C.CHQ_TOTAL_COST, IFNULL(D.CD_WHT_AMOUNT, 0) AS CD_WHT_AMOUNT, C.CHQ_STATUS FROM GL_CHEQUES C " +
                    "LEFT JOIN GL_CHEQUEDETAIL D ON D.CD_CO_CODE = C.CHQ_CO_CODE AND D.CD_YEAR = C.CHQ_YEAR AND D.CD_GL_BANK_CODE = C.CHQ_GL_BANK_CODE " +
                    "AND D.CD_CHQ_VCHR_TYPE = C.CHQ_VCHR_TYPE AND D.CD_CHQ_NO = C.CHQ_NO " +
                    "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = C.CHQ_CO_CODE AND A.CA_ACC_CODE = C.CHQ_PAID_TO " +
                    "LEFT JOIN GL_VCHRTYPE T ON T.VT_CO_CODE = C.CHQ_CO_CODE AND T.VT_CODE = C.CHQ_VCHR_TYPE " +
                    "LEFT JOIN GL_VCHRMASTER M ON M.VM_CO_CODE = C.CHQ_CO_CODE AND M.VM_VCHR_TYPE = C.CHQ_VCHR_TYPE AND M.VM_NO = C.CHQ_VCHR_NO " +
                    "WHERE C.CHQ_CO_CODE = @" + values.Length + VoucherEnquiryDL.And(ChequeCondition(condition, values)) + " ORDER BY C.CHQ_GL_BANK_CODE, C.CHQ_DT, C.CHQ_BANKCHQUENO",
                    VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The cheque list's condition as SQL: "Convert.ToInt32(X)" as a cast and "X =@n" with a
        /// null value as "X IS NULL".
        /// </summary>
        private static string ChequeCondition(string condition, object[] values)
        {
            string sql = Regex.Replace(condition ?? "", @"Convert\.ToInt32\((\w+)\)", "CAST($1 AS SIGNED)");
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] == null)
                {
                    sql = Regex.Replace(sql, @"(\w+)\s*=\s*@" + i + @"\b", "$1 IS NULL");
                }
            }
            return sql;
        }

        private static DataRow Row(DataTable position, DataRow source)
        {
            DataRow row = position.Rows.Find(new object[] { source["VD_ACC_CODE"], source["VD_COSTCNTR_CODE"] });
            if (row == null)
            {
                row = position.NewRow();
                row["VD_ACC_CODE"] = source["VD_ACC_CODE"];
                row["CA_TITLE"] = source["CA_TITLE"];
                row["VD_COSTCNTR_CODE"] = source["VD_COSTCNTR_CODE"];
                row["CC_DESC"] = source["CC_DESC"];
                row["OPENING"] = 0m;
                row["RECEIPTS"] = 0m;
                row["PAYMENTS"] = 0m;
                position.Rows.Add(row);
            }
            return row;
        }

        /// <summary>
        /// The periods of a year of a company (CL_YEAR, CL_PER, CL_TITLE, CL_ST_DT, CL_END_DT,
        /// CL_CLOSED) with their status: Open, Temporarily Closed or Permanently Closed.
        /// </summary>
        public static DataSet GetPeriodStatus(string companyCode, string year)
        {
            try
            {
                return MasterTableDL.Select("SELECT CL_YEAR, CL_PER, CL_TITLE, CL_ST_DT, CL_END_DT, CL_CLOSED, CASE IFNULL(CL_CLOSED, '0') WHEN '1' THEN @2 WHEN '2' THEN @3 ELSE @4 END AS STATUS " +
                    "FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 ORDER BY CL_PER", companyCode, year, "Temporarily Closed", "Permanently Closed", "Open");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static bool Chosen(string value)
        {
            return !string.IsNullOrEmpty(value) && value != "02" && value != "00";
        }

        #endregion

        #region Cost centres and analysis codes

        /// <summary>
        /// The cost-centre-wise rows (VD_COSTCNTR_CODE, CC_DESC, CC_LVL, CA_ACC_CODE, CA_TITLE,
        /// CA_LVL, CA_NATURE, DEBIT, CREDIT, AMOUNT, BUDGET, LAST_YEAR) of a company: the debits,
        /// credits and balance of the lines of each cost centre and account meeting the
        /// condition; with a budget condition the budget (GL_BUDGET) of each, with a last-year
        /// condition the balance of its lines meeting that one. Each condition has its own values
        /// @0..@n.
        /// </summary>
        public static DataSet GetCostCentreWise(string companyCode, string condition, object[] values, string budgetCondition, object[] budgetValues, string lastYearCondition, object[] lastYearValues)
        {
            try
            {
                string from = " FROM GL_VCHRDETAIL D JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                    "JOIN GL_COSTCNTR C ON C.CC_CO_CODE = D.VD_CO_CODE AND C.CC_COSTCNTR_CODE = D.VD_COSTCNTR_CODE WHERE D.VD_CO_CODE = @";
                string group = " GROUP BY D.VD_COSTCNTR_CODE, D.VD_ACC_CODE ORDER BY D.VD_COSTCNTR_CODE, D.VD_ACC_CODE";
                DataTable rows = MasterTableDL.Select("SELECT D.VD_COSTCNTR_CODE, MAX(C.CC_DESC) AS CC_DESC, MAX(C.CC_LVL) AS CC_LVL, D.VD_ACC_CODE AS CA_ACC_CODE, " +
                    "MAX(A.CA_TITLE) AS CA_TITLE, MAX(A.CA_LVL) AS CA_LVL, MAX(A.CA_NATURE) AS CA_NATURE, SUM(IFNULL(D.VD_DR_AMT, 0)) AS DEBIT, SUM(IFNULL(D.VD_CR_AMT, 0)) AS CREDIT, " +
                    "SUM(IFNULL(D.VD_DR_AMT, 0)) - SUM(IFNULL(D.VD_CR_AMT, 0)) AS AMOUNT, CAST(0 AS DECIMAL(18,4)) AS BUDGET, CAST(0 AS DECIMAL(18,4)) AS LAST_YEAR" +
                    from + values.Length + VoucherEnquiryDL.And(NullsAsSql(condition, values)) + group, VoucherEnquiryDL.With(values, companyCode)).Tables[0];
                rows.TableName = "CostCentreWise";
                if (!string.IsNullOrWhiteSpace(budgetCondition))
                {
                    foreach (DataRow budget in MasterTableDL.Select("SELECT BGT_COSTCNTR_CODE, BGT_ACC_CODE, SUM(IFNULL(BGT_ACTUAL_AMT, 0)) AS BUDGET FROM GL_BUDGET WHERE " +
                        VoucherEnquiryDL.ToSql(budgetCondition) + " GROUP BY BGT_COSTCNTR_CODE, BGT_ACC_CODE", budgetValues).Tables[0].Rows)
                    {
                        foreach (DataRow row in rows.Select("VD_COSTCNTR_CODE = '" + budget["BGT_COSTCNTR_CODE"].ToString().Replace("'", "''") + "' AND CA_ACC_CODE = '" + budget["BGT_ACC_CODE"].ToString().Replace("'", "''") + "'"))
                        {
                            row["BUDGET"] = budget["BUDGET"];
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(lastYearCondition))
                {
                    foreach (DataRow last in MasterTableDL.Select("SELECT D.VD_COSTCNTR_CODE, D.VD_ACC_CODE, SUM(IFNULL(D.VD_DR_AMT, 0)) - SUM(IFNULL(D.VD_CR_AMT, 0)) AS LAST_YEAR" +
                        from + lastYearValues.Length + VoucherEnquiryDL.And(lastYearCondition) + group, VoucherEnquiryDL.With(lastYearValues, companyCode)).Tables[0].Rows)
                    {
                        foreach (DataRow row in rows.Select("VD_COSTCNTR_CODE = '" + last["VD_COSTCNTR_CODE"].ToString().Replace("'", "''") + "' AND CA_ACC_CODE = '" + last["VD_ACC_CODE"].ToString().Replace("'", "''") + "'"))
                        {
                            row["LAST_YEAR"] = last["LAST_YEAR"];
                        }
                    }
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(rows.Copy());
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The debits, credits and balance (DEBIT, CREDIT, AMOUNT) of the lines of a company
        /// meeting the condition for each cost centre and account (VD_COSTCNTR_CODE, CC_DESC,
        /// VD_ACC_CODE, CA_TITLE) and, with byPeriod, for each period of theirs as well
        /// (VD_VCHR_PER, CL_TITLE).
        /// </summary>
        public static DataSet GetCostCentreHistory(string companyCode, string condition, object[] values, bool byPeriod)
        {
            try
            {
                string period = byPeriod ? ", D.VD_VCHR_PER" : "";
                return MasterTableDL.Select("SELECT D.VD_COSTCNTR_CODE, MAX(C.CC_DESC) AS CC_DESC, D.VD_ACC_CODE, MAX(A.CA_TITLE) AS CA_TITLE" + period +
                    (byPeriod ? ", MAX(L.CL_TITLE) AS CL_TITLE" : "") + ", SUM(IFNULL(D.VD_DR_AMT, 0)) AS DEBIT, SUM(IFNULL(D.VD_CR_AMT, 0)) AS CREDIT, " +
                    "SUM(IFNULL(D.VD_DR_AMT, 0)) - SUM(IFNULL(D.VD_CR_AMT, 0)) AS AMOUNT FROM GL_VCHRDETAIL D " +
                    "JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                    "JOIN GL_COSTCNTR C ON C.CC_CO_CODE = D.VD_CO_CODE AND C.CC_COSTCNTR_CODE = D.VD_COSTCNTR_CODE " +
                    "LEFT JOIN GL_CALENDAR L ON L.CL_CO_CODE = D.VD_CO_CODE AND L.CL_YEAR = D.VD_YEAR AND L.CL_PER = D.VD_VCHR_PER WHERE D.VD_CO_CODE = @" + values.Length +
                    VoucherEnquiryDL.And(NullsAsSql(condition, values)) + " GROUP BY D.VD_COSTCNTR_CODE, D.VD_ACC_CODE" + period +
                    " ORDER BY D.VD_COSTCNTR_CODE, D.VD_ACC_CODE" + period, VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The age analysis rows of the lines of a company meeting the condition over the lines
        /// with their account (compute1 the debit, compute2 the credit as a negative amount):
        /// CA_ACC_CODE, VD_ACC_CODE, CA_TITLE, VD_COSTCNTR_CODE, VD_VCHR_TYPE, VD_VCHR_NO, VD_DT,
        /// VD_DESC, VD_VCHR_PER, AMOUNT and DAYS, the days from the line's date to asOn (none
        /// without it). With byPeriod the amounts add up by account, cost centre and period
        /// (VD_VCHR_PER) and the lines of the earlier condition under period 0.
        /// </summary>
        public static DataSet GetAgeAnalysis(string companyCode, string condition, object[] values, DateTime? asOn, bool byPeriod, string earlierCondition, object[] earlierValues)
        {
            try
            {
                string source = "FROM (SELECT D.VD_CO_CODE, D.VD_ACC_CODE, D.VD_COSTCNTR_CODE, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_DT, D.VD_DESC, D.VD_YEAR, D.VD_VCHR_PER, " +
                    "D.VD_CURR_CODE, D.VD_PST_TAG, D.VD_VERIFIED, D.VD_DR_AMT, D.VD_CR_AMT, D.VD_ANALYSIS1, D.VD_ANALYSIS2, D.VD_ANALYSIS3, D.VD_ANALYSIS4, D.VD_ANALYSIS5, " +
                    "A.CA_ACC_CODE, A.CA_TITLE, A.CA_OPENITEM, A.CA_ACCOUNT_TYPE, IFNULL(D.VD_DR_AMT, 0) AS compute1, -IFNULL(D.VD_CR_AMT, 0) AS compute2 FROM GL_VCHRDETAIL D " +
                    "JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                    "JOIN GL_COSTCNTR C ON C.CC_CO_CODE = D.VD_CO_CODE AND C.CC_COSTCNTR_CODE = D.VD_COSTCNTR_CODE) X WHERE X.VD_CO_CODE = @";
                DataSet ds;
                if (!byPeriod)
                {
                    List<object> all = new List<object>(VoucherEnquiryDL.With(values, companyCode));
                    all.Add(asOn.HasValue ? (object)asOn.Value.Date : null);
                    ds = MasterTableDL.Select("SELECT CA_ACC_CODE, VD_ACC_CODE, CA_TITLE, VD_COSTCNTR_CODE, VD_VCHR_TYPE, VD_VCHR_NO, VD_DT, VD_DESC, VD_VCHR_PER, " +
                        "compute1 + compute2 AS AMOUNT, DATEDIFF(@" + (values.Length + 1) + ", VD_DT) AS DAYS " + source + values.Length + VoucherEnquiryDL.And(NullsAsSql(condition, values)) +
                        " ORDER BY CA_ACC_CODE, VD_DT, VD_VCHR_TYPE, VD_VCHR_NO", all.ToArray());
                }
                else
                {
                    string group = " GROUP BY CA_ACC_CODE, VD_COSTCNTR_CODE";
                    string select = "SELECT CA_ACC_CODE, MAX(VD_ACC_CODE) AS VD_ACC_CODE, MAX(CA_TITLE) AS CA_TITLE, VD_COSTCNTR_CODE, ";
                    ds = MasterTableDL.Select(select + "VD_VCHR_PER, SUM(compute1 + compute2) AS AMOUNT " + source + values.Length +
                        VoucherEnquiryDL.And(NullsAsSql(condition, values)) + group + ", VD_VCHR_PER ORDER BY CA_ACC_CODE, VD_COSTCNTR_CODE, VD_VCHR_PER", VoucherEnquiryDL.With(values, companyCode));
                    DataTable earlier = MasterTableDL.Select(select + "0 AS VD_VCHR_PER, SUM(compute1 + compute2) AS AMOUNT " + source + earlierValues.Length +
                        VoucherEnquiryDL.And(NullsAsSql(earlierCondition, earlierValues)) + group, VoucherEnquiryDL.With(earlierValues, companyCode)).Tables[0];
                    foreach (DataRow row in earlier.Rows)
                    {
                        ds.Tables[0].ImportRow(row);
                    }
                    DataView sorted = new DataView(ds.Tables[0], "", "CA_ACC_CODE, VD_COSTCNTR_CODE, VD_VCHR_PER", DataViewRowState.CurrentRows);
                    ds = new DataSet();
                    ds.Tables.Add(sorted.ToTable());
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The ledger of the codes of an analysis (1 to 5) of a company: for each code and account
        /// (ANALYSIS_CODE, ANALYSIS_DESC, CA_ACC_CODE, CA_TITLE), when an opening condition is
        /// given first the balance brought forward from its lines meeting it, then its lines
        /// meeting the condition in date order (VD_DT, VD_VCHR_TYPE, VD_VCHR_NO, VD_DESC,
        /// VD_COSTCNTR_CODE, VD_PARTY_CODE, VD_DR_AMT, VD_CR_AMT) with the running balance
        /// (BALANCE). Lines without a code of the analysis are left out; both conditions take the
        /// values @0..@n.
        /// </summary>
        public static DataSet GetAnalysisLedger(string companyCode, int analysis, string movement, string opening, object[] values)
        {
            try
            {
                string n = analysis.ToString();
                string from = " FROM GL_VCHRDETAIL D JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                    "LEFT JOIN GL_ANALYSIS" + n + " N ON N.AN" + n + "_CO_CODE = D.VD_CO_CODE AND N.AN" + n + "_CODE = D.VD_ANALYSIS" + n +
                    " WHERE D.VD_CO_CODE = @" + values.Length + " AND IFNULL(D.VD_ANALYSIS" + n + ", '') <> ''";
                string key = "D.VD_ANALYSIS" + n + " AS ANALYSIS_CODE, N.AN" + n + "_DESC AS ANALYSIS_DESC, A.CA_ACC_CODE, A.CA_TITLE";
                object[] all = VoucherEnquiryDL.With(values, companyCode);
                DataTable lines = MasterTableDL.Select("SELECT " + key + ", D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_DESC, D.VD_COSTCNTR_CODE, D.VD_PARTY_CODE, " +
                    "IFNULL(D.VD_DR_AMT, 0) AS VD_DR_AMT, IFNULL(D.VD_CR_AMT, 0) AS VD_CR_AMT, CAST(0 AS DECIMAL(18,4)) AS BALANCE" + from +
                    VoucherEnquiryDL.And(NullsAsSql(movement, values)) + " ORDER BY D.VD_ANALYSIS" + n + ", A.CA_ACC_CODE, D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_TRANS_NO", all).Tables[0];
                DataTable ledger = lines.Clone();
                ledger.Columns["VD_DESC"].MaxLength = -1;
                SortedDictionary<string, DataRow> keys = new SortedDictionary<string, DataRow>(StringComparer.Ordinal);
                Dictionary<string, decimal> balances = new Dictionary<string, decimal>();
                if (opening != null)
                {
                    foreach (DataRow row in MasterTableDL.Select("SELECT " + key + ", SUM(IFNULL(D.VD_DR_AMT, 0)) - SUM(IFNULL(D.VD_CR_AMT, 0)) AS OPENING" + from +
                        VoucherEnquiryDL.And(NullsAsSql(opening, values)) + " GROUP BY D.VD_ANALYSIS" + n + ", N.AN" + n + "_DESC, A.CA_ACC_CODE, A.CA_TITLE", all).Tables[0].Rows)
                    {
                        string k = row["ANALYSIS_CODE"] + "\t" + row["CA_ACC_CODE"];
                        keys[k] = row;
                        balances[k] = Convert.ToDecimal(row["OPENING"]);
                    }
                }
                foreach (DataRow row in lines.Rows)
                {
                    string k = row["ANALYSIS_CODE"] + "\t" + row["CA_ACC_CODE"];
                    if (!keys.ContainsKey(k)) keys[k] = row;
                }
                foreach (KeyValuePair<string, DataRow> pair in keys)
                {
                    decimal balance = 0;
                    if (balances.ContainsKey(pair.Key))
                    {
                        balance = balances[pair.Key];
                        DataRow first = ledger.NewRow();
                        foreach (string column in new string[] { "ANALYSIS_CODE", "ANALYSIS_DESC", "CA_ACC_CODE", "CA_TITLE" })
                        {
                            first[column] = pair.Value[column];
                        }
                        first["VD_DESC"] = "Opening Balance";
                        first["VD_DR_AMT"] = balance > 0 ? balance : 0;
                        first["VD_CR_AMT"] = balance < 0 ? -balance : 0;
                        first["BALANCE"] = balance;
                        ledger.Rows.Add(first);
                    }
                    foreach (DataRow row in lines.Rows)
                    {
                        if (row["ANALYSIS_CODE"] + "\t" + row["CA_ACC_CODE"] != pair.Key) continue;
                        balance += Convert.ToDecimal(row["VD_DR_AMT"]) - Convert.ToDecimal(row["VD_CR_AMT"]);
                        row["BALANCE"] = balance;
                        ledger.ImportRow(row);
                    }
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(ledger);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The analysis-wise report of the codes of an analysis (1 to 5) of a company, as two
        /// tables in the same row order, one row for each code and account with lines meeting
        /// either condition: the first (ANALYSIS_CODE, ANALYSIS_DESC, CA_ACC_CODE, CA_TITLE,
        /// DEBIT, CREDIT, CLOSING) with the debits and credits of the lines of the condition and
        /// the closing balance, the second (OPENING) with the balance of the lines of the opening
        /// condition. Lines without a code of the analysis are left out; each condition has its
        /// own values @0..@n.
        /// </summary>
        public static DataSet GetAnalysisWise(string companyCode, int analysis, string movement, object[] values, string opening, object[] openingValues)
        {
            try
            {
                string n = analysis.ToString();
                string select = "SELECT D.VD_ANALYSIS" + n + " AS ANALYSIS_CODE, MAX(N.AN" + n + "_DESC) AS ANALYSIS_DESC, A.CA_ACC_CODE, MAX(A.CA_TITLE) AS CA_TITLE, " +
                    "SUM(IFNULL(D.VD_DR_AMT, 0)) AS DEBIT, SUM(IFNULL(D.VD_CR_AMT, 0)) AS CREDIT FROM GL_VCHRDETAIL D " +
                    "JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                    "LEFT JOIN GL_ANALYSIS" + n + " N ON N.AN" + n + "_CO_CODE = D.VD_CO_CODE AND N.AN" + n + "_CODE = D.VD_ANALYSIS" + n +
                    " WHERE IFNULL(D.VD_ANALYSIS" + n + ", '') <> '' AND D.VD_CO_CODE = @";
                string group = " GROUP BY D.VD_ANALYSIS" + n + ", A.CA_ACC_CODE";
                DataTable moved = MasterTableDL.Select(select + values.Length + VoucherEnquiryDL.And(NullsAsSql(movement, values)) + group, VoucherEnquiryDL.With(values, companyCode)).Tables[0];
                DataTable before = MasterTableDL.Select(select + openingValues.Length + VoucherEnquiryDL.And(NullsAsSql(opening, openingValues)) + group, VoucherEnquiryDL.With(openingValues, companyCode)).Tables[0];
                DataTable report = new DataTable("AnalysisWise");
                foreach (string name in new string[] { "ANALYSIS_CODE", "ANALYSIS_DESC", "CA_ACC_CODE", "CA_TITLE" })
                {
                    report.Columns.Add(name, typeof(string));
                }
                report.Columns.Add("DEBIT", typeof(decimal));
                report.Columns.Add("CREDIT", typeof(decimal));
                report.Columns.Add("CLOSING", typeof(decimal));
                DataTable balances = new DataTable("AnalysisWiseBalances");
                balances.Columns.Add("OPENING", typeof(decimal));
                SortedDictionary<string, DataRow[]> keys = new SortedDictionary<string, DataRow[]>(StringComparer.Ordinal);
                foreach (DataRow row in moved.Rows)
                {
                    keys[row["ANALYSIS_CODE"] + "\t" + row["CA_ACC_CODE"]] = new DataRow[] { row, null };
                }
                foreach (DataRow row in before.Rows)
                {
                    string k = row["ANALYSIS_CODE"] + "\t" + row["CA_ACC_CODE"];
                    keys[k] = new DataRow[] { keys.ContainsKey(k) ? keys[k][0] : null, row };
                }
                foreach (DataRow[] pair in keys.Values)
                {
                    DataRow named = pair[0] ?? pair[1];
                    decimal debit = pair[0] != null ? Convert.ToDecimal(pair[0]["DEBIT"]) : 0m;
                    decimal credit = pair[0] != null ? Convert.ToDecimal(pair[0]["CREDIT"]) : 0m;
                    decimal openingBalance = pair[1] != null ? Convert.ToDecimal(pair[1]["DEBIT"]) - Convert.ToDecimal(pair[1]["CREDIT"]) : 0m;
                    report.Rows.Add(named["ANALYSIS_CODE"], named["ANALYSIS_DESC"], named["CA_ACC_CODE"], named["CA_TITLE"], debit, credit, openingBalance + debit - credit);
                    balances.Rows.Add(openingBalance);
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(report);
                ds.Tables.Add(balances);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The highest (or, with lowest, the lowest) site code of a company.
        /// </summary>
        public static string GetSiteCode(string companyCode, bool lowest)
        {
            try
            {
                DataTable sites = MasterTableDL.Select("SELECT " + (lowest ? "MIN" : "MAX") + "(SI_CODE) FROM GL_SITES WHERE SI_CO_CODE = @0", companyCode).Tables[0];
                return sites.Rows.Count > 0 ? Convert.ToString(sites.Rows[0][0]) : "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A page's condition as SQL with each comparison with a null value as a test for null.
        /// </summary>
        private static string NullsAsSql(string condition, object[] values)
        {
            return Regex.Replace(condition ?? "", @"(\w+)\s*(!=|=)\s*@(\d+)\b", m =>
            {
                int n = int.Parse(m.Groups[3].Value);
                if (n < values.Length && values[n] == null)
                {
                    return m.Groups[1].Value + (m.Groups[2].Value == "=" ? " IS NULL" : " IS NOT NULL");
                }
                return m.Value;
            });
        }

        #endregion

        #region Bank deposits, knock-off tracking, party-wise activity, budget variance and fund utilization

        /// <summary>
        /// The deposits into the accounts of a company meeting the condition, with values @0..@n:
        /// their debit lines (VD_ACC_CODE, CA_TITLE, VD_DT, VD_VCHR_TYPE, VD_VCHR_NO, VD_DESC,
        /// VD_COSTCNTR_CODE, VD_CURR_CODE, VD_DR_AMT), by account and date.
        /// </summary>
        public static DataSet GetBankDeposits(string companyCode, string condition, object[] values)
        {
            try
            {
                return MasterTableDL.Select("SELECT D.VD_ACC_CODE, A.CA_TITLE, D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_DESC, D.VD_COSTCNTR_CODE, D.VD_CURR_CODE, D.VD_DR_AMT " +
                    "FROM GL_VCHRDETAIL D LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                    "WHERE D.VD_CO_CODE = @" + values.Length + " AND D.VD_DR_AMT > 0" + VoucherEnquiryDL.And(condition) +
                    " ORDER BY D.VD_ACC_CODE, D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_TRANS_NO", VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// The knock-offs of a company and year meeting the condition, with values @0..@n, in two
        /// tables of the same rows: KnockOffSource (TK_ACC_CODE, CA_TITLE, TK_VCHRTYPE_SRC,
        /// TK_VCHRNO_SRC, TK_PERIOD_SRC, SRC_DT, SRC_DESC, TK_AMOUNT) and KnockOffTarget
        /// (TK_VCHRTYPE_TGT, TK_VCHRNO_TGT, TK_PERIOD_TGT, TGT_DT, TGT_DESC, TGT_REF, TGT_AMOUNT:
        /// the settled line's amount).
        /// </summary>
        public static DataSet GetKnockOffTracking(string companyCode, string year, string condition, object[] values)
        {
            try
            {
                int n = values.Length;
                DataTable rows = MasterTableDL.Select("SELECT T.TK_ACC_CODE, A.CA_TITLE, T.TK_VCHRTYPE_SRC, T.TK_VCHRNO_SRC, T.TK_PERIOD_SRC, S.VM_DT AS SRC_DT, S.VM_DESC AS SRC_DESC, " +
                    "T.TK_AMOUNT, T.TK_VCHRTYPE_TGT, T.TK_VCHRNO_TGT, T.TK_PERIOD_TGT, G.VM_DT AS TGT_DT, G.VM_DESC AS TGT_DESC, L.VD_REF AS TGT_REF, " +
                    "IFNULL(L.VD_DR_AMT, 0) + IFNULL(L.VD_CR_AMT, 0) AS TGT_AMOUNT FROM GL_TRACKKNOCKOFF T " +
                    "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = T.TK_CO_CODE AND A.CA_ACC_CODE = T.TK_ACC_CODE " +
                    "LEFT JOIN GL_VCHRMASTER S ON S.VM_CO_CODE = T.TK_CO_CODE AND S.VM_YEAR = T.TK_YEAR_SRC AND S.VM_PER = T.TK_PERIOD_SRC " +
                    "AND S.VM_VCHR_TYPE = T.TK_VCHRTYPE_SRC AND S.VM_NO = T.TK_VCHRNO_SRC " +
                    "LEFT JOIN GL_VCHRMASTER G ON G.VM_CO_CODE = T.TK_CO_CODE AND G.VM_YEAR = T.TK_YEAR_TGT AND G.VM_PER = T.TK_PERIOD_TGT " +
                    "AND G.VM_VCHR_TYPE = T.TK_VCHRTYPE_TGT AND G.VM_NO = T.TK_VCHRNO_TGT " +
                    "LEFT JOIN GL_VCHRDETAIL L ON L.VD_CO_CODE = T.TK_CO_CODE AND L.VD_YEAR = T.TK_YEAR_TGT AND L.VD_VCHR_PER = T.TK_PERIOD_TGT " +
                    "AND L.VD_VCHR_TYPE = T.TK_VCHRTYPE_TGT AND L.VD_VCHR_NO = T.TK_VCHRNO_TGT AND L.VD_TRANS_NO = T.TK_TRANSNO_TGT " +
                    "WHERE T.TK_CO_CODE = @" + n + " AND T.TK_YEAR_SRC = @" + (n + 1) + VoucherEnquiryDL.And(condition) +
                    " ORDER BY T.TK_ACC_CODE, T.TK_PERIOD_SRC, T.TK_VCHRTYPE_SRC, T.TK_VCHRNO_SRC, T.TK_SER_NO", VoucherEnquiryDL.With(values, companyCode, year)).Tables[0];
                DataSet ds = new DataSet();
                ds.Tables.Add(rows.DefaultView.ToTable("KnockOffSource", false, "TK_ACC_CODE", "CA_TITLE", "TK_VCHRTYPE_SRC", "TK_VCHRNO_SRC", "TK_PERIOD_SRC", "SRC_DT", "SRC_DESC", "TK_AMOUNT"));
                ds.Tables.Add(rows.DefaultView.ToTable("KnockOffTarget", false, "TK_VCHRTYPE_TGT", "TK_VCHRNO_TGT", "TK_PERIOD_TGT", "TGT_DT", "TGT_DESC", "TGT_REF", "TGT_AMOUNT"));
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// The party-wise activity of a company (RptPartywise: PS_PARTY_CODE, PS_PARTY_DESC,
        /// VD_ACC_CODE, CA_TITLE, VD_DT, VD_VCHR_TYPE, VD_VCHR_NO, VD_DESC, VD_DR_AMT, VD_CR_AMT,
        /// BALANCE): for each party and account, when opening is set the balance brought forward
        /// from its lines meeting the opening condition, then its lines meeting the condition with
        /// the running balance. Each condition has its own values @0..@n.
        /// </summary>
        public static DataSet GetPartyWise(string companyCode, string condition, object[] values, bool opening, string openingCondition, object[] openingValues)
        {
            try
            {
                string from = "FROM GL_VCHRDETAIL D JOIN GL_PARTYSTP P ON P.PS_CO_CODE = D.VD_CO_CODE AND P.PS_PARTY_CODE = D.VD_PARTY_CODE " +
                    "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE WHERE D.VD_CO_CODE = @";
                DataTable lines = MasterTableDL.Select("SELECT P.PS_PARTY_CODE, P.PS_PARTY_DESC, D.VD_ACC_CODE, A.CA_TITLE, D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_DESC, " +
                    "IFNULL(D.VD_DR_AMT, 0) AS VD_DR_AMT, IFNULL(D.VD_CR_AMT, 0) AS VD_CR_AMT " + from + values.Length + VoucherEnquiryDL.And(condition) +
                    " ORDER BY P.PS_PARTY_CODE, D.VD_ACC_CODE, D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_TRANS_NO", VoucherEnquiryDL.With(values, companyCode)).Tables[0];
                DataTable before = new DataTable();
                if (opening)
                {
                    before = MasterTableDL.Select("SELECT P.PS_PARTY_CODE, MAX(P.PS_PARTY_DESC) AS PS_PARTY_DESC, D.VD_ACC_CODE, MAX(A.CA_TITLE) AS CA_TITLE, " +
                        "SUM(IFNULL(D.VD_DR_AMT, 0)) - SUM(IFNULL(D.VD_CR_AMT, 0)) AS OPENING " + from + openingValues.Length + VoucherEnquiryDL.And(openingCondition) +
                        " GROUP BY P.PS_PARTY_CODE, D.VD_ACC_CODE", VoucherEnquiryDL.With(openingValues, companyCode)).Tables[0];
                }
                DataTable activity = new DataTable("RptPartywise");
                foreach (string name in new string[] { "PS_PARTY_CODE", "PS_PARTY_DESC", "VD_ACC_CODE", "CA_TITLE", "VD_DT", "VD_VCHR_TYPE", "VD_VCHR_NO", "VD_DESC" })
                {
                    activity.Columns.Add(name, typeof(string));
                }
                activity.Columns.Add("VD_DR_AMT", typeof(decimal));
                activity.Columns.Add("VD_CR_AMT", typeof(decimal));
                activity.Columns.Add("BALANCE", typeof(decimal));
                SortedDictionary<string, DataRow> keys = new SortedDictionary<string, DataRow>(StringComparer.Ordinal);
                foreach (DataRow row in before.Rows)
                {
                    keys[row["PS_PARTY_CODE"] + "\t" + row["VD_ACC_CODE"]] = row;
                }
                foreach (DataRow row in lines.Rows)
                {
                    if (!keys.ContainsKey(row["PS_PARTY_CODE"] + "\t" + row["VD_ACC_CODE"])) keys[row["PS_PARTY_CODE"] + "\t" + row["VD_ACC_CODE"]] = row;
                }
                foreach (KeyValuePair<string, DataRow> key in keys)
                {
                    DataRow first = key.Value;
                    string filter = "PS_PARTY_CODE = '" + first["PS_PARTY_CODE"].ToString().Replace("'", "''") + "' AND VD_ACC_CODE = '" + first["VD_ACC_CODE"].ToString().Replace("'", "''") + "'";
                    decimal balance = 0;
                    if (opening)
                    {
                        DataRow[] brought = before.Select(filter);
                        balance = brought.Length > 0 ? Convert.ToDecimal(brought[0]["OPENING"]) : 0m;
                        activity.Rows.Add(first["PS_PARTY_CODE"], first["PS_PARTY_DESC"], first["VD_ACC_CODE"], first["CA_TITLE"], "", "", "", "Opening Balance", 0m, 0m, balance);
                    }
                    foreach (DataRow row in lines.Select(filter, ""))
                    {
                        balance += Convert.ToDecimal(row["VD_DR_AMT"]) - Convert.ToDecimal(row["VD_CR_AMT"]);
                        activity.Rows.Add(row["PS_PARTY_CODE"], row["PS_PARTY_DESC"], row["VD_ACC_CODE"], row["CA_TITLE"], Convert.ToDateTime(row["VD_DT"]).ToString("yyyy-MM-dd"),
                            row["VD_VCHR_TYPE"], row["VD_VCHR_NO"], row["VD_DESC"], row["VD_DR_AMT"], row["VD_CR_AMT"], balance);
                    }
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(activity);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// The budget variance of the accounts of a company and year (RptBudgetVarianceReport:
        /// CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_LVL, CA_TYPE, CA_NATURE, BUDGET,
        /// CUMULATIVE_BUDGET, ACTUAL, VARIANCE, VARIANCE_PERCENT): a group account adds up the
        /// budgets (GL_BUDGET.BGT_ALLOC_AMT) and lines of the accounts its code begins. BUDGET
        /// meets the budget condition, CUMULATIVE_BUDGET the cumulative one, ACTUAL (debit less
        /// credit) the activity one, each with its own values @0..@n; VARIANCE is BUDGET less
        /// ACTUAL. With activityOnly only the accounts with activity are listed.
        /// </summary>
        public static DataSet GetBudgetVariance(string companyCode, string year, bool activityOnly, string budgetCondition, object[] budgetValues,
            string cumulativeCondition, object[] cumulativeValues, string activityCondition, object[] activityValues)
        {
            try
            {
                string account = "SELECT A.CA_ACC_CODE, MAX(A.CA_ACC_CODE_MASK) AS CA_ACC_CODE_MASK, MAX(A.CA_TITLE) AS CA_TITLE, MAX(A.CA_LVL) AS CA_LVL, " +
                    "MAX(A.CA_TYPE) AS CA_TYPE, MAX(A.CA_NATURE) AS CA_NATURE, ";
                string budget = "SUM(IFNULL(B.BGT_ALLOC_AMT, 0)) AS AMOUNT FROM GL_CHARTOFACC A JOIN GL_BUDGET B ON B.BGT_CO_CODE = A.CA_CO_CODE " +
                    "AND B.BGT_ACC_CODE LIKE CONCAT(A.CA_ACC_CODE, '%') WHERE A.CA_CO_CODE = @";
                DataTable budgets = MasterTableDL.Select(account + budget + budgetValues.Length + " AND B.BGT_YEAR = @" + (budgetValues.Length + 1) +
                    VoucherEnquiryDL.And(budgetCondition) + " GROUP BY A.CA_ACC_CODE", VoucherEnquiryDL.With(budgetValues, companyCode, year)).Tables[0];
                DataTable cumulative = MasterTableDL.Select(account + budget + cumulativeValues.Length + " AND B.BGT_YEAR = @" + (cumulativeValues.Length + 1) +
                    VoucherEnquiryDL.And(cumulativeCondition) + " GROUP BY A.CA_ACC_CODE", VoucherEnquiryDL.With(cumulativeValues, companyCode, year)).Tables[0];
                DataTable actual = MasterTableDL.Select(account + "SUM(IFNULL(D.VD_DR_AMT, 0) - IFNULL(D.VD_CR_AMT, 0)) AS AMOUNT FROM GL_CHARTOFACC A " +
                    "JOIN GL_VCHRDETAIL D ON D.VD_CO_CODE = A.CA_CO_CODE AND D.VD_ACC_CODE LIKE CONCAT(A.CA_ACC_CODE, '%') WHERE A.CA_CO_CODE = @" + activityValues.Length +
                    " AND D.VD_YEAR = @" + (activityValues.Length + 1) + VoucherEnquiryDL.And(activityCondition) + " GROUP BY A.CA_ACC_CODE",
                    VoucherEnquiryDL.With(activityValues, companyCode, year)).Tables[0];
                DataTable variance = new DataTable("RptBudgetVarianceReport");
                foreach (string name in new string[] { "CA_ACC_CODE", "CA_ACC_CODE_MASK", "CA_TITLE" })
                {
                    variance.Columns.Add(name, typeof(string));
                }
                variance.Columns.Add("CA_LVL", typeof(int));
                variance.Columns.Add("CA_TYPE", typeof(string));
                variance.Columns.Add("CA_NATURE", typeof(string));
                foreach (string name in new string[] { "BUDGET", "CUMULATIVE_BUDGET", "ACTUAL", "VARIANCE", "VARIANCE_PERCENT" })
                {
                    variance.Columns.Add(name, typeof(decimal));
                }
                variance.PrimaryKey = new DataColumn[] { variance.Columns["CA_ACC_CODE"] };
                foreach (DataTable amounts in activityOnly ? new DataTable[] { actual } : new DataTable[] { budgets, cumulative, actual })
                {
                    foreach (DataRow row in amounts.Rows)
                    {
                        if (variance.Rows.Find(row["CA_ACC_CODE"]) == null)
                        {
                            variance.Rows.Add(row["CA_ACC_CODE"], row["CA_ACC_CODE_MASK"], row["CA_TITLE"], row["CA_LVL"], row["CA_TYPE"], row["CA_NATURE"], 0m, 0m, 0m, 0m, 0m);
                        }
                    }
                }
                foreach (DataRow row in variance.Rows)
                {
                    row["BUDGET"] = Amount(budgets, row["CA_ACC_CODE"]);
                    row["CUMULATIVE_BUDGET"] = Amount(cumulative, row["CA_ACC_CODE"]);
                    row["ACTUAL"] = Amount(actual, row["CA_ACC_CODE"]);
                    row["VARIANCE"] = (decimal)row["BUDGET"] - (decimal)row["ACTUAL"];
                    row["VARIANCE_PERCENT"] = (decimal)row["BUDGET"] == 0 ? 0m : Math.Round((decimal)row["VARIANCE"] * 100 / (decimal)row["BUDGET"], 2);
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(new DataView(variance, "", "CA_ACC_CODE", DataViewRowState.CurrentRows).ToTable("RptBudgetVarianceReport"));
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The AMOUNT of an account's row of a grouped table (0 when it has none).
        /// </summary>
        private static decimal Amount(DataTable amounts, object accountCode)
        {
            DataRow[] rows = amounts.Select("CA_ACC_CODE = '" + accountCode.ToString().Replace("'", "''") + "'");
            return rows.Length > 0 ? Convert.ToDecimal(rows[0]["AMOUNT"]) : 0m;
        }


        /// <summary>
        /// The fund utilization of a company (FundUtilization: VD_ACC_CODE, CA_TITLE, VD_DT,
        /// VD_VCHR_TYPE, VD_VCHR_NO, VD_DESC, CONTRA_ACC_CODE, CONTRA_TITLE, RECEIVED, UTILIZED,
        /// BALANCE): the debit lines meeting the receipt condition, each with the accounts
        /// credited by its voucher, and the credit lines meeting the condition, each with the
        /// accounts debited by its voucher, in date order with the running balance. Each condition
        /// has its own values @0..@n; the voucher types are a comma list (empty: all).
        /// </summary>
        public static DataSet GetFundUtilization(string companyCode, string condition, object[] values, string receiptCondition, object[] receiptValues,
            string voucherTypes, string accountTitle)
        {
            try
            {
                DataTable received = FundLines(companyCode, receiptCondition, receiptValues, "", "VD_DR_AMT", "VD_CR_AMT");
                DataTable utilized = FundLines(companyCode, condition, values, voucherTypes, "VD_CR_AMT", "VD_DR_AMT");
                DataTable fund = new DataTable("FundUtilization");
                foreach (string name in new string[] { "VD_ACC_CODE", "CA_TITLE", "VD_DT", "VD_VCHR_TYPE", "VD_VCHR_NO", "VD_DESC", "CONTRA_ACC_CODE", "CONTRA_TITLE" })
                {
                    fund.Columns.Add(name, typeof(string));
                }
                fund.Columns.Add("RECEIVED", typeof(decimal));
                fund.Columns.Add("UTILIZED", typeof(decimal));
                fund.Columns.Add("BALANCE", typeof(decimal));
                fund.Columns.Add("SORT", typeof(string));
                foreach (DataRow row in received.Rows)
                {
                    fund.Rows.Add(row["VD_ACC_CODE"], accountTitle, Convert.ToDateTime(row["VD_DT"]).ToString("yyyy-MM-dd"), row["VD_VCHR_TYPE"], row["VD_VCHR_NO"], row["VD_DESC"],
                        row["CONTRA_ACC_CODE"], row["CONTRA_TITLE"], row["AMOUNT"], 0m, 0m, Convert.ToDateTime(row["VD_DT"]).ToString("yyyy-MM-dd") + "\t0");
                }
                foreach (DataRow row in utilized.Rows)
                {
                    fund.Rows.Add(row["VD_ACC_CODE"], accountTitle, Convert.ToDateTime(row["VD_DT"]).ToString("yyyy-MM-dd"), row["VD_VCHR_TYPE"], row["VD_VCHR_NO"], row["VD_DESC"],
                        row["CONTRA_ACC_CODE"], row["CONTRA_TITLE"], 0m, row["AMOUNT"], 0m, Convert.ToDateTime(row["VD_DT"]).ToString("yyyy-MM-dd") + "\t1");
                }
                DataTable sorted = new DataView(fund, "", "SORT, VD_VCHR_TYPE, VD_VCHR_NO, CONTRA_ACC_CODE", DataViewRowState.CurrentRows).ToTable("FundUtilization");
                decimal balance = 0;
                foreach (DataRow row in sorted.Rows)
                {
                    balance += (decimal)row["RECEIVED"] - (decimal)row["UTILIZED"];
                    row["BALANCE"] = balance;
                }
                sorted.Columns.Remove("SORT");
                DataSet ds = new DataSet();
                ds.Tables.Add(sorted);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The lines of a company meeting the condition with an amount in the side column, each
        /// with the other lines of its voucher that have an amount in the other side column
        /// (CONTRA_ACC_CODE, CONTRA_TITLE, AMOUNT: the other line's amount).
        /// </summary>
        private static DataTable FundLines(string companyCode, string condition, object[] values, string voucherTypes, string side, string otherSide)
        {
            List<object> all = new List<object>(VoucherEnquiryDL.With(values, companyCode));
            string types = "";
            if (!string.IsNullOrEmpty(voucherTypes))
            {
                List<string> marks = new List<string>();
                foreach (string type in voucherTypes.Split(','))
                {
                    marks.Add("@" + all.Count);
                    all.Add(type);
                }
                types = " AND VD_VCHR_TYPE IN (" + string.Join(", ", marks) + ")";
            }
            return MasterTableDL.Select("SELECT D.VD_ACC_CODE, D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_DESC, C.VD_ACC_CODE AS CONTRA_ACC_CODE, A.CA_TITLE AS CONTRA_TITLE, " +
                "IFNULL(C." + otherSide + ", 0) AS AMOUNT FROM (SELECT * FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @" + values.Length + " AND IFNULL(" + side + ", 0) > 0" +
                VoucherEnquiryDL.And(condition) + types + ") D JOIN GL_VCHRDETAIL C ON C.VD_CO_CODE = D.VD_CO_CODE AND C.VD_YEAR = D.VD_YEAR AND C.VD_VCHR_PER = D.VD_VCHR_PER " +
                "AND C.VD_VCHR_TYPE = D.VD_VCHR_TYPE AND C.VD_VCHR_NO = D.VD_VCHR_NO AND C.VD_ACC_CODE <> D.VD_ACC_CODE AND IFNULL(C." + otherSide + ", 0) > 0 " +
                "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = C.VD_CO_CODE AND A.CA_ACC_CODE = C.VD_ACC_CODE ORDER BY D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, C.VD_TRANS_NO",
                all.ToArray()).Tables[0];
        }

        #endregion
    }
}

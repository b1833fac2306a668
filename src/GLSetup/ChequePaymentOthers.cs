using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the cheque payment (others) voucher.
    /// </summary>
    public partial class ChequePaymentOthers : IBLChequePaymentOthers
    {
        #region Methods

        /// <summary>
        /// The voucher type of the current company (GL_VCHRTYPE).
        /// </summary>
        public IEnvelope GetVoucherTypeByCode(string voucherType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetVoucherType(Utilities.CompanyCode, voucherType));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The highest voucher number of a type in a period ("0" when it has none).
        /// </summary>
        public string GetMaximumVoucherNoByPeriod(string company, string voucherType, string year, int period)
        {
            string result = "0";
            try
            {
                result = new VoucherEntryDL().GetMaxVoucherNo(company, voucherType, year, period, null).ToString();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The highest voucher number of a type in a year ("0" when it has none).
        /// </summary>
        public string GetMaximumVoucherNoByYear(string company, string voucherType, string year)
        {
            string result = "0";
            try
            {
                result = new VoucherEntryDL().GetMaxVoucherNo(company, voucherType, year, null, null).ToString();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The highest voucher number of a type on a date of a period ("0" when it has none).
        /// </summary>
        public string GetMaximumVoucherNoByDate(string company, string voucherType, string year, int period, DateTime? date)
        {
            string result = "0";
            try
            {
                result = new VoucherEntryDL().GetMaxVoucherNo(company, voucherType, year, period, date ?? DateTime.Now).ToString();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Settings

        /// <summary>
        /// The cheque payment's preferences (program GLCP) of the current company and site.
        /// </summary>
        public IEnvelope GetChequePreferences()
        {
            return Select("SELECT PD_PROPERTYCODE, PD_PROPERTYDESC, PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_SITE_CODE = @1 AND PD_PRGCODE = @2",
                Utilities.CompanyCode, Utilities.SiteCode, "GLCP");
        }

        /// <summary>
        /// The cost-centre settings: shown or not, cost centres on the bank and tax lines, and
        /// the name cost centres go by.
        /// </summary>
        public IEnvelope GetCCVisParam()
        {
            return Select("SELECT IFNULL(PAR_COSTCNTR, '0') AS PAR_COSTCNTR, IFNULL(PAR_GENCCTRANS, '0') AS PAR_GENCCTRANS, IFNULL(PAR_COSTCNTNAME, 'Cost Centre') AS PAR_COSTCNTNAME " +
                "FROM GL_PARAMETERS WHERE PAR_SITECODE = @0", Utilities.SiteCode);
        }

        /// <summary>
        /// The number of decimals of amounts.
        /// </summary>
        public IEnvelope GetNoOfDecimals()
        {
            return Select("SELECT IFNULL(PAR_NO_OF_DEC, 2) AS PAR_NO_OF_DEC FROM GL_PARAMETERS WHERE PAR_SITECODE = @0", Utilities.SiteCode);
        }

        /// <summary>
        /// How reporting-currency rates are kept: "1" by period, "2" by date.
        /// </summary>
        public string GetExchangeRateType()
        {
            return Text("SELECT IFNULL(PAR_EXCH_RATE_BASE, '1') FROM GL_PARAMETERS WHERE PAR_SITECODE = @0", Utilities.SiteCode);
        }

        /// <summary>
        /// The name the sub-ledger (party) goes by.
        /// </summary>
        public string GetPartyHeading()
        {
            string heading = Text("SELECT PAR_PARTYNAME FROM GL_PARAMETERS WHERE PAR_SITECODE = @0", Utilities.SiteCode);
            return string.IsNullOrEmpty(heading) ? "Sub Ledger" : heading;
        }

        /// <summary>
        /// The preference that the voucher date starts at today's date ("1") or at the active
        /// month's start ("0").
        /// </summary>
        public string f_ls_CurrentDate()
        {
            return GetPrefPerm("GL", "GLCP", "0000004600");
        }

        /// <summary>
        /// The date a new cheque starts at: today when the preference asks for it and today falls
        /// in the active month, the active month's first day otherwise.
        /// </summary>
        public DateTime GetCurrentDateonLoad(string appStartDate, string paramsStartDate, string company, string year, int period)
        {
            DateTime result = DateTime.Today;
            try
            {
                DataSet ds = MasterTableDL.Select("SELECT CL_ST_DT, CL_END_DT FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 AND CL_PER = @2", company, year, period);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DateTime start = Convert.ToDateTime(ds.Tables[0].Rows[0]["CL_ST_DT"]);
                    DateTime end = Convert.ToDateTime(ds.Tables[0].Rows[0]["CL_END_DT"]);
                    if (!((appStartDate == "1" || paramsStartDate == "1") && result >= start && result <= end))
                        result = start;
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The user value of a preference of the program, in any application code.
        /// </summary>
        public string GetPrefNoOfDays(string appCode, string prgCode, string propertyCode)
        {
            return Text("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_SITE_CODE = @1 AND PD_PRGCODE = @2 AND PD_PROPERTYCODE = @3",
                Utilities.CompanyCode, Utilities.SiteCode, prgCode, propertyCode);
        }

        /// <summary>
        /// Whether a taxable amount above the amount paid is allowed (preference 0000004700).
        /// </summary>
        public bool pf_GetAllowTrans()
        {
            return GetPrefPerm("GL", "GLCP", "0000004700") == "1";
        }

        /// <summary>
        /// The number of the company's other sites a site administrator works in besides the
        /// current one; 0 for a user who works in his own site only.
        /// </summary>
        public int GetIsMultiSite(string user)
        {
            return Number("SELECT COUNT(*) FROM GL_SITES S JOIN GI_USERS U ON U.USR_ID = @0 WHERE S.SI_CO_CODE = @1 AND S.SI_CODE <> @2 AND IFNULL(U.USR_SITE_ADMIN, '0') = '1'",
                user, Utilities.CompanyCode, Utilities.SiteCode);
        }

        /// <summary>
        /// The first site of the installation.
        /// </summary>
        public string GetMinSite()
        {
            return Text("SELECT IFNULL(MIN(PAR_SITECODE), @0) FROM GL_PARAMETERS", Utilities.SiteCode);
        }

        /// <summary>
        /// The last site of the installation.
        /// </summary>
        public string GetMaxSite()
        {
            return Text("SELECT IFNULL(MAX(PAR_SITECODE), @0) FROM GL_PARAMETERS", Utilities.SiteCode);
        }

        /// <summary>
        /// "1" when withholding tax is kept (PAR_WH_TAX_TAG).
        /// </summary>
        public string GetWhtTaxCheck()
        {
            return Text("SELECT IFNULL(PAR_WH_TAX_TAG, '0') FROM GL_PARAMETERS WHERE PAR_SITECODE = @0", Utilities.SiteCode);
        }

        #endregion

        #region Accounts and parties

        /// <summary>
        /// The title of an account (raw code) of the current company.
        /// </summary>
        public string GetSpecificAccount(string accountCode)
        {
            return Text("SELECT CA_TITLE FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE = @1", Utilities.CompanyCode, accountCode);
        }

        /// <summary>
        /// The bank account a voucher type pays from (its default account).
        /// </summary>
        public IEnvelope GetBankAccVchTypeWise(string voucherType, string company)
        {
            return Select("SELECT A.CA_ACC_CODE, A.CA_ACC_CODE_MASK, A.CA_TITLE, A.CA_LVL, T.VT_CURR_CODE FROM GL_VCHRTYPE T JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = T.VT_CO_CODE AND A.CA_ACC_CODE = T.VT_DFLT_ACCOUNT " +
                "WHERE T.VT_CO_CODE = @0 AND T.VT_CODE = @1", company, voucherType);
        }

        /// <summary>
        /// Whether the account may go negative (CA_ISNEGATIVE) and its nature.
        /// </summary>
        public IEnvelope IsAllowNegative(string company, string accountCode)
        {
            return Select("SELECT CA_ISNEGATIVE, CA_NATURE FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE = @1", company, accountCode);
        }

        /// <summary>
        /// The account's debit and credit totals and whether it may go negative.
        /// </summary>
        public IEnvelope GetCreDebForCancel(string company, string accountCode)
        {
            return Select("SELECT A.CA_ISNEGATIVE, A.CA_NATURE, IFNULL(SUM(D.VD_DR_AMT), 0) AS DR_LIMIT, IFNULL(SUM(D.VD_CR_AMT), 0) AS CR_LIMIT " +
                "FROM GL_CHARTOFACC A LEFT JOIN GL_VCHRDETAIL D ON D.VD_CO_CODE = A.CA_CO_CODE AND D.VD_ACC_CODE = A.CA_ACC_CODE " +
                "WHERE A.CA_CO_CODE = @0 AND A.CA_ACC_CODE = @1 GROUP BY A.CA_ISNEGATIVE, A.CA_NATURE", company, accountCode);
        }

        /// <summary>
        /// The party with its NTN and sales-tax flags: sales taxable, sales tax withheld (STSP) and
        /// its rate.
        /// </summary>
        public IEnvelope IsSTSP(string company, string accountCode)
        {
            return Select("SELECT * FROM GL_SUPPLIER WHERE SUP_CO_CODE = @0 AND SUP_CODE = @1", company, accountCode);
        }

        /// <summary>
        /// The party (supplier) of an account code with its withholding tax type.
        /// </summary>
        public IEnvelope GetSupplierbyCode(string accountCode)
        {
            return Select("SELECT * FROM GL_SUPPLIER WHERE SUP_CO_CODE = @0 AND SUP_CODE = @1", Utilities.CompanyCode, accountCode);
        }

        /// <summary>
        /// The party's withholding tax type and the account its tax is credited to
        /// (SUP_TAX_CR_ACC).
        /// </summary>
        public IEnvelope GetCreditAccountWHT(string accountCode, string company)
        {
            return Select("SELECT * FROM GL_SUPPLIER WHERE SUP_CO_CODE = @0 AND SUP_CODE = @1", company, accountCode);
        }

        /// <summary>
        /// The tax type marked on the party, with its rate and limit, and the party's rate of
        /// sales tax withheld.
        /// </summary>
        public IEnvelope GetMarkedWhtRate(string supplier)
        {
            return Select("SELECT T.ST_CODE, T.ST_DESC, T.ST_WHT_RATE, T.ST_WHT_LIMIT, T.ST_RENT, IFNULL(S.SUP_STSP_RATE, 0) AS SUP_STSP_RATE FROM GL_SUPPLIER S JOIN GL_SUPPTYPE T ON T.ST_CO_CODE = S.SUP_CO_CODE AND T.ST_CODE = S.SUP_WHTTYPE " +
                "WHERE S.SUP_CO_CODE = @0 AND S.SUP_CODE = @1", Utilities.CompanyCode, supplier);
        }

        /// <summary>
        /// The withholding tax types of the current company.
        /// </summary>
        public IEnvelope GetSupplierWhtType()
        {
            return Select("SELECT ST_CODE, ST_DESC, ST_WHT_RATE, ST_WHT_LIMIT, ST_RENT FROM GL_SUPPTYPE WHERE ST_CO_CODE = @0 ORDER BY ST_CODE", Utilities.CompanyCode);
        }

        /// <summary>
        /// One withholding tax type, by code or by name, with its rate and limit.
        /// </summary>
        public IEnvelope GetSupplierWhtRateLimit(string whtType)
        {
            return Select("SELECT ST_CODE, ST_DESC, ST_WHT_RATE, IFNULL(ST_WHT_LIMIT, 0) AS ST_WHT_LIMIT, IFNULL(ST_RENT, '0') AS ST_RENT FROM GL_SUPPTYPE WHERE ST_CO_CODE = @0 AND (ST_CODE = @1 OR ST_DESC = @1)",
                Utilities.CompanyCode, whtType);
        }

        /// <summary>
        /// Whether the withholding tax type is rent ("1"), whose rate comes from the slabs.
        /// </summary>
        public IEnvelope GetSupplierRent(string whtType)
        {
            return Select("SELECT IFNULL(ST_RENT, '0') AS ST_RENT FROM GL_SUPPTYPE WHERE ST_CO_CODE = @0 AND (ST_CODE = @1 OR ST_DESC = @1)", Utilities.CompanyCode, whtType);
        }

        /// <summary>
        /// The rent slab an amount falls in: its percentage and the range it starts at.
        /// </summary>
        public IEnvelope GetWHTRange(decimal amount, string isStsp)
        {
            return Select("SELECT WHR_PERCENTAGE, WHR_RANGE FROM GL_WHTRANGE WHERE WHR_CO_CODE = @0 AND WHR_RANGE <= @1 ORDER BY WHR_RANGE DESC LIMIT 1", Utilities.CompanyCode, amount);
        }

        #endregion

        #region Withholding tax of the year

        /// <summary>
        /// The withholding tax a party has had deducted this year under the tax type.
        /// </summary>
        public IEnvelope GetPreviousWhtAmount(string company, string accountCode, string year, string whtType)
        {
            return Select("SELECT SW_CO_CODE, SW_GL_CODE, SW_YEAR, SW_WHT_TYPE, SW_WHT_AMT FROM GL_SUPP_WHT WHERE SW_CO_CODE = @0 AND SW_GL_CODE = @1 AND SW_YEAR = @2 AND SW_WHT_TYPE = @3",
                company, accountCode, year, whtType);
        }

        public int InsertSupplierWht(IEnvelope entity)
        {
            return Insert("GL_SUPP_WHT", entity);
        }

        /// <summary>
        /// Sets the amount taxed this year for the party and tax type.
        /// </summary>
        public int UpdateSuppWHT(decimal amount, string company, string accountCode, string year, string whtType)
        {
            return Run("UPDATE GL_SUPP_WHT SET SW_WHT_AMT = @0 WHERE SW_CO_CODE = @1 AND SW_GL_CODE = @2 AND SW_YEAR = @3 AND SW_WHT_TYPE = @4",
                amount, company, accountCode, year, whtType);
        }

        /// <summary>
        /// Takes a deleted or cancelled cheque's amount off the party's amount of the year.
        /// </summary>
        public int RemoveSuppWHT(decimal amount, string company, string whtType, string accountCode, string year)
        {
            return Run("UPDATE GL_SUPP_WHT SET SW_WHT_AMT = IFNULL(SW_WHT_AMT, 0) - @0 WHERE SW_CO_CODE = @1 AND SW_WHT_TYPE = @2 AND SW_GL_CODE = @3 AND SW_YEAR = @4",
                amount, company, whtType, accountCode, year);
        }

        #endregion

        #region Balances and numbers

        /// <summary>
        /// The account's balance (debits less credits) in the currency up to the date.
        /// </summary>
        public decimal GetTotalDebitAmt(string accountCode, string company, DateTime? date, string currency)
        {
            return Amount("SELECT IFNULL(SUM(IFNULL(VD_DR_AMT, 0) - IFNULL(VD_CR_AMT, 0)), 0) FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_ACC_CODE = @1 AND VD_DT <= @2 " +
                "AND IFNULL(VD_CURR_CODE, @3) = @3", company, accountCode, (date ?? DateTime.Today).Date.AddDays(1).AddSeconds(-1), currency);
        }

        /// <summary>
        /// The payee account's balance in the currency, leaving out the voucher being revised.
        /// </summary>
        public decimal GetTotalDebitAmtPayee(string company, string accountCode, int period, string year, string voucherType, string voucherNo, string currency)
        {
            return Amount("SELECT IFNULL(SUM(IFNULL(VD_DR_AMT, 0) - IFNULL(VD_CR_AMT, 0)), 0) FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_ACC_CODE = @1 " +
                "AND NOT (VD_YEAR = @2 AND VD_VCHR_PER = @3 AND VD_VCHR_TYPE = @4 AND VD_VCHR_NO = @5) AND IFNULL(VD_CURR_CODE, @6) = @6",
                company, accountCode, year, period, voucherType ?? "", voucherNo ?? "", currency);
        }

        /// <summary>
        /// The bank's next cheque number: one after the last one written.
        /// </summary>
        public string GetMaximumCheque(string company, string bankCode)
        {
            string last = Text("SELECT BA_LAST_CHQ_NO FROM GL_BANKACC WHERE BA_CO_CODE = @0 AND BA_GL_BANK_CODE = @1", company, bankCode);
            decimal number;
            return decimal.TryParse(last, out number) ? (number + 1).ToString("0") : "";
        }

        /// <summary>
        /// The highest cheque serial of the company's year (0 when it has none).
        /// </summary>
        public decimal CreateMaxChq(string company, string year)
        {
            return Amount("SELECT IFNULL(MAX(CHQ_NO), 0) FROM GL_CHEQUES WHERE CHQ_CO_CODE = @0 AND CHQ_YEAR = @1", company, year);
        }

        /// <summary>
        /// The date of the voucher type's last voucher of the period, empty when it has none.
        /// </summary>
        public string GetMaximumVoucherDate(string company, string voucherType, string year, int period)
        {
            return Text("SELECT DATE_FORMAT(MAX(VM_DT), '%d/%m/%Y') FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0 AND VM_VCHR_TYPE = @1 AND VM_YEAR = @2 AND VM_PER = @3",
                company, voucherType, year, period);
        }

        public bool CheckIfVoucherExist(string company, string site, string year, int period, string voucherType, string voucherNo)
        {
            return Number("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0 AND VM_SITE_CODE = @1 AND VM_YEAR = @2 AND VM_PER = @3 AND VM_VCHR_TYPE = @4 AND VM_NO = @5",
                company, site, year, period, voucherType, voucherNo) > 0;
        }

        /// <summary>
        /// True when the bank already has a cheque with this number.
        /// </summary>
        public bool CheckifDuplcateCheque(string company, string bankCode, string bankChequeNo)
        {
            return Number("SELECT COUNT(*) FROM GL_CHEQUES WHERE CHQ_CO_CODE = @0 AND CHQ_GL_BANK_CODE = @1 AND CHQ_BANKCHQUENO = @2", company, bankCode, bankChequeNo) > 0;
        }

        /// <summary>
        /// "1" when the user may revise vouchers of the type, "0" otherwise.
        /// </summary>
        public string CheckifUserEditAuthorize(string voucherType, string user)
        {
            return Number("SELECT COUNT(*) FROM GL_VCHRTYPEUSER WHERE VTU_CO_CODE = @0 AND VTU_CODE = @1 AND VTU_USRID = @2 AND IFNULL(VTU_ALLOWMODIFY, '0') = '1'",
                Utilities.CompanyCode, voucherType, user) > 0 || user == "SUPER" ? "1" : "0";
        }

        /// <summary>
        /// The party's withholding taxed amount of the year left after the cheque's tax; below
        /// zero when the stored amounts no longer add up.
        /// </summary>
        public decimal ValidateLastCheque(string company, string year, string bankCode, string voucherType, int period, string whtType)
        {
            return Amount("SELECT IFNULL(SUM(W.SW_WHT_AMT), 0) FROM GL_SUPP_WHT W WHERE W.SW_CO_CODE = @0 AND W.SW_YEAR = @1 AND W.SW_WHT_TYPE = @2", company, year, whtType);
        }

        /// <summary>
        /// The number of the voucher's lines already reconciled with the bank.
        /// </summary>
        public int GetReconciledEntriesCount(string company, string voucherType, string year, int period, string voucherNo)
        {
            return Number("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_VCHR_TYPE = @1 AND VD_YEAR = @2 AND VD_VCHR_PER = @3 AND VD_VCHR_NO = @4 AND VD_RECON_TAG = '1'",
                company, voucherType, year, period, voucherNo);
        }

        /// <summary>
        /// The amount of the voucher's lines set off against other items.
        /// </summary>
        public decimal GetSetOffAmountonEdit(string company, string voucherType, string year, int period, string voucherNo)
        {
            return Amount("SELECT IFNULL(SUM(VD_AMT_SETOFF), 0) FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_VCHR_TYPE = @1 AND VD_YEAR = @2 AND VD_VCHR_PER = @3 AND VD_VCHR_NO = @4",
                company, voucherType, year, period, voucherNo);
        }

        /// <summary>
        /// The amount the cheque knocked off against one source voucher.
        /// </summary>
        public decimal GetKnockoffAmountonEdit(string company, string year, string bankCode, string voucherType, decimal chequeNo, string type, string srcYear, int srcPeriod, string srcVoucherType, string srcVoucherNo)
        {
            return Amount("SELECT IFNULL(SUM(TK_AMOUNT), 0) FROM GL_TRACKKNOCKOFF WHERE TK_CO_CODE = @0 AND TK_CHQ_YEAR = @1 AND TK_BANK_CODE = @2 AND TK_CHQ_VCHR_TYPE = @3 AND TK_CHQ_NO = @4 " +
                "AND TK_TYPE = @5 AND TK_YEAR_SRC = @6 AND TK_PERIOD_SRC = @7 AND TK_VCHRTYPE_SRC = @8 AND TK_VCHRNO_SRC = @9",
                company, year, bankCode, voucherType, chequeNo, type, srcYear, srcPeriod, srcVoucherType, srcVoucherNo);
        }

        #endregion

        #region Knock-off

        /// <summary>
        /// The party's open debit items in the currency (debit less what is set off).
        /// </summary>
        public IEnvelope GetKnockOffDebitRecords(string supplier, string company, string currency, string siteFrom, string siteTo)
        {
            return Select("SELECT VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_REF, VD_DT, VD_DESC, VD_CURR_CODE, " +
                "IFNULL(VD_DR_AMT, 0) - IFNULL(VD_AMT_SETOFF, 0) AS VD_DR_AMT, IFNULL(VD_AMT_SETOFF, 0) AS VD_AMT_SETOFF, 0 AS Knockoff_amt FROM GL_VCHRDETAIL " +
                "WHERE VD_CO_CODE = @0 AND VD_ACC_CODE = @1 AND IFNULL(VD_CURR_CODE, @2) = @2 AND VD_SITE_CODE BETWEEN @3 AND @4 AND IFNULL(VD_DR_AMT, 0) - IFNULL(VD_AMT_SETOFF, 0) > 0 " +
                "ORDER BY VD_DT, VD_VCHR_TYPE, VD_VCHR_NO", company, supplier, currency, siteFrom, siteTo);
        }

        /// <summary>
        /// The party's open credit items (bills) in the currency (credit less what is set off).
        /// </summary>
        public IEnvelope GetKnockOffCreditRecords(string supplier, string company, string currency, string siteFrom, string siteTo)
        {
            return Select("SELECT VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_REF, VD_DT, VD_DESC, VD_CURR_CODE, " +
                "IFNULL(VD_CR_AMT, 0) - IFNULL(VD_AMT_SETOFF, 0) AS VD_CR_AMT, IFNULL(VD_AMT_SETOFF, 0) AS VD_AMT_SETOFF, 0 AS Knockoff_amt FROM GL_VCHRDETAIL " +
                "WHERE VD_CO_CODE = @0 AND VD_ACC_CODE = @1 AND IFNULL(VD_CURR_CODE, @2) = @2 AND VD_SITE_CODE BETWEEN @3 AND @4 AND IFNULL(VD_CR_AMT, 0) - IFNULL(VD_AMT_SETOFF, 0) > 0 " +
                "ORDER BY VD_DT, VD_VCHR_TYPE, VD_VCHR_NO", company, supplier, currency, siteFrom, siteTo);
        }

        public int InsertTrackKnockOff(IEnvelope entity)
        {
            return Insert("GL_TRACKKNOCKOFF", entity);
        }

        /// <summary>
        /// Adds the knocked-off amount to a credit item's set-off. The pages hand over the
        /// currency of the knock-off (the item's line is the one in that currency).
        /// </summary>
        public int UpdateCreditSetOff(string year, int period, string company, string site, string voucherType, string voucherNo, decimal transNo, string currency, decimal knockOff, decimal amountSetOff)
        {
            return Run("UPDATE GL_VCHRDETAIL SET VD_AMT_SETOFF = IFNULL(VD_AMT_SETOFF, 0) + @0 WHERE VD_YEAR = @1 AND VD_VCHR_PER = @2 AND VD_CO_CODE = @3 AND VD_SITE_CODE = @4 " +
                "AND VD_VCHR_TYPE = @5 AND VD_VCHR_NO = @6 AND VD_TRANS_NO = @7 AND IFNULL(VD_CURR_CODE, @8) = @8", knockOff, year, period, company, site, voucherType, voucherNo, transNo, currency);
        }

        /// <summary>
        /// Takes a revised cheque's knocked-off amount off the credit item's set-off.
        /// </summary>
        public int UpdateCreditSetOffEdit(string year, int period, string company, string voucherType, string voucherNo, decimal transNo, string accountCode, decimal amount)
        {
            return Run("UPDATE GL_VCHRDETAIL SET VD_AMT_SETOFF = IFNULL(VD_AMT_SETOFF, 0) - @0 WHERE VD_YEAR = @1 AND VD_VCHR_PER = @2 AND VD_CO_CODE = @3 " +
                "AND VD_VCHR_TYPE = @4 AND VD_VCHR_NO = @5 AND VD_TRANS_NO = @6 AND VD_ACC_CODE = @7", amount, year, period, company, voucherType, voucherNo, transNo, accountCode);
        }

        /// <summary>
        /// Takes a revised cheque's knocked-off amount off its own debit line's set-off.
        /// </summary>
        public int UpdateDebitSetOffEdit(string year, int period, string company, string voucherType, string voucherNo, decimal transNo, string accountCode, decimal amount)
        {
            return UpdateCreditSetOffEdit(year, period, company, voucherType, voucherNo, transNo, accountCode, amount);
        }

        /// <summary>
        /// The next serial of the knock-off rows between the cheque's line and the source line.
        /// </summary>
        public decimal GetMaxSerialNo(string company, string year, int period, string voucherType, string voucherNo, decimal transNo, string srcYear, int srcPeriod, string srcVoucherType, string srcVoucherNo, decimal srcTransNo)
        {
            return Amount("SELECT IFNULL(MAX(CAST(TK_SER_NO AS DECIMAL(18,0))), 0) + 1 FROM GL_TRACKKNOCKOFF WHERE TK_CO_CODE = @0 AND TK_YEAR_TGT = @1 AND TK_PERIOD_TGT = @2 " +
                "AND TK_VCHRTYPE_TGT = @3 AND TK_VCHRNO_TGT = @4", company, year, period, voucherType, voucherNo);
        }

        public IEnvelope GetEditTrackKnockoff(string company, string year, string bankCode, string voucherType, decimal chequeNo, string type)
        {
            return Select("SELECT * FROM GL_TRACKKNOCKOFF WHERE TK_CO_CODE = @0 AND TK_CHQ_YEAR = @1 AND TK_BANK_CODE = @2 AND TK_CHQ_VCHR_TYPE = @3 AND TK_CHQ_NO = @4 AND TK_TYPE = @5",
                company, year, bankCode, voucherType, chequeNo, type);
        }

        public int DeleteTrackKnockoffEdit(string year, string company, string bankCode, string voucherType, decimal chequeNo, string type)
        {
            return Run("DELETE FROM GL_TRACKKNOCKOFF WHERE TK_CHQ_YEAR = @0 AND TK_CO_CODE = @1 AND TK_BANK_CODE = @2 AND TK_CHQ_VCHR_TYPE = @3 AND TK_CHQ_NO = @4 AND TK_TYPE = @5",
                year, company, bankCode, voucherType, chequeNo, type);
        }

        #endregion

        #region The list of cheques and a cheque to revise

        /// <summary>
        /// One page of the cheques of the current year, filtered on the list's columns; the
        /// detail holds the number of cheques that match.
        /// </summary>
        public IEnvelope GetReviseDetails(int pageIndex, int pageSize, string dated, string chequeNo, string voucherType, string voucherNo, string bankChequeNo, string bankTitle, string siteCode,
            string status, string payeeTitle, string paidTo, string totalCost, string voucherPeriod, string company, string year, int period, string user, string siteFrom, string siteTo, string showBankBalance)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(MasterTableDL.Page("C.*, B.CA_TITLE AS BA_TITLE, P.CA_TITLE AS CA_TITLE, M.VM_PST_TAG, M.VM_VERIFIED",
                    "FROM GL_CHEQUES C LEFT JOIN GL_CHARTOFACC B ON B.CA_CO_CODE = C.CHQ_CO_CODE AND B.CA_ACC_CODE = C.CHQ_GL_BANK_CODE " +
                    "LEFT JOIN GL_VCHRMASTER M ON M.VM_CO_CODE = C.CHQ_CO_CODE AND M.VM_SITE_CODE = C.CHQ_SITECODE AND M.VM_YEAR = C.CHQ_YEAR AND M.VM_PER = C.CHQ_VCHR_PER " +
                    "AND M.VM_VCHR_TYPE = C.CHQ_VCHR_TYPE AND M.VM_NO = C.CHQ_VCHR_NO " +
                    "LEFT JOIN GL_CHARTOFACC P ON P.CA_CO_CODE = C.CHQ_CO_CODE AND P.CA_ACC_CODE = C.CHQ_PAID_TO " +
                    "WHERE C.CHQ_CO_CODE = @0 AND C.CHQ_YEAR = @1 AND C.CHQ_SITECODE BETWEEN @2 AND @3 AND IFNULL(C.CHQ_NO, '') LIKE @4 AND IFNULL(C.CHQ_VCHR_TYPE, '') LIKE @5 " +
                    "AND IFNULL(C.CHQ_VCHR_NO, '') LIKE @6 AND IFNULL(C.CHQ_BANKCHQUENO, '') LIKE @7 AND IFNULL(B.CA_TITLE, '') LIKE @8 AND IFNULL(C.CHQ_STATUS, '') LIKE @9 " +
                    "AND IFNULL(P.CA_TITLE, '') LIKE @10 AND IFNULL(C.CHQ_PAID_TO, '') LIKE @11 AND IFNULL(C.CHQ_TOTAL_COST, '') LIKE @12 AND IFNULL(C.CHQ_VCHR_PER, '') LIKE @13",
                    "C.CHQ_DT DESC, C.CHQ_NO DESC", pageIndex, pageSize, out total, company, year, siteFrom, siteTo, MasterTableDL.Like(chequeNo), MasterTableDL.Like(voucherType),
                    MasterTableDL.Like(voucherNo), MasterTableDL.Like(bankChequeNo), MasterTableDL.Like(bankTitle), MasterTableDL.Like(status), MasterTableDL.Like(payeeTitle),
                    MasterTableDL.Like(paidTo), MasterTableDL.Like(totalCost), MasterTableDL.Like(voucherPeriod)));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The cheque (GL_CHEQUES) picked from the list, for revising it. The list hands over the
        /// company in compRights, the year in verified and the voucher type in voucherNo.
        /// </summary>
        public IEnvelope GetEditChequeDetails(string compRights, string verified, string bankCode, decimal chequeNo, string voucherNo)
        {
            return Named("GL_CHEQUES", "SELECT * FROM GL_CHEQUES WHERE CHQ_CO_CODE = @0 AND CHQ_YEAR = @1 AND CHQ_GL_BANK_CODE = @2 AND CHQ_NO = @3 AND CHQ_VCHR_TYPE = @4",
                compRights, verified, bankCode, chequeNo, voucherNo);
        }

        public IEnvelope GetEditReferenceDetails(string compRights, string verified, string bankCode, decimal chequeNo, string voucherNo)
        {
            return Named("GL_CHQADVICE", "SELECT * FROM GL_CHQADVICE WHERE CAD_CO_CODE = @0 AND CAD_YEAR = @1 AND CAD_GL_BANK_CODE = @2 AND CAD_CHQNO = @3 AND CAD_CHQ_VCHR_TYPE = @4 " +
                "ORDER BY CAD_SERIAL_NO", compRights, verified, bankCode, chequeNo, voucherNo);
        }

        public IEnvelope GetEditWHTDetails(string compRights, string verified, string bankCode, decimal chequeNo, string voucherNo)
        {
            return Named("GL_CHQWHTDETAIL", "SELECT W.*, T.ST_DESC FROM GL_CHQWHTDETAIL W LEFT JOIN GL_SUPPTYPE T ON T.ST_CO_CODE = W.CWD_CHQ_CO_CODE AND T.ST_CODE = W.CWD_WHT_TYPE " +
                "WHERE W.CWD_CHQ_CO_CODE = @0 AND W.CWD_CHQ_YEAR = @1 AND W.CWD_CHQ_BANK_ACC = @2 AND W.CWD_CHQ_NO = @3 AND W.CWD_CHQ_VCHR_TYPE = @4 ORDER BY W.CWD_SER_NO",
                compRights, verified, bankCode, chequeNo, voucherNo);
        }

        public IEnvelope GetEditSTSPDetails(string compRights, string verified, string bankCode, decimal chequeNo, string voucherNo)
        {
            return Named("GL_CHQSTSP", "SELECT * FROM GL_CHQSTSP WHERE CST_CHQ_CO_CODE = @0 AND CST_CHQ_YEAR = @1 AND CST_CHQ_BANK_ACC = @2 AND CST_CHQ_NO = @3 AND CST_VCHR_TYPE = @4 " +
                "ORDER BY CST_SER_NO", compRights, verified, bankCode, chequeNo, voucherNo);
        }

        /// <summary>
        /// The cheque voucher's bank (credit) lines with their account, cost centre, party and
        /// analysis titles.
        /// </summary>
        public IEnvelope GetEditBankCOA_CC_SUB_ANADetails(string compRights, string verified, decimal voucherPeriod, decimal chequeNo, string voucherNo)
        {
            return VoucherLines("GL_CCSUB", "C.CHQ_GL_BANK_CODE", compRights, verified, voucherPeriod, chequeNo, voucherNo);
        }

        public IEnvelope GetEditPayeeCOA_CC_SUB_ANADetails(string compRights, string verified, decimal voucherPeriod, decimal chequeNo, string voucherNo)
        {
            return VoucherLines("GL_CCSUP", "C.CHQ_PAID_TO", compRights, verified, voucherPeriod, chequeNo, voucherNo);
        }

        public IEnvelope GetEditWHTCOA_CC_SUB_ANADetails(string compRights, string verified, decimal voucherPeriod, decimal chequeNo, string voucherNo)
        {
            return VoucherLines("GL_CCWHT", "C.CHQ_WHT_ACC_CODE", compRights, verified, voucherPeriod, chequeNo, voucherNo);
        }

        public IEnvelope GetEditStspCOA_CC_SUB_ANADetails(string compRights, string verified, decimal voucherPeriod, decimal chequeNo, string voucherNo)
        {
            return VoucherLines("GL_CCSTSP", "C.CHQ_STSP_ACCCODE", compRights, verified, voucherPeriod, chequeNo, voucherNo);
        }

        #endregion

        #region Writing the cheque and its voucher

        public int InsertVchrMaster(IEnvelope entity)
        {
            return Insert("GL_VCHRMASTER", entity);
        }

        public int UpdateVchrMaster(IEnvelope entity)
        {
            return Update("GL_VCHRMASTER", entity, "VM_CO_CODE", "VM_SITE_CODE", "VM_YEAR", "VM_PER", "VM_VCHR_TYPE", "VM_NO");
        }

        public int InsertBankVchrDetail(IEnvelope entity)
        {
            return Insert("GL_VCHRDETAIL", entity);
        }

        public int InsertPayeeVchrDetail(IEnvelope entity)
        {
            return Insert("GL_VCHRDETAIL", entity);
        }

        public int InsertWHTVchrDetail(IEnvelope entity)
        {
            return Insert("GL_VCHRDETAIL", entity);
        }

        public int InsertSTSPVchrDetail(IEnvelope entity)
        {
            return Insert("GL_VCHRDETAIL", entity);
        }

        public int InsertCheque(IEnvelope entity)
        {
            return Insert("GL_CHEQUES", entity);
        }

        public int UpdateCheque(IEnvelope entity)
        {
            return Update("GL_CHEQUES", entity, "CHQ_CO_CODE", "CHQ_YEAR", "CHQ_GL_BANK_CODE", "CHQ_VCHR_TYPE", "CHQ_NO");
        }

        public int InsertChequeDet(IEnvelope entity)
        {
            return Insert("GL_CHEQUEDETAIL", entity);
        }

        public int UpdateChequeDet(IEnvelope entity)
        {
            return Update("GL_CHEQUEDETAIL", entity, "CD_CO_CODE", "CD_YEAR", "CD_GL_BANK_CODE", "CD_CHQ_VCHR_TYPE", "CD_CHQ_NO", "CD_SER_NO");
        }

        public int InsertChequeWhtDetail(IEnvelope entity)
        {
            return Insert("GL_CHQWHTDETAIL", entity);
        }

        public int UpdateChequeWhtDetail(IEnvelope entity)
        {
            return Update("GL_CHQWHTDETAIL", entity, "CWD_CHQ_CO_CODE", "CWD_CHQ_YEAR", "CWD_CHQ_BANK_ACC", "CWD_CHQ_VCHR_TYPE", "CWD_CHQ_NO", "CWD_SER_NO");
        }

        public int InsertChequeAdvice(IEnvelope entity)
        {
            return Insert("GL_CHQADVICE", entity);
        }

        public int UpdateChequeAdvice(IEnvelope entity)
        {
            return Update("GL_CHQADVICE", entity, "CAD_CO_CODE", "CAD_YEAR", "CAD_GL_BANK_CODE", "CAD_CHQ_VCHR_TYPE", "CAD_CHQNO", "CAD_SERIAL_NO");
        }

        public int InsertChequeSTSP(IEnvelope entity)
        {
            return Insert("GL_CHQSTSP", entity);
        }

        public int UpdateChequeSTSP(IEnvelope entity)
        {
            return Update("GL_CHQSTSP", entity, "CST_CHQ_CO_CODE", "CST_CHQ_YEAR", "CST_CHQ_BANK_ACC", "CST_VCHR_TYPE", "CST_CHQ_NO", "CST_SER_NO");
        }

        public int InsertDelVchMaster(IEnvelope entity)
        {
            return Insert("GL_DELVCHRMST", entity);
        }

        public int InsertDelVchDetail(IEnvelope entity)
        {
            return Insert("GL_DELVCHRDTL", entity);
        }

        /// <summary>
        /// Keeps the cheque number just written as the bank's last cheque.
        /// </summary>
        public int UpdateBankAccount(string company, string bankCode, string chequeNo)
        {
            return Run("UPDATE GL_BANKACC SET BA_LAST_CHQ_NO = @0 WHERE BA_CO_CODE = @1 AND BA_GL_BANK_CODE = @2", chequeNo, company, bankCode);
        }

        #endregion

        #region Cancel and delete

        /// <summary>
        /// The next serial of the deleted vouchers' record.
        /// </summary>
        public decimal GetMaxSerialNoForCancel(string company, string voucherType, string voucherNo, string year, int period)
        {
            return Amount("SELECT IFNULL(MAX(DVM_SERNO), 0) + 1 FROM GL_DELVCHRMST WHERE DVM_CO_CODE = @0", company);
        }

        /// <summary>
        /// The voucher type's financial-information tag.
        /// </summary>
        public string GetVchFinInforCancel(string voucherType)
        {
            return Text("SELECT VT_FININFO_TAG FROM GL_VCHRTYPE WHERE VT_CO_CODE = @0 AND VT_CODE = @1", Utilities.CompanyCode, voucherType);
        }

        public IEnvelope GetVoucherMasterForCancel(string company, string voucherType, string voucherNo, string year, int period)
        {
            return Select("SELECT * FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0 AND VM_VCHR_TYPE = @1 AND VM_NO = @2 AND VM_YEAR = @3 AND VM_PER = @4", company, voucherType, voucherNo, year, period);
        }

        /// <summary>
        /// The voucher's lines, to be kept among the deleted vouchers; an amount or rate a line
        /// was saved without reads as 0.
        /// </summary>
        public IEnvelope GetVoucherDetailForCancel(string company, string voucherType, string voucherNo, string year, int period)
        {
            IEnvelope _response = Select("SELECT * FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_VCHR_TYPE = @1 AND VD_VCHR_NO = @2 AND VD_YEAR = @3 AND VD_VCHR_PER = @4 ORDER BY VD_TRANS_NO",
                company, voucherType, voucherNo, year, period);
            DataSet ds = _response.GetMaster() as DataSet;
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataColumn column in ds.Tables[0].Columns)
                {
                    if (column.DataType != typeof(decimal))
                        continue;
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        if (row[column] == DBNull.Value)
                            row[column] = 0m;
                    }
                }
            }
            return _response;
        }

        /// <summary>
        /// The voucher's debits and credits by account.
        /// </summary>
        public IEnvelope GetAccSumForCancel(string company, string voucherType, string voucherNo, string year, int period)
        {
            return Select("SELECT D.VD_ACC_CODE, A.CA_NATURE, A.CA_ISNEGATIVE, SUM(IFNULL(D.VD_DR_AMT, 0)) AS DEBIT, SUM(IFNULL(D.VD_CR_AMT, 0)) AS CREDIT FROM GL_VCHRDETAIL D " +
                "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                "WHERE D.VD_CO_CODE = @0 AND D.VD_VCHR_TYPE = @1 AND D.VD_VCHR_NO = @2 AND D.VD_YEAR = @3 AND D.VD_VCHR_PER = @4 GROUP BY D.VD_ACC_CODE, A.CA_NATURE, A.CA_ISNEGATIVE",
                company, voucherType, voucherNo, year, period);
        }

        /// <summary>
        /// A cancelled cheque's voucher stays with no financial effect.
        /// </summary>
        public int UpdateVchrMasterForCancel(string company, string year, int period, string voucherType, string voucherNo)
        {
            return Run("UPDATE GL_VCHRMASTER SET VM_FIN_EFFECT = '0', VM_MODIFIEDWHEN = NOW() WHERE VM_CO_CODE = @0 AND VM_YEAR = @1 AND VM_PER = @2 AND VM_VCHR_TYPE = @3 AND VM_NO = @4",
                company, year, period, voucherType, voucherNo);
        }

        /// <summary>
        /// A deleted cheque's voucher is marked deleted.
        /// </summary>
        public int UpdateVchrMasterForDelete(string company, string year, int period, string voucherType, string voucherNo)
        {
            return Run("UPDATE GL_VCHRMASTER SET VM_DELETED = '1', VM_MODIFIEDWHEN = NOW() WHERE VM_CO_CODE = @0 AND VM_YEAR = @1 AND VM_PER = @2 AND VM_VCHR_TYPE = @3 AND VM_NO = @4",
                company, year, period, voucherType, voucherNo);
        }

        /// <summary>
        /// Marks the cheque cancelled ("C").
        /// </summary>
        public int UpdateChequeStatusForCancel(string company, string year, string bankCode, string voucherType, decimal chequeNo)
        {
            return Run("UPDATE GL_CHEQUES SET CHQ_STATUS = 'Cancelled', CHQ_MODIFIEDWHEN = NOW() WHERE CHQ_CO_CODE = @0 AND CHQ_YEAR = @1 AND CHQ_GL_BANK_CODE = @2 AND CHQ_VCHR_TYPE = @3 AND CHQ_NO = @4",
                company, year, bankCode, voucherType, chequeNo);
        }

        public int DeleteAllVoucherDetails(string company, string year, int period, string voucherType, string voucherNo)
        {
            return Run("DELETE FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_YEAR = @1 AND VD_VCHR_PER = @2 AND VD_VCHR_TYPE = @3 AND VD_VCHR_NO = @4",
                company, year, period, voucherType, voucherNo);
        }

        public int DeleteVoucherMaster(string company, string year, int period, string voucherType, string voucherNo)
        {
            return Run("DELETE FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0 AND VM_YEAR = @1 AND VM_PER = @2 AND VM_VCHR_TYPE = @3 AND VM_NO = @4",
                company, year, period, voucherType, voucherNo);
        }

        public int DeleteCheque(string company, string year, string bankCode, string voucherType, decimal chequeNo)
        {
            return Run("DELETE FROM GL_CHEQUES WHERE CHQ_CO_CODE = @0 AND CHQ_YEAR = @1 AND CHQ_GL_BANK_CODE = @2 AND CHQ_VCHR_TYPE = @3 AND CHQ_NO = @4",
                company, year, bankCode, voucherType, chequeNo);
        }

        public int DeleteChequeDetailForCancel(string company, string year, string bankCode, string voucherType, decimal chequeNo)
        {
            return Run("DELETE FROM GL_CHEQUEDETAIL WHERE CD_CO_CODE = @0 AND CD_YEAR = @1 AND CD_GL_BANK_CODE = @2 AND CD_CHQ_VCHR_TYPE = @3 AND CD_CHQ_NO = @4",
                company, year, bankCode, voucherType, chequeNo);
        }

        public int DeleteReferenceForCancel(string company, string year, string bankCode, string voucherType, decimal chequeNo)
        {
            return Run("DELETE FROM GL_CHQADVICE WHERE CAD_CO_CODE = @0 AND CAD_YEAR = @1 AND CAD_GL_BANK_CODE = @2 AND CAD_CHQ_VCHR_TYPE = @3 AND CAD_CHQNO = @4",
                company, year, bankCode, voucherType, chequeNo);
        }

        public int DeleteSTSPForCancel(string company, string year, string bankCode, string voucherType, decimal chequeNo)
        {
            return Run("DELETE FROM GL_CHQSTSP WHERE CST_CHQ_CO_CODE = @0 AND CST_CHQ_YEAR = @1 AND CST_CHQ_BANK_ACC = @2 AND CST_VCHR_TYPE = @3 AND CST_CHQ_NO = @4",
                company, year, bankCode, voucherType, chequeNo);
        }

        public int DeleteWhtDetailForCancel(string company, string year, string bankCode, string voucherType, decimal chequeNo)
        {
            return Run("DELETE FROM GL_CHQWHTDETAIL WHERE CWD_CHQ_CO_CODE = @0 AND CWD_CHQ_YEAR = @1 AND CWD_CHQ_BANK_ACC = @2 AND CWD_CHQ_VCHR_TYPE = @3 AND CWD_CHQ_NO = @4",
                company, year, bankCode, voucherType, chequeNo);
        }

        /// <summary>
        /// Removes one withholding tax type from the cheque.
        /// </summary>
        public int DeleteWhtDetail(string company, string year, string bankCode, string voucherType, decimal chequeNo, string whtType)
        {
            return Run("DELETE FROM GL_CHQWHTDETAIL WHERE CWD_CHQ_CO_CODE = @0 AND CWD_CHQ_BANK_ACC = @1 AND CWD_CHQ_VCHR_TYPE = @2 AND CWD_CHQ_NO = @3 AND CWD_WHT_TYPE = @4",
                company, bankCode, voucherType, chequeNo, whtType);
        }

        #endregion

        #region Statements

        /// <summary>
        /// The voucher lines of the cheque's voucher on the account the cheque names in the
        /// column given, with the voucher's narration and the account, cost centre, party and
        /// analysis titles, as a table of the name given.
        /// </summary>
        private IEnvelope VoucherLines(string tableName, string accountColumn, string company, string year, decimal voucherPeriod, decimal chequeNo, string voucherType)
        {
            return Named(tableName, "SELECT D.*, M.VM_NO, M.VM_DESC, A.CA_ACC_CODE_MASK, A.CA_TITLE, A.CA_LVL, CC.CC_COSTCNTR_CODE_MASK, CC.CC_DESC, PS.PS_PARTY_DESC, " +
                "N1.AN1_DESC, N2.AN2_DESC, N3.AN3_DESC, N4.AN4_DESC, N5.AN5_DESC FROM GL_CHEQUES C " +
                "JOIN GL_VCHRDETAIL D ON D.VD_CO_CODE = C.CHQ_CO_CODE AND D.VD_YEAR = C.CHQ_YEAR AND D.VD_VCHR_PER = C.CHQ_VCHR_PER AND D.VD_VCHR_TYPE = C.CHQ_VCHR_TYPE " +
                "AND D.VD_VCHR_NO = C.CHQ_VCHR_NO AND D.VD_ACC_CODE = " + accountColumn + " " +
                "JOIN GL_VCHRMASTER M ON M.VM_CO_CODE = D.VD_CO_CODE AND M.VM_YEAR = D.VD_YEAR AND M.VM_PER = D.VD_VCHR_PER AND M.VM_VCHR_TYPE = D.VD_VCHR_TYPE AND M.VM_NO = D.VD_VCHR_NO " +
                "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                "LEFT JOIN GL_COSTCNTR CC ON CC.CC_CO_CODE = D.VD_CO_CODE AND CC.CC_COSTCNTR_CODE = D.VD_COSTCNTR_CODE " +
                "LEFT JOIN GL_PARTYSTP PS ON PS.PS_CO_CODE = D.VD_CO_CODE AND PS.PS_PARTY_CODE = D.VD_PARTY_CODE " +
                "LEFT JOIN GL_ANALYSIS1 N1 ON N1.AN1_CO_CODE = D.VD_CO_CODE AND N1.AN1_CODE = D.VD_ANALYSIS1 " +
                "LEFT JOIN GL_ANALYSIS2 N2 ON N2.AN2_CO_CODE = D.VD_CO_CODE AND N2.AN2_CODE = D.VD_ANALYSIS2 " +
                "LEFT JOIN GL_ANALYSIS3 N3 ON N3.AN3_CO_CODE = D.VD_CO_CODE AND N3.AN3_CODE = D.VD_ANALYSIS3 " +
                "LEFT JOIN GL_ANALYSIS4 N4 ON N4.AN4_CO_CODE = D.VD_CO_CODE AND N4.AN4_CODE = D.VD_ANALYSIS4 " +
                "LEFT JOIN GL_ANALYSIS5 N5 ON N5.AN5_CO_CODE = D.VD_CO_CODE AND N5.AN5_CODE = D.VD_ANALYSIS5 " +
                "WHERE C.CHQ_CO_CODE = @0 AND C.CHQ_YEAR = @1 AND C.CHQ_VCHR_PER = @2 AND C.CHQ_NO = @3 AND C.CHQ_VCHR_TYPE = @4 ORDER BY D.VD_TRANS_NO",
                company, year, voucherPeriod, chequeNo, voucherType);
        }

        /// <summary>
        /// The rows of a statement as a table of the name the page looks it up by.
        /// </summary>
        private IEnvelope Named(string tableName, string sql, params object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = MasterTableDL.Select(sql, values);
                ds.Tables[0].TableName = tableName;
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        private IEnvelope Select(string sql, params object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MasterTableDL.Select(sql, values));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        private int Run(string sql, params object[] values)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Execute(sql, values);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private int Number(string sql, params object[] values)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Count(sql, values);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private decimal Amount(string sql, params object[] values)
        {
            decimal result = 0;
            try
            {
                DataSet ds = MasterTableDL.Select(sql, values);
                if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
                    result = Convert.ToDecimal(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private string Text(string sql, params object[] values)
        {
            string result = "";
            try
            {
                DataSet ds = MasterTableDL.Select(sql, values);
                if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
                    result = Convert.ToString(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private int Insert(string table, IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Insert(table, entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private int Update(string table, IEnvelope entity, params string[] keys)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Update(table, entity.GetMaster(), keys);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    

        #region Opening items

        /// <summary>
        /// The voucher types of the current company.
        /// </summary>
        public IEnvelope GetVoucherType()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherTypeDL().GetAllByCompany(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// 1 when the date is closed and locked, 0 when it is open.
        /// </summary>
        public int CheckClosedDate(DateTime date, string appCode)
        {
            int result = 0;
            try
            {
                result = new ClosedDatesDL().GetWhere("CD_DATE = @0 AND CD_LOCK = '1'", new object[] { date.Date }).Tables[0].Rows.Count > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// True when the account (raw code) is a detail account of the company, one with no
        /// accounts under it.
        /// </summary>
        public bool ChkDetailCode(string companyCode, string accountCode)
        {
            bool result = false;
            try
            {
                result = new VoucherTypeDL().CountChildAccounts(companyCode, accountCode) == 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// "1" for an active account (raw code) of the company, "0" for an inactive or unknown one.
        /// </summary>
        public string ValidateInactiveAccCode(string companyCode, string accountCode)
        {
            string result = "0";
            try
            {
                result = MasterTableDL.Count("SELECT COUNT(*) FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE = @1 AND IFNULL(CA_ACTIVE_TAG, '1') <> '0'",
                    companyCode, accountCode) > 0 ? "1" : "0";
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    

        #region Preferences

        /// <summary>
        /// The user value of the preference property of the program in the current company and
        /// site; empty when it is not set.
        /// </summary>
        public string GetPrefPerm(string appCode, string prgCode, string propertyCode)
        {
            string result = "";
            try
            {
                DataSet ds = SchemaSql.Select("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_SITE_CODE = @1 AND PD_APPCODE = @2 AND PD_PRGCODE = @3 AND PD_PROPERTYCODE = @4",
                    Utilities.CompanyCode, Utilities.SiteCode, appCode, prgCode, propertyCode);
                if (ds.Tables[0].Rows.Count > 0)
                    result = Convert.ToString(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    

        #region Supplier payment

        /// <summary>
        /// The supplier's withholding-tax total of the year for the tax type (table
        /// "AP_SUPP_WHT"); no row while nothing has been paid to it.
        /// </summary>
        public IEnvelope GetSupplierWithHolding(string whtType, string year, string supplier, string company)
        {
            IEnvelope _response = Select("SELECT ASW_CO_CODE, ASW_CUST_CODE, ASW_CUST_TYPE, ASW_WHT_TYPE, ASW_YEAR, ASW_WHT_AMT FROM AP_SUPP_WHT " +
                "WHERE ASW_CO_CODE = @0 AND ASW_CUST_CODE = @1 AND ASW_WHT_TYPE = @2 AND ASW_YEAR = @3", company, supplier, whtType, year);
            DataSet ds = (DataSet)_response.GetMaster();
            if (ds != null && ds.Tables.Count > 0)
                ds.Tables[0].TableName = "AP_SUPP_WHT";
            return _response;
        }

        /// <summary>
        /// The date of the last supplier payment of the period; the period's first day while it
        /// has none.
        /// </summary>
        public string GetChequeLastDate(string company, string year, int period)
        {
            return Text("SELECT COALESCE((SELECT MAX(PAY_DT) FROM AP_PAYMENTMST WHERE PAY_COCODE = @0 AND PAY_YEAR = @1 AND PAY_PERIOD = @2), " +
                "(SELECT CL_ST_DT FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 AND CL_PER = @2))", company, year, period);
        }

        /// <summary>
        /// The date of the last cheque of the period; the period's first day while it has none.
        /// </summary>
        public string GetChequeDate(string company, string year, int period)
        {
            return Text("SELECT COALESCE((SELECT MAX(CHQ_DT) FROM GL_CHEQUES WHERE CHQ_CO_CODE = @0 AND CHQ_YEAR = @1 AND CHQ_VCHR_PER = @2), " +
                "(SELECT CL_ST_DT FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 AND CL_PER = @2))", company, year, period);
        }

        /// <summary>
        /// The voucher types of the company the user may use: those given to the user, or all
        /// while none is given to the user.
        /// </summary>
        public IEnvelope GetVoucherTypeUserWise(string user, string company)
        {
            return Select("SELECT T.* FROM GL_VCHRTYPE T WHERE T.VT_CO_CODE = @0 AND (T.VT_CODE IN (SELECT VTU_CODE FROM GL_VCHRTYPEUSER WHERE VTU_CO_CODE = @0 AND VTU_USRID = @1) " +
                "OR NOT EXISTS (SELECT 1 FROM GL_VCHRTYPEUSER WHERE VTU_CO_CODE = @0 AND VTU_USRID = @1)) ORDER BY T.VT_CODE", company, user);
        }

        #endregion

        #region Customer receipts

        /// <summary>
        /// The rate of a withholding tax type.
        /// </summary>
        public IEnvelope GetSupplierWhtRate(string whtType)
        {
            return Select("SELECT ST_CODE, ST_DESC, ST_WHT_RATE FROM GL_SUPPTYPE WHERE ST_CO_CODE = @0 AND ST_CODE = @1", Utilities.CompanyCode, whtType);
        }

        #endregion
    }
}

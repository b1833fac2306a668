using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Voucher entry operations.
    /// </summary>
    public partial class VoucherEntry : IDBVoucherEntry
    {
        #region Methods

        /// <summary>
        /// The number of the next default voucher (GL_DFLTACCVCHR) of the company.
        /// </summary>
        public string GetMaxCode()
        {
            string result = "";
            try
            {
                result = new VoucherEntryDL().NextDefaultVoucherNo(Utilities.CompanyCode).ToString();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Voucher entry

        /// <summary>
        /// The numbering of a voucher type: ID "1" when its numbers are given automatically, "0" when typed in.
        /// </summary>
        public IEnvelope autonumber(string voucherType, string companyCode, string siteCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new VoucherEntryDL().GetVoucherType(companyCode, voucherType);
                _response.ID = ds.Tables[0].Rows.Count > 0 && Convert.ToString(ds.Tables[0].Rows[0]["VT_AUTO_NO"]) == "1" ? "1" : "0";
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The default voucher lines of every voucher type of the company.
        /// </summary>
        public IEnvelope GetGL_DfltAccVchrs(string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetDefaultVouchers(companyCode, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The default voucher lines kept for a voucher type ("Generic" for the ones of every type).
        /// </summary>
        public IEnvelope GetGL_DfltAccVchrs(string companyCode, string voucherType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetDefaultVouchers(companyCode, voucherType));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The lines of one default voucher.
        /// </summary>
        public IEnvelope GetDefultVOucher(string voucherType, string voucherNo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetDefaultVoucher(Utilities.CompanyCode, voucherType, voucherNo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Stores one default voucher line (GL_DFLTACCVCHR in the master).
        /// </summary>
        public int CreateDefaultVoucher(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().Insert("GL_DFLTACCVCHR", entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// One page of the default vouchers; the detail is the number of all of them.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string code, string title)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(new VoucherEntryDL().GetDefaultVoucherPage(Utilities.CompanyCode, pageIndex, pageSize, code, title, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The protected account ranges of a voucher type (GL_PROTECACC).
        /// </summary>
        public IEnvelope GetProtecAccounts_All(string companyCode, string voucherType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetProtectedAccounts(companyCode, voucherType));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The protected account ranges of a voucher type that hold an account (GL_PROTECACC).
        /// </summary>
        public IEnvelope GetProtecAccounts(string companyCode, string accountFrom, string accountTo, string voucherType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetProtectedAccounts(companyCode, accountFrom, accountTo, voucherType));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// An empty voucher header table (GL_VCHRMASTER) for a new voucher.
        /// </summary>
        public IEnvelope GetVoucherMaster()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetMaster("", "", "", 0, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The header of a voucher (GL_VCHRMASTER).
        /// </summary>
        public IEnvelope GetVoucherMaster(string companyCode, string voucherType, string year, int period, string voucherNo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetMaster(companyCode, voucherType, year, period, voucherNo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// An empty voucher line table (GL_VCHRDETAIL with the titles the grid shows) for a new voucher.
        /// </summary>
        public IEnvelope GetVoucherDetail()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetDetail("", "", "", 0, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The lines of a voucher with the titles the grid shows (GL_VCHRDETAIL).
        /// </summary>
        public IEnvelope GetVoucherDetail(string companyCode, string voucherType, string year, int period, string voucherNo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetDetail(companyCode, voucherType, year, period, voucherNo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The message that a line would turn the balance of an account that may not go negative
        /// against its nature (C for credit, else debit); empty when the balance stays right. The
        /// old amounts are those of the line as stored, when it is being edited.
        /// </summary>
        public IEnvelope GetVoucherDetail(string companyCode, string accountCode, string nature, decimal creditAmount, decimal debitAmount, decimal oldCreditAmount, decimal oldDebitAmount)
        {
            IEnvelope _response = new Envelope();
            try
            {
                decimal balance = new VoucherEntryDL().GetBalance(companyCode, accountCode) - oldDebitAmount + oldCreditAmount + debitAmount - creditAmount;
                bool credit = nature == "C" || nature == "2";
                _response.Message = (credit ? balance > 0 : balance < 0) ? "Balance of account " + accountCode + " can not be negative" : "";
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.Message = "";
            }
            return _response;
        }

        /// <summary>
        /// An empty attached-document table (GL_VCHRREFDOC) for a new voucher.
        /// </summary>
        public IEnvelope GetVoucherDoc()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetDocuments("", "", "", 0, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The documents attached to a voucher (GL_VCHRREFDOC).
        /// </summary>
        public IEnvelope GetVoucherDoc(string companyCode, string voucherType, string year, int period, string voucherNo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetDocuments(companyCode, voucherType, year, period, voucherNo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The voucher types the current user is authorised for (VTU_CODE).
        /// </summary>
        public IEnvelope GetVocuherForVerification()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetUserVoucherTypes(Utilities.CompanyCode, Utilities.User));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The currencies of the company (GL_CURRRATE), by reporting currency number.
        /// </summary>
        public IEnvelope GetGLConfigureCurrencies()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetCurrencies(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The exchange rates of a period (GL_CURRPERIODWISE).
        /// </summary>
        public IEnvelope GetExchangeRatePerWise(int period, string year)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetPeriodRates(Utilities.CompanyCode, year, period));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The exchange rates of a date (GL_CURRDATEWISE).
        /// </summary>
        public IEnvelope GetExchangeRateDateWise(DateTime date, string year)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetDateRates(Utilities.CompanyCode, year, date));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The preference value (a number) of a property of a program (0 when it is not set).
        /// </summary>
        public dynamic GetLastVchrConfigure(string propertyCode, string programCode)
        {
            short result = 0;
            try
            {
                object value = new VoucherEntryDL().GetPreference(Utilities.CompanyCode, Utilities.SiteCode, programCode, propertyCode);
                result = value == null || Convert.ToString(value) == "" ? (short)0 : Convert.ToInt16(value);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The voucher type (GL_VCHRTYPE), whose VT_INIT_AT_PER_END says how its numbers start again.
        /// </summary>
        public IEnvelope GetPeriodInitialisationValue(string voucherType)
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
        /// The next voucher number of a type in a year.
        /// </summary>
        public object GetMaxVchrMasterYearWiseCode(string companyCode, string voucherType, string year)
        {
            object result = null;
            try
            {
                result = new VoucherEntryDL().GetMaxVoucherNo(companyCode, voucherType, year, null, null) + 1;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The next voucher number of a type in a period.
        /// </summary>
        public object GetMaxVchrMasterperiodWiseCode(string companyCode, string voucherType, string year, int period)
        {
            object result = null;
            try
            {
                result = new VoucherEntryDL().GetMaxVoucherNo(companyCode, voucherType, year, period, null) + 1;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The next voucher number of a type on a date.
        /// </summary>
        public object GetMaxVchrMasterDateWiseCode(string companyCode, string voucherType, string year, int period, DateTime date)
        {
            object result = null;
            try
            {
                result = new VoucherEntryDL().GetMaxVoucherNo(companyCode, voucherType, year, period, date) + 1;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// True when the date is closed and locked (GL_CLOSEDDT).
        /// </summary>
        public bool CheckClosedDate(DateTime date)
        {
            bool result = false;
            try
            {
                result = new VoucherEntryDL().GetClosedDate(date).Tables[0].Rows.Count > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The message that the current period is closed; empty when it is open.
        /// </summary>
        public IEnvelope Period_Validation()
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new VoucherEntryDL().GetPeriod(Utilities.CompanyCode, Utilities.Curr_Year, Utilities.Curr_Per);
                string closed = ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0]["CL_CLOSED"]) : "";
                _response.Message = closed == "1" ? "Period is temporarily closed" : closed == "2" ? "Period is permanently closed" : "";
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The dates (VD_DT) of the lines of a voucher.
        /// </summary>
        public IEnvelope GetMaxDate(string voucherType, string voucherNo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetLineDates(Utilities.CompanyCode, voucherType, voucherNo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The next serial number of the voucher change log.
        /// </summary>
        public object GetMaxLog(int step, string table)
        {
            object result = null;
            try
            {
                result = new VoucherEntryDL().NextSerial("GL_TRACK_LOG", "TL_SEQNO");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Stores a voucher header (GL_VCHRMASTER in the master): 1 when stored.
        /// </summary>
        public int Create(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().Insert("GL_VCHRMASTER", entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Writes a voucher header (GL_VCHRMASTER in the master) and the change log row in the detail, if any: 1 when written.
        /// </summary>
        public int updateVchrMaster(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_VCHRMASTER row = (GL_VCHRMASTER)entity.GetMaster();
                result = new VoucherEntryDL().UpdateMaster(row);
                if (entity.GetDetail() != null)
                {
                    new VoucherEntryDL().Insert("GL_TRACK_LOG", entity.GetDetail());
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Stores a voucher line (GL_VCHRDETAIL in the master): 1 when stored.
        /// </summary>
        public int CreateVoucher(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().Insert("GL_VCHRDETAIL", entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Writes a voucher line (GL_VCHRDETAIL in the master), found by its voucher and line number.
        /// </summary>
        public int UpdateVchrDetail(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().UpdateDetail(entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Removes a voucher line (GL_VCHRDETAIL in the master).
        /// </summary>
        public int Delete(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_VCHRDETAIL row = (GL_VCHRDETAIL)entity.GetMaster();
                result = new VoucherEntryDL().DeleteDetail(row.VD_CO_CODE, row.VD_VCHR_TYPE, row.VD_YEAR, row.VD_VCHR_PER ?? 0, row.VD_VCHR_NO, row.VD_TRANS_NO ?? 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Stores a document attached to a voucher (GL_VCHRREFDOC in the master).
        /// </summary>
        public int CreateDoc(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().Insert("GL_VCHRREFDOC", entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Writes a document attached to a voucher (GL_VCHRREFDOC in the master).
        /// </summary>
        public int Update(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().UpdateDocument(entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Removes a document attached to a voucher (GL_VCHRREFDOC in the master).
        /// </summary>
        public int Delete_Doc(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_VCHRREFDOC row = (GL_VCHRREFDOC)entity.GetMaster();
                result = new VoucherEntryDL().DeleteDocument(row.VRD_CO_CODE, row.VRD_VCHR_TYPE, row.VRD_YEAR, row.VRD_PER ?? 0, row.VRD_VCHRNO, row.VRD_SER_NO ?? 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
        #region Voucher list

        /// <summary>
        /// Posts a voucher (GL_VCHRMASTER in the master with its key, VM_PST_TAG, VM_POSTEDBY and
        /// VM_POSTEDWHEN) and its lines: 1 when posted.
        /// </summary>
        public int Posting(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_VCHRMASTER row = (GL_VCHRMASTER)entity.GetMaster();
                result = new VoucherEntryDL().SetStatus(row.VM_CO_CODE, row.VM_VCHR_TYPE, row.VM_YEAR, row.VM_PER ?? 0, row.VM_NO,
                    "VM_PST_TAG = @5, VM_POSTEDBY = @6, VM_POSTEDWHEN = @7, VM_MODIFIEDBY = @6, VM_MODIFIEDWHEN = @7", "VD_PST_TAG = @5",
                    row.VM_PST_TAG, row.VM_POSTEDBY, row.VM_POSTEDWHEN ?? DateTime.Now);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Verifies the vouchers listed in the master (a DataSet whose GL_VCHRMASTER table holds
        /// VM_NO, VM_VCHRTYPE, VM_CO_CODE, VM_SITE_CODE, VM_YEAR, VM_PER); the message says how it
        /// went.
        /// </summary>
        public IEnvelope Verification(IEnvelope entity)
        {
            return SetVerified(entity, "1", "Voucher Verified Successfully");
        }

        /// <summary>
        /// Takes the verification off the vouchers listed in the master, as Verification.
        /// </summary>
        public IEnvelope UnVerification(IEnvelope entity)
        {
            return SetVerified(entity, "0", "Voucher Unverified Successfully");
        }

        private IEnvelope SetVerified(IEnvelope entity, string verified, string message)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = (DataSet)entity.GetMaster();
                int count = 0;
                foreach (DataRow row in ds.Tables["GL_VCHRMASTER"].Rows)
                {
                    count += new VoucherEntryDL().SetStatus(Convert.ToString(row["VM_CO_CODE"]), Convert.ToString(row["VM_VCHRTYPE"]), Convert.ToString(row["VM_YEAR"]),
                        Convert.ToDecimal(row["VM_PER"]), Convert.ToString(row["VM_NO"]), "VM_VERIFIED = @5, VM_VERUSR_HIST = @6, VM_MODIFIEDBY = @6, VM_MODIFIEDWHEN = @7",
                        "VD_VERIFIED = @5", verified, Utilities.User, DateTime.Now);
                }
                _response.Message = count > 0 ? message : "No voucher was changed";
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.Message = "Voucher could not be changed";
            }
            return _response;
        }

        /// <summary>
        /// "1" when the current user may verify the vouchers of the type in the ID
        /// (VTU_ALLOWVERIFY), "0" otherwise.
        /// </summary>
        public string tag(IEnvelope entity)
        {
            string result = "0";
            try
            {
                DataSet ds = new VoucherEntryDL().GetUserVoucherTypes(Utilities.CompanyCode, Utilities.User);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (Convert.ToString(row["VTU_CODE"]) == entity.ID && Convert.ToString(row["VTU_ALLOWVERIFY"]) == "1")
                    {
                        result = "1";
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// A voucher's header (master, GL_VCHRMASTER) and lines (detail, GL_VCHRDETAIL); _ID is
        /// the serial number of the last deleted voucher.
        /// </summary>
        public IEnvelope GetDetailsAndMaster(string voucherType, string voucherNo, string companyCode, string siteCode, string year, int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                VoucherEntryDL dl = new VoucherEntryDL();
                _response.SetMaster(dl.GetMaster(companyCode, voucherType, year, period, voucherNo));
                _response.SetDetail(dl.GetDetail(companyCode, voucherType, year, period, voucherNo));
                _response._ID = dl.NextSerial("GL_DELVCHRMST", "DVM_SERNO") - 1;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Keeps the header of a voucher being deleted (GL_DELVCHRMST in the master).
        /// </summary>
        public int SaveMaster_Del(string voucherNo, string voucherType, IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().Insert("GL_DELVCHRMST", entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Keeps a line of a voucher being deleted (GL_DELVCHRDTL in the detail).
        /// </summary>
        public int SaveDetils_Del(string voucherNo, string voucherType, IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().Insert("GL_DELVCHRDTL", entity.GetDetail());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Removes the voucher whose deleted copy is in the master (GL_DELVCHRMST): its header,
        /// lines and documents.
        /// </summary>
        public int DeleteVocuher(string voucherNo, string voucherType, IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_DELVCHRMST row = (GL_DELVCHRMST)entity.GetMaster();
                result = new VoucherEntryDL().DeleteVoucher(row.DVM_CO_CODE, voucherType, row.DVM_YEAR, row.DVM_PER ?? 0, voucherNo);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
        #region Voucher verification

        /// <summary>
        /// The unposted vouchers of a type ("All Vocuher": every type) in the current year and
        /// period whose narration holds the filter: all ("2"), verified ("1") or unverified ("0").
        /// </summary>
        public IEnvelope GridPopulationResultMaster(int pageIndex, int pageSize, string voucherType, string description, string verifyTag)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new VoucherEntryDL().GetVoucherHeaders(Utilities.CompanyCode, Utilities.Curr_Year, Utilities.Curr_Per,
                    voucherType == "All Vocuher" ? null : voucherType, verifyTag == "2" ? null : verifyTag, true, description);
                _response.SetMaster(ds);
                _response.SetDetail(ds.Tables[0].Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The lines of a voucher of a type ("All Vocuher": any type) in a year and period.
        /// </summary>
        public IEnvelope GetVoucherMasterDetail(string voucherType, string voucherNo, string year, int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetVoucherLines(Utilities.CompanyCode, voucherType == "All Vocuher" ? null : voucherType, voucherNo, year, period));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Exchange rates

        /// <summary>
        /// How the exchange rates are kept (PAR_EXCH_RATE_BASE): 1 by period, 2 by date.
        /// </summary>
        public object GetParExchRateBase()
        {
            object result = null;
            try
            {
                DataSet ds = new Re_CalculateDL().GetParameters(Utilities.SiteCode);
                result = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0]["PAR_EXCH_RATE_BASE"] : null;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    
    }
}

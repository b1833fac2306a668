using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.AP;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the supplier bills.
    /// </summary>
    public partial class Bills_BL : IBLBills
    {
        #region Numbering

        /// <summary>
        /// The numbering settings of the document: auto-numbering, period-wise start, mask,
        /// prefix and type of each of its document types.
        /// </summary>
        public IEnvelope GetBillAutoGen(string docNo, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BillsDL().GetAutoGen(docNo, companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The highest number after the prefix used in the period; empty when none.
        /// </summary>
        public string GetMaximumDoc(string companyCode, string siteCode, string year, int period, string docType, string prefix)
        {
            return MaximumNo(companyCode, siteCode, year, period, prefix);
        }

        /// <summary>
        /// The highest number after the prefix used in the year; empty when none.
        /// </summary>
        public string GetMaximumDoc(string companyCode, string siteCode, string year, string docType, string prefix)
        {
            return MaximumNo(companyCode, siteCode, year, null, prefix);
        }

        /// <summary>
        /// The highest number used in the period; empty when none.
        /// </summary>
        public string GetMaximumDocNoPrefix(string companyCode, string siteCode, string year, int period, string docType)
        {
            return MaximumNo(companyCode, siteCode, year, period, "");
        }

        /// <summary>
        /// The highest number used in the year; empty when none.
        /// </summary>
        public string GetMaximumDocNoPrefix(string companyCode, string siteCode, string year, string docType)
        {
            return MaximumNo(companyCode, siteCode, year, null, "");
        }

        /// <summary>
        /// True when a bill of the period already has the number.
        /// </summary>
        public bool CountMasterBillPeriod(string companyCode, string siteCode, string year, int period, string billNo)
        {
            bool result = false;
            try
            {
                result = new BillsDL().CountBills(companyCode, siteCode, year, period, billNo) > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// True when a bill of the year already has the number.
        /// </summary>
        public bool CountMasterBillYear(string companyCode, string siteCode, string year, string billNo)
        {
            bool result = false;
            try
            {
                result = new BillsDL().CountBills(companyCode, siteCode, year, null, billNo) > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private string MaximumNo(string companyCode, string siteCode, string year, int? period, string prefix)
        {
            string result = "";
            try
            {
                result = new BillsDL().GetMaximumNo(companyCode, siteCode, year, period, prefix);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Enquiry

        /// <summary>
        /// The bills of the company's current year (table "Bill"), each with its amount, what its
        /// payments settled and its open balance.
        /// </summary>
        public IEnvelope GetAll(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BillsDL().GetBillList(Utilities.CompanyCode, Utilities.SiteCode, Utilities.Curr_Year, "0", "9", "0", "1", null, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The open balance of the bill: its net amount less what payments have settled of it.
        /// </summary>
        public decimal getbillinfo(string companyCode, string siteCode, string year, int period, string billNo)
        {
            decimal result = 0;
            try
            {
                result = new BillsDL().GetOpenBalance(companyCode, siteCode, year, period, billNo);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The bills of the current year whose verified and posted tags fall in the ranges and
        /// whose date falls in the dates given (an empty date leaves that end open).
        /// </summary>
        public IEnvelope GetSelectRecord(string frVerified, string toVerified, string frPosted, string toPosted, string dateTo, string dateFrom)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DateTime? from = string.IsNullOrWhiteSpace(dateFrom) ? (DateTime?)null : Convert.ToDateTime(dateFrom);
                DateTime? to = string.IsNullOrWhiteSpace(dateTo) ? (DateTime?)null : Convert.ToDateTime(dateTo);
                _response.SetMaster(new BillsDL().GetBillList(Utilities.CompanyCode, Utilities.SiteCode, Utilities.Curr_Year, frVerified, toVerified, frPosted, toPosted, from, to));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion
    

        #region Verification

        /// <summary>
        /// The verification levels (DSV_VERLVL) of the program in the document setup of the
        /// current company.
        /// </summary>
        public IEnvelope GetBillLvl(int programId)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BillsDL().GetVerifyLevels(Utilities.CompanyCode, programId));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Bill entry

        /// <summary>
        /// "1" when the document is set up (PKG_DOCSETUP) to make its GL voucher, else "0".
        /// </summary>
        public string GetGLInteg(decimal programId)
        {
            return Text("SELECT CASE WHEN COUNT(*) > 0 THEN '1' ELSE '0' END FROM PKG_DOCSETUP_DTL WHERE DSD_CO_CODE = @0 AND DSD_DOCID = @1 AND COALESCE(DSD_VCHRTYPE, '') <> ''",
                Utilities.CompanyCode, programId);
        }

        /// <summary>
        /// The highest verification level of the user in the document setup of the program;
        /// empty when the user has none.
        /// </summary>
        public string GetVerificationLvl(decimal programId, string user)
        {
            return Text("SELECT MAX(DSV_VERLVL) FROM PKG_DOCSETUP_VER WHERE DSV_CO_CODE = @0 AND DSV_PRGID = @1 AND DSV_USERID = @2", Utilities.CompanyCode, programId, user);
        }

        /// <summary>
        /// The document types of the program (PKG_DOCSETUP_DTL); with a level other than "All",
        /// those of the users of that verification level.
        /// </summary>
        public IEnvelope GetDocType(decimal programId, string level, string companyCode)
        {
            bool all = string.IsNullOrEmpty(level) || level == "All";
            return Rows("PKG_DOCSETUP_DTL", "SELECT * FROM PKG_DOCSETUP_DTL WHERE DSD_CO_CODE = @0 AND DSD_DOCID = @1" +
                (all ? "" : " AND EXISTS (SELECT 1 FROM PKG_DOCSETUP_VER WHERE DSV_CO_CODE = @0 AND DSV_PRGID = @1 AND DSV_VERLVL = @2)") + " ORDER BY DSD_TYPE_CODE",
                companyCode, programId, level ?? "");
        }

        /// <summary>
        /// The type code of the program's document named so; the first type code when none is.
        /// </summary>
        public string GetCategoryWiseDocument(decimal programId, string docName, string companyCode)
        {
            return Text("SELECT DSD_TYPE_CODE FROM PKG_DOCSETUP_DTL WHERE DSD_CO_CODE = @0 AND DSD_DOCID = @1 ORDER BY DSD_DOCNAME = @2 DESC, DSD_TYPE_CODE LIMIT 1",
                companyCode, programId, docName ?? "");
        }

        /// <summary>
        /// The voucher types a bill of the document type may make: the one its document setup
        /// names, or all the company's when it names none.
        /// </summary>
        public IEnvelope GetVoucherDocWise(string docType, string companyCode)
        {
            return Rows("GL_VCHRTYPE", "SELECT VT_CODE, VT_TITLE FROM GL_VCHRTYPE WHERE VT_CO_CODE = @0 AND (VT_CODE IN (SELECT DSD_VCHRTYPE FROM PKG_DOCSETUP_DTL WHERE DSD_CO_CODE = @0 AND DSD_DOCID = 195 AND DSD_TYPE_CODE = @1)" +
                " OR NOT EXISTS (SELECT 1 FROM PKG_DOCSETUP_DTL WHERE DSD_CO_CODE = @0 AND DSD_DOCID = 195 AND DSD_TYPE_CODE = @1 AND COALESCE(DSD_VCHRTYPE, '') <> '')) ORDER BY VT_CODE",
                companyCode, docType ?? "");
        }

        /// <summary>
        /// The detail customers and suppliers of the company (codes and titles).
        /// </summary>
        public IEnvelope GetRevenueType()
        {
            return Rows("AP_CUSTSUPPLIER", "SELECT CST_CODE, CST_TITLE, CST_TYPE FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CST_GRPDTL = 'D' ORDER BY CST_CODE", Utilities.CompanyCode);
        }

        /// <summary>
        /// The supplier with the code (dashes of its mask left out).
        /// </summary>
        public IEnvelope GetDataBySupplier(string supplier)
        {
            return Rows("AP_CUSTSUPPLIER", "SELECT * FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CST_CODE = @1 AND CST_TYPE = '2'", Utilities.CompanyCode, (supplier ?? "").Replace("-", ""));
        }

        /// <summary>
        /// The party (sub-ledger) with the code.
        /// </summary>
        public IEnvelope GetDataByCodeSL(string partyCode)
        {
            return Rows("GL_PARTYSTP", "SELECT * FROM GL_PARTYSTP WHERE PS_CO_CODE = @0 AND PS_PARTY_CODE = @1", Utilities.CompanyCode, partyCode ?? "");
        }

        /// <summary>
        /// "0" when the supplier is inactive, else "1".
        /// </summary>
        public string ValidateInactiveAccCode(string companyCode, string supplier)
        {
            return Text("SELECT CASE WHEN COUNT(*) > 0 THEN '0' ELSE '1' END FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CST_CODE = @1 AND CST_TYPE = '2' AND COALESCE(CST_ACTIVE, '1') = '0'",
                companyCode, supplier);
        }

        /// <summary>
        /// True when a bill of the company already has the supplier's invoice number.
        /// </summary>
        public bool CheckifDuplcateInvoiceByNumber(string invoice)
        {
            return Text("SELECT COUNT(*) FROM AP_BILLMST WHERE BM_CO_CODE = @0 AND BM_SUPP_INV = @1", Utilities.CompanyCode, invoice) != "0";
        }

        /// <summary>
        /// True when a bill of the supplier already has the invoice number.
        /// </summary>
        public bool CheckifDuplcateInvoiceBySupplier(string invoice, string supplier)
        {
            return Text("SELECT COUNT(*) FROM AP_BILLMST WHERE BM_CO_CODE = @0 AND BM_SUPP_INV = @1 AND BM_SUPP_CODE = @2", Utilities.CompanyCode, invoice, supplier) != "0";
        }

        /// <summary>
        /// Inserts the bill (AP_BILLMST row in the envelope).
        /// </summary>
        public int InsertBillMaster(IEnvelope envelope)
        {
            return Write(() => new BillsDL().Insert(envelope.GetMaster()));
        }

        /// <summary>
        /// Writes the bill (AP_BILLMST row in the envelope) over the stored one and takes away its
        /// lines, which the page then writes again as they stand.
        /// </summary>
        public int UpdateBillMaster(IEnvelope envelope)
        {
            iSherp_Core.Schema_Classes.AP_BILLMST bill = (iSherp_Core.Schema_Classes.AP_BILLMST)envelope.GetMaster();
            DeleteBillDetails(bill.BM_CO_CODE, bill.BM_SITE_CODE, bill.BM_YEAR, bill.BM_PERIOD ?? 0, bill.BM_NO);
            return Write(() => new BillsDL().UpdateBill(envelope.GetMaster()));
        }

        /// <summary>
        /// Inserts a line of the bill (AP_BILLDTL row in the envelope).
        /// </summary>
        public int InsertBillDetail(IEnvelope envelope)
        {
            return Write(() => new BillsDL().Insert(envelope.GetMaster()));
        }

        /// <summary>
        /// Deletes the lines of the bill.
        /// </summary>
        public int DeleteBillDetails(string companyCode, string siteCode, string year, decimal period, string billNo)
        {
            return Write(() => new BillsDL().Execute("DELETE FROM AP_BILLDTL WHERE BD_CO_CODE = @0 AND BD_SITE_CODE = @1 AND BD_YEAR = @2 AND BD_PERIOD = @3 AND BD_NO = @4",
                companyCode, siteCode, year, period, billNo));
        }

        /// <summary>
        /// Deletes the bill.
        /// </summary>
        public int DeleteBillMaster(string companyCode, string siteCode, string year, decimal period, string billNo)
        {
            return Write(() => new BillsDL().Execute("DELETE FROM AP_BILLMST WHERE BM_CO_CODE = @0 AND BM_SITE_CODE = @1 AND BM_YEAR = @2 AND BM_PERIOD = @3 AND BM_NO = @4",
                companyCode, siteCode, year, period, billNo));
        }

        /// <summary>
        /// The bills of the period whose number starts with the filter, for the list.
        /// </summary>
        public IEnvelope GetDetails(string billNo, string companyCode, string siteCode, string year, decimal period)
        {
            return Result(() => new BillsDL().GetBills(billNo, companyCode, siteCode, year, period, null));
        }

        /// <summary>
        /// The bills of the period and document type whose number starts with the filter.
        /// </summary>
        public IEnvelope GetDetailsDocWise(string billNo, string companyCode, string siteCode, string year, decimal period, string docType)
        {
            return Result(() => new BillsDL().GetBills(billNo, companyCode, siteCode, year, period, docType ?? ""));
        }

        /// <summary>
        /// The bill with each of its lines (table "GL_VOUCHERMASTER").
        /// </summary>
        public IEnvelope GetEditBillDetails(string companyCode, string siteCode, string year, decimal period, string billNo)
        {
            return Result(() => new BillsDL().GetBillLines(companyCode, siteCode, year, period, billNo));
        }

        /// <summary>
        /// The lines of the bill's GL voucher (table "GL_VOUCHER").
        /// </summary>
        public IEnvelope GetEditVchrDetails(string companyCode, string siteCode, string year, decimal period, string voucherNo, string voucherType)
        {
            return Result(() => new BillsDL().GetVoucherLines(companyCode, siteCode, year, period, voucherNo, voucherType));
        }

        /// <summary>
        /// The GL vouchers made for the document (GL_VCHRTRACK).
        /// </summary>
        public IEnvelope GetVchrTrack(string companyCode, string siteCode, string year, decimal period, string docNo, decimal trackType)
        {
            return Rows("GL_VCHRTRACK", "SELECT * FROM GL_VCHRTRACK WHERE VT_COCODE = @0 AND VT_SITECODE = @1 AND VT_YEAR = @2 AND VT_PERIOD = @3 AND VT_DOC_NO = @4 AND VT_DS_DOCNO = @5",
                companyCode, siteCode, year, period, docNo, trackType);
        }

        /// <summary>
        /// Deletes the record of the GL vouchers made for the document.
        /// </summary>
        public int DeleteVchrTrack(string companyCode, string siteCode, string year, decimal period, string docNo, decimal trackType)
        {
            return Write(() => new BillsDL().Execute("DELETE FROM GL_VCHRTRACK WHERE VT_COCODE = @0 AND VT_SITECODE = @1 AND VT_YEAR = @2 AND VT_PERIOD = @3 AND VT_DOC_NO = @4 AND VT_DS_DOCNO = @5",
                companyCode, siteCode, year, period, docNo, trackType));
        }

        /// <summary>
        /// True when payments have settled part of the bill.
        /// </summary>
        public bool CheckifKnockoff(string companyCode, string siteCode, string year, decimal period, string billNo)
        {
            return Text("SELECT COUNT(*) FROM AP_PAYMENTDTL WHERE PAYDTL_PD_CO_CODE = @0 AND PAYDTL_PD_SITE_CODE = @1 AND PAYDTL_PD_YEAR = @2 AND PAYDTL_PD_PERIOD = @3" +
                " AND PAYDTL_PD_NO = @4 AND COALESCE(PAYDTL_SETOFFAMT, 0) <> 0", companyCode, siteCode, year, period, billNo) != "0";
        }

        /// <summary>
        /// True when the bill's lines came from purchases (quantities ordered on them).
        /// </summary>
        public bool CheckifPurchase(string companyCode, string siteCode, string year, decimal period, string billNo)
        {
            return Text("SELECT COUNT(*) FROM AP_BILLDTL WHERE BD_CO_CODE = @0 AND BD_SITE_CODE = @1 AND BD_YEAR = @2 AND BD_PERIOD = @3 AND BD_NO = @4 AND COALESCE(BD_QTY_ORD, 0) <> 0",
                companyCode, siteCode, year, period, billNo) != "0";
        }

        /// <summary>
        /// True when the bill is neither verified nor posted.
        /// </summary>
        public bool GetTagCount(string companyCode, string year, decimal period, string siteCode, string billNo)
        {
            return Text("SELECT COUNT(*) FROM AP_BILLMST WHERE BM_CO_CODE = @0 AND BM_YEAR = @1 AND BM_PERIOD = @2 AND BM_SITE_CODE = @3 AND BM_NO = @4" +
                " AND COALESCE(BM_VER_TAG, '0') = '0' AND COALESCE(BM_PST_TAG, '0') = '0'", companyCode, year, period, siteCode, billNo) != "0";
        }

        /// <summary>
        /// True when the GL voucher has been knocked off against another.
        /// </summary>
        public bool TrackKnockOff(string companyCode, string year, decimal period, string voucherNo, string voucherType)
        {
            return Text("SELECT COUNT(*) FROM GL_TRACKKNOCKOFF WHERE TK_CO_CODE = @0 AND ((TK_YEAR_SRC = @1 AND TK_VCHRNO_SRC = @2 AND TK_VCHRTYPE_SRC = @3)" +
                " OR (TK_YEAR_TGT = @1 AND TK_VCHRNO_TGT = @2 AND TK_VCHRTYPE_TGT = @3))", companyCode, year, voucherNo, voucherType) != "0";
        }

        /// <summary>
        /// The GL voucher's header (GL_VCHRMASTER), with its verified and posted tags.
        /// </summary>
        public IEnvelope isVoucherPosted(string companyCode, string siteCode, string year, decimal period, string voucherNo, string voucherType)
        {
            return Rows("GL_VCHRMASTER", "SELECT * FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0 AND VM_SITE_CODE = @1 AND VM_YEAR = @2 AND VM_PER = @3 AND VM_NO = @4 AND VM_VCHR_TYPE = @5",
                companyCode, siteCode, year, period, voucherNo, voucherType);
        }

        /// <summary>
        /// Sets the bill's verified tag, adding the level and the user to its histories.
        /// </summary>
        public int UpdateMasterVerifyTag(string companyCode, string siteCode, string year, decimal period, string voucherType, string billNo, string verifiedDate, string verifiedNo, string user)
        {
            return Write(() => new BillsDL().Execute("UPDATE AP_BILLMST SET BM_VER_TAG = @6, BM_VER_LVL_HIST = CONCAT(COALESCE(BM_VER_LVL_HIST, ''), @6, ','), BM_USR_HIST = CONCAT(COALESCE(BM_USR_HIST, ''), @7, ',')," +
                " BM_MODIFIEDBY = @7, BM_MODIFIEDWHEN = NOW() WHERE BM_CO_CODE = @0 AND BM_SITE_CODE = @1 AND BM_YEAR = @2 AND BM_PERIOD = @3 AND BM_NO = @5" +
                " AND (@4 = '' OR COALESCE(BM_VCHR_TYPE, '') = @4 OR BM_VCHR_TYPE IS NULL)", companyCode, siteCode, year, period, voucherType ?? "", billNo, string.IsNullOrEmpty(verifiedNo) ? "1" : verifiedNo, user));
        }

        /// <summary>
        /// Sets the bill's posted tag.
        /// </summary>
        public int UpdateDetailVerifyTag(string companyCode, string siteCode, string year, decimal period, string voucherType, string billNo, string postedDate, string user)
        {
            return Write(() => new BillsDL().Execute("UPDATE AP_BILLMST SET BM_PST_TAG = @6, BM_MODIFIEDBY = @7, BM_MODIFIEDWHEN = NOW()" +
                " WHERE BM_CO_CODE = @0 AND BM_SITE_CODE = @1 AND BM_YEAR = @2 AND BM_PERIOD = @3 AND BM_NO = @5 AND (@4 = '' OR COALESCE(BM_VCHR_TYPE, '') = @4 OR BM_VCHR_TYPE IS NULL)",
                companyCode, siteCode, year, period, voucherType ?? "", billNo, string.IsNullOrEmpty(postedDate) ? "0" : "1", user));
        }

        private IEnvelope Rows(string table, string sql, params object[] values)
        {
            return Result(() => new BillsDL().Select(table, sql, values));
        }

        private IEnvelope Result(Func<DataSet> select)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(select());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        private string Text(string sql, params object[] values)
        {
            string result = "";
            try
            {
                DataSet ds = new BillsDL().Select("Result", sql, values);
                if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
                    result = Convert.ToString(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private int Write(Func<int> write)
        {
            int result = 0;
            try
            {
                result = write();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Customer receipts

        /// <summary>
        /// The customer with its linked GL account (CST_LNKCODE) and title.
        /// </summary>
        public IEnvelope GetPickListData(string customerCode)
        {
            return Rows("AP_CUSTSUPPLIER", "SELECT CST_CODE, CST_TITLE, CST_LNKCODE, CST_TYPE FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CST_CODE = @1",
                Utilities.CompanyCode, customerCode);
        }

        /// <summary>
        /// The cash or bank account with its GL account (BNK_ACCODE) and name.
        /// </summary>
        public IEnvelope GetBankPickListData(string bankCode)
        {
            return Rows("AP_BANK", "SELECT BNK_CODE, BNK_NAME, BNK_ACCODE, BNK_CSHBANKTYPE FROM AP_BANK WHERE BNK_CO_CODE = @0 AND BNK_CODE = @1",
                Utilities.CompanyCode, bankCode);
        }

        /// <summary>
        /// The customer's sales invoices of the year in the currency (one invoice when its number
        /// is given).
        /// </summary>
        public IEnvelope GetInvoiceGrid1(string customerCode, string invoiceNo, string companyCode, string currency, string year, int period)
        {
            return Rows("ACR_INVMST", "SELECT IM_NO, IM_YEAR, IM_PERIOD, IM_DT, IM_CUST_CODE, IM_TOTAL_AMT, IM_NARR FROM ACR_INVMST WHERE IM_CO_CODE = @0 AND IM_CUST_CODE = @1" +
                " AND IM_YEAR = @2 AND (@3 = '' OR IM_NO = @3) AND (IM_CURR_CODE IS NULL OR IM_CURR_CODE = @4) ORDER BY IM_NO", companyCode, customerCode, year, invoiceNo, currency);
        }

        /// <summary>
        /// The lines of a sales invoice.
        /// </summary>
        public IEnvelope GetInvoiceGrid2(string invoiceNo, string siteCode, string companyCode, string year, int period)
        {
            return Rows("ACR_INVDTL", "SELECT * FROM ACR_INVDTL WHERE ID_CO_CODE = @0 AND ID_YEAR = @1 AND ID_NO = @2", companyCode, year, invoiceNo);
        }

        /// <summary>
        /// Inserts the receipt (AR_RECEIPTMST row in the envelope).
        /// </summary>
        public int InsertReceiptMstr(IEnvelope envelope)
        {
            return Write(() => new BillsDL().Insert(envelope.GetMaster()));
        }

        /// <summary>
        /// Writes the receipt (AR_RECEIPTMST row in the envelope) over the stored one.
        /// </summary>
        public int UpdateReceiptMstr(IEnvelope envelope)
        {
            return Write(() => new BillsDL().Update(envelope.GetMaster(), new string[] { "RM_CO_CODE", "RM_YEAR", "RM_NO" }, "RM_CREATEDBY", "RM_CREATEDWHEN"));
        }

        /// <summary>
        /// Inserts a line of the receipt (AR_RECEIPTDTL row in the envelope).
        /// </summary>
        public int InsertReceiptDtl(IEnvelope envelope)
        {
            return Write(() => new BillsDL().Insert(envelope.GetMaster()));
        }

        /// <summary>
        /// Writes a line of the receipt (AR_RECEIPTDTL row in the envelope) over the stored one.
        /// </summary>
        public int UpdateReceiptDtl(IEnvelope envelope)
        {
            return Write(() => new BillsDL().Update(envelope.GetMaster(), new string[] { "RD_CO_CODE", "RD_YEAR", "RD_NO", "RD_TRANSNO" }));
        }

        /// <summary>
        /// Inserts an other transaction of the receipt (AR_RECPOTHERTR row in the envelope).
        /// </summary>
        public int InsertAR_RECPOTHERTR(IEnvelope envelope)
        {
            return Write(() => new BillsDL().Insert(envelope.GetMaster()));
        }

        /// <summary>
        /// Writes an other transaction of the receipt (AR_RECPOTHERTR row in the envelope) over the
        /// stored one.
        /// </summary>
        public int UpdateAR_RECPOTHERTR(IEnvelope envelope)
        {
            return Write(() => new BillsDL().Update(envelope.GetMaster(), new string[] { "ROT_CO_CODE", "ROT_YEAR", "ROT_NO", "ROT_TRANSNO" }));
        }

        /// <summary>
        /// Inserts the voucher track (GL_VCHRTRACK row in the envelope) linking a document to its
        /// voucher.
        /// </summary>
        public int InsertVchrTrack(IEnvelope envelope)
        {
            return Write(() => new BillsDL().Insert(envelope.GetMaster()));
        }

        /// <summary>
        /// Deletes the receipt.
        /// </summary>
        public int DeleteAR_RECEIPTMST(string companyCode, string siteCode, string year, int period, string receiptNo, string receiptType)
        {
            return Write(() => new BillsDL().Execute("DELETE FROM AR_RECEIPTMST WHERE RM_CO_CODE = @0 AND RM_SITE_CODE = @1 AND RM_YEAR = @2 AND RM_NO = @3 AND RM_RCPT_TYPE = @4",
                companyCode, siteCode, year, receiptNo, receiptType));
        }

        /// <summary>
        /// Deletes the lines of the receipt.
        /// </summary>
        public int DeleteAR_RECEIPTDTL(string companyCode, string siteCode, string year, int period, string receiptNo, string receiptType)
        {
            return Write(() => new BillsDL().Execute("DELETE FROM AR_RECEIPTDTL WHERE RD_CO_CODE = @0 AND RD_SITE_CODE = @1 AND RD_YEAR = @2 AND RD_NO = @3 AND RD_RECEIPT_TYPE = @4",
                companyCode, siteCode, year, receiptNo, receiptType));
        }

        /// <summary>
        /// Deletes the other transactions of the receipt.
        /// </summary>
        public int DeleteAR_RECPOTHERTR(string companyCode, string siteCode, string year, int period, string receiptNo, string receiptType)
        {
            return Write(() => new BillsDL().Execute("DELETE FROM AR_RECPOTHERTR WHERE ROT_CO_CODE = @0 AND ROT_SITE_CODE = @1 AND ROT_YEAR = @2 AND ROT_NO = @3 AND ROT_RCPT_TYPE = @4",
                companyCode, siteCode, year, receiptNo, receiptType));
        }

        /// <summary>
        /// The receipts of the year with their customers' titles (one receipt when its number is
        /// given).
        /// </summary>
        public IEnvelope GetReceiptDetails(string companyCode, string siteCode, string year, int period, string receiptNo)
        {
            return Rows("AR_RECEIPTMST", "SELECT M.*, C.CST_TITLE FROM AR_RECEIPTMST M LEFT JOIN AP_CUSTSUPPLIER C ON C.CST_CO_CODE = M.RM_CO_CODE AND C.CST_CODE = M.RM_CUST_CODE" +
                " WHERE M.RM_CO_CODE = @0 AND M.RM_SITE_CODE = @1 AND M.RM_YEAR = @2 AND (@3 = '' OR M.RM_NO = @3) ORDER BY M.RM_NO", companyCode, siteCode, year, receiptNo);
        }

        /// <summary>
        /// The lines of the receipt.
        /// </summary>
        public IEnvelope GetReceiptDetailsQuery(string receiptNo, string receiptType, string companyCode, string siteCode, string year, int period)
        {
            return Rows("AR_RECEIPTDTL", "SELECT * FROM AR_RECEIPTDTL WHERE RD_CO_CODE = @0 AND RD_SITE_CODE = @1 AND RD_YEAR = @2 AND RD_NO = @3 AND RD_RECEIPT_TYPE = @4",
                companyCode, siteCode, year, receiptNo, receiptType);
        }

        /// <summary>
        /// The other transactions of the receipt.
        /// </summary>
        public IEnvelope GetTransaction(int period, string siteCode, string companyCode, string year, string receiptNo, string receiptType)
        {
            return Rows("AR_RECPOTHERTR", "SELECT R.*, A.CA_TITLE AS AS_ACC_DESC FROM AR_RECPOTHERTR R LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = R.ROT_CO_CODE AND A.CA_ACC_CODE = R.ROT_ACC_CODE" +
                " WHERE R.ROT_CO_CODE = @0 AND R.ROT_SITE_CODE = @1 AND R.ROT_YEAR = @2 AND R.ROT_NO = @3",
                companyCode, siteCode, year, receiptNo);
        }

        /// <summary>
        /// The voucher master tracked to the document.
        /// </summary>
        public IEnvelope GetVchrMstrQuery(int period, string siteCode, string companyCode, string year, decimal docId, string docNo)
        {
            return Rows("GL_VCHRMASTER", "SELECT M.* FROM GL_VCHRTRACK T JOIN GL_VCHRMASTER M ON M.VM_CO_CODE = T.VT_COCODE AND M.VM_YEAR = T.VT_YEAR AND M.VM_VCHR_TYPE = T.VT_VCHR_TYPE AND M.VM_NO = T.VT_VCHR_NO" +
                " WHERE T.VT_COCODE = @0 AND T.VT_SITECODE = @1 AND T.VT_YEAR = @2 AND T.VT_DS_DOCNO = @3 AND T.VT_DOC_NO = @4", companyCode, siteCode, year, docId, docNo);
        }

        /// <summary>
        /// The voucher lines tracked to the document.
        /// </summary>
        public IEnvelope GetVchrDetailQuery(int period, string siteCode, string companyCode, string year, decimal docId, string docNo)
        {
            return Rows("GL_VCHRDETAIL", "SELECT D.* FROM GL_VCHRTRACK T JOIN GL_VCHRDETAIL D ON D.VD_CO_CODE = T.VT_COCODE AND D.VD_YEAR = T.VT_YEAR AND D.VD_VCHR_TYPE = T.VT_VCHR_TYPE AND D.VD_VCHR_NO = T.VT_VCHR_NO" +
                " WHERE T.VT_COCODE = @0 AND T.VT_SITECODE = @1 AND T.VT_YEAR = @2 AND T.VT_DS_DOCNO = @3 AND T.VT_DOC_NO = @4 ORDER BY D.VD_TRANS_NO", companyCode, siteCode, year, docId, docNo);
        }

        #endregion
    }
}

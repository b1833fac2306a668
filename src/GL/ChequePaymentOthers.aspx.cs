/*
 * Saves a cheque payment and its voucher from the form fields and from grids kept in ViewState,
 * creating new records or updating loaded ones, all inside one TransactionScope.
 * ViewState["isNew"] picks the path. Each path updates the bank account's cheque number when the
 * bank is found, then writes the voucher master and the cheque header. It then writes the
 * withholding-tax, invoice-advice and STSP rows row by row, then the voucher lines through the
 * page's detail helpers, and last a single cheque detail row. The form totals are recomputed from
 * the same grids, and four returned statuses of 1 decide the success message.
 */
using GLDataLayer;
using GLSetup;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using static iSherp_Core.Utilities;
using System.Text.RegularExpressions;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        /// <summary>
        /// Needs form controls and ViewState tables set by earlier postbacks: isNew, CurrentTable,
        /// WHTTable, ReferenceTable and STSPTable, plus PopCheque and PopulatedWHTTable for
        /// updates. It returns nothing. The user sees the outcome only through lblMessage, lblAlert
        /// and the success or error images.
        /// </summary>
        public void Save()
        {
            // Declared before the try so the finally block can reach it.
            System.Transactions.TransactionScope scope = null;
            try
            {
                // The writes are made in one transaction, so an error part way through takes
                // back the writes made before it.
                scope = new System.Transactions.TransactionScope();
                // There is one envelope per kind of record. Each gets its schema object through
                // SetMaster just before the matching vchr call, and a loop reuses the same
                // envelope for every row.
                IEnvelope chqIEnv = new Envelope();
                IEnvelope chqDetIEnv = new Envelope();
                IEnvelope chwhtIenv = new Envelope();
                IEnvelope chqadvIenv = new Envelope();
                IEnvelope stspIenv = new Envelope();
                IEnvelope vchrMastIenv = new Envelope();

                // isNew must be in ViewState before Save runs. A missing entry unboxes null and
                // throws, and the catch block reports that.
                bool isNew = (bool)ViewState["isNew"];
                int ChrStatus = 0;
                // Each status keeps the last integer its call returned. Only ChrStatus,
                // vchrMastStatus, vchrdetstatus and chqpayeedetstatus decide the final message.
                int ChrDetStatus = 0, ChrwhtStatus = 0, ChradvStatus = 0, stspstatus2 = 0, vchrMastStatus = 0, bankUpdStatus = 0;
                int peddetstatus = 0, vchdaystatus = 0, chqpayeedetstatus = 0, vchrdetstatus = 0;
                int NullerStatus = 0;

                iSherpDbContext.GetSchemaObject("GL_CHEQUES");
                // Each schema object is built once and reused. The loops below overwrite its
                // fields for every row instead of creating a new object.
                GL_CHEQUES bnkChq = new GL_CHEQUES();

                iSherpDbContext.GetSchemaObject("GL_BANKACC");
                GL_BANKACC gLBankAcc = new GL_BANKACC();

                iSherpDbContext.GetSchemaObject("GL_CHQWHTDETAIL");
                GL_CHQWHTDETAIL bnkChqWhtDet = new GL_CHQWHTDETAIL();

                iSherpDbContext.GetSchemaObject("GL_CHQADVICE");
                GL_CHQADVICE bnkChqAdv = new GL_CHQADVICE();

                iSherpDbContext.GetSchemaObject("GL_CHQSTSP");
                GL_CHQSTSP bnkChqStsp = new GL_CHQSTSP();

                iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
                GL_VCHRMASTER vchr_master = new GL_VCHRMASTER();

                iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                GL_VCHRDETAIL vchrDetail = new GL_VCHRDETAIL();

                iSherpDbContext.GetSchemaObject("GL_CHEQUEDETAIL");
                GL_CHEQUEDETAIL gl_chqdet = new GL_CHEQUEDETAIL();

                iSherpDbContext.GetSchemaObject("GL_VCHRTRACK");
                GL_VCHRTRACK gl_track = new GL_VCHRTRACK();

                if (isNew)
                {
                    // WHTtable and Reference are read at Rows[0] further down, so each must hold
                    // at least one row. Only table and stsptable are null-checked on this path.
                    DataTable table = (DataTable)ViewState["CurrentTable"];
                    DataTable WHTtable = (DataTable)ViewState["WHTTable"];
                    DataTable Reference = (DataTable)ViewState["ReferenceTable"];
                    DataTable stsptable = (DataTable)ViewState["STSPTable"];

                    // The generated cheque number becomes the cheque key in the cheque, WHT,
                    // advice, STSP and cheque detail rows written by this save.
                    decimal money = GetMaxCheque();
                    // Both numbers are taken before the existence check. When the voucher already
                    // exists nothing is written and only the error message is set.
                    string VoucherNo = CreateVoucherNumber();
                    string voucherType = ddlVchType.SelectedItem.Text.Equals(DBNull.Value) ? "" : ddlVchType.SelectedItem.Text;
                    // The check is keyed by company, site, year, period, voucher type and number.
                    // A true result skips the whole insert path.
                    bool checkVoucher = vchr.CheckIfVoucherExist(company, site, year, period, voucherType, VoucherNo);
                    if (!checkVoucher)
                    {
                        // CHQ_DUEDATE reads this result with .Value, so a null due date throws.
                        DateTime? duedate = CalDueDate(dtDate.SelectedDate);

                        decimal whtAmt = 0;

                        string roundwht = string.Empty;
                        // The round-WHT checkbox is stored as the text flag "1" or "0" in
                        // CHQ_ROUNDWHT.
                        if (chkRoundWht.Checked == true)
                        {
                            roundwht = "1";
                        }
                        else
                        {
                            roundwht = "0";
                        }

                        string narration = txtVchrNarr.Text;
                        // The shortened narration is used for both VM_DESC and VM_PAYEE.
                        if (narration.Length > 80)
                        {
                            narration = narration.Substring(0, 79);
                        }

                        // Account codes arrive with hyphens and are stored without them.
                        // Regex.Replace with the class [-] removes every hyphen, so "12-34-5"
                        // becomes "12345". Every account code written in this method is stripped
                        // the same way.
                        DataSet ds = (DataSet)bnk.GetSpecificBank(company, Regex.Replace(COAB_CODE.Text, "[-]", string.Empty)).GetMaster();

                        // When the bank code matches no bank, the cheque-number update is skipped
                        // and bankUpdStatus stays 0. That status does not affect the final
                        // message.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            string glbankAccount = ds.Tables[0].Rows[0]["BA_GL_BANK_CODE"].ToString();
                            string chkNo = _txt_Cheque.Text;

                            // Sends the bank's GL code from the lookup together with the cheque
                            // number as typed in _txt_Cheque.
                            bankUpdStatus = vchr.UpdateBankAccount(company, glbankAccount, chkNo);
                        }

                        string dateLong = DateTime.Now.ToString("10/03/2020"); ;
                        DateTime? dateShrt = System.DateTime.ParseExact(dateLong, "MM/dd/yyyy", null);

                        // The master row is inserted first, before the cheque and detail rows that
                        // reuse VoucherNo. Its flags are text: posting, verification, deletion and
                        // accrual start at "0", and VM_FIN_EFFECT starts at "1".
                        vchr_master.VM_CO_CODE = company;
                        vchr_master.VM_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                        vchr_master.VM_YEAR = year;
                        vchr_master.VM_PER = period;
                        vchr_master.VM_NO = VoucherNo;
                        vchr_master.VM_DT_HIJ = null;
                        vchr_master.VM_DESC = narration;
                        vchr_master.VM_DESC_ARB = null;
                        vchr_master.VM_ACCRU_TAG = "0";
                        vchr_master.VM_PST_TAG = "0";
                        vchr_master.VM_DELETED = "0";
                        vchr_master.VM_CREATEDBY = User;
                        vchr_master.VM_MODIFIEDBY = null;
                        vchr_master.VM_CREATEDWHEN = DateTime.Now;
                        vchr_master.VM_MODIFIEDWHEN = DateTime.MinValue;
                        // Convert.ToDateTime of a null SelectedDate gives DateTime.MinValue
                        // instead of throwing. The update path reads .Value and does throw.
                        vchr_master.VM_DT = Convert.ToDateTime(dtDate.SelectedDate);
                        vchr_master.VM_VERIFIED = "0";
                        vchr_master.VM_DUALCURR_TAG = "0";
                        vchr_master.VM_TRANSFERTAG = null;
                        vchr_master.VM_SITE_CODE = site;
                        vchr_master.VM_PACKET_RECVD = 0;
                        vchr_master.VM_PACKET_SENT = 0;
                        vchr_master.VM_VERLVL_HIST = null;
                        vchr_master.VM_VERUSR_HIST = null;
                        vchr_master.VM_CREDIT_PER = 0;
                        vchr_master.VM_POSTDCHQ = "0";
                        vchr_master.VM_PAYEE = narration;
                        vchr_master.VM_FIN_EFFECT = "1";
                        vchr_master.VM_PERMNT_CREATD = "0";
                        vchr_master.VM_POSTEDBY = null;
                        vchrMastIenv.SetMaster(vchr_master);
                        vchrMastStatus = vchr.InsertVchrMaster(vchrMastIenv);

                        // The cheque header is written only when both the bank code and the payee
                        // code are filled. If either is empty, ChrStatus stays 0, the cheque
                        // detail row below is skipped and the message reports failure.
                        if ((!string.IsNullOrEmpty(COAB_CODE.Text)) && (!string.IsNullOrEmpty(COAP_CODE.Text)))
                        {
                            string chkCrTrans;
                            // chkIswHT is stored as CHQ_INCLTRANS_DRAMT. Further down it also
                            // picks which pair of helpers writes the voucher lines, so the stored
                            // flag and the chosen helpers agree.
                            if (chkIswHT.Checked == true)
                            {
                                chkCrTrans = "1";
                            }
                            else
                            {
                                chkCrTrans = "0";
                            }

                            decimal stspSum;
                            stspSum = 0;
                            // Sums CST_STSP_AMT over the STSP grid, giving 0 for a null or empty
                            // table. For rows of 20 and 15 the sum is 35.
                            if (stsptable != null)
                            {
                                if (stsptable.Rows.Count > 0)
                                {
                                    foreach (DataRow row1 in stsptable.Rows)
                                    {
                                        stspSum = stspSum + (Convert.ToDecimal(row1["CST_STSP_AMT"]));
                                    }
                                }
                                else
                                {
                                    stspSum = 0;
                                }
                            }
                            else
                            {
                                stspSum = 0;
                            }

                            string WHtaxType;
                            // The first WHT row supplies the cheque's WHT type and rate, and an
                            // empty ST_CODE is stored as null. With an empty grid, Rows[0] throws
                            // and the catch block reports it.
                            if (WHTtable.Rows[0]["ST_CODE"].ToString() == "")
                                WHtaxType = null;
                            else
                                WHtaxType = WHTtable.Rows[0]["ST_CODE"].ToString();

                            bnkChq.CHQ_CO_CODE = company;
                            bnkChq.CHQ_YEAR = year;
                            bnkChq.CHQ_GL_BANK_CODE = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                            // CHQ_NO holds the generated number. CHQ_BANKCHQUENO below holds the
                            // number typed into _txt_Cheque.
                            bnkChq.CHQ_NO = money;
                            bnkChq.CHQ_PAID_TO = Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);
                            bnkChq.CHQ_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                            bnkChq.CHQ_VCHR_PER = period;
                            bnkChq.CHQ_VCHR_NO = VoucherNo;
                            // The rate is parsed from the first row's text, so an empty rate
                            // throws a FormatException.
                            bnkChq.CHQ_WHT_RATE = Convert.ToDecimal(WHTtable.Rows[0]["ST_WHT_RATE"].ToString());
                            bnkChq.CHQ_WHT_TYPE = WHtaxType;
                            bnkChq.CHQ_TOTAL_COST = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text));
                            bnkChq.CHQ_CREATEDBY = User;
                            bnkChq.CHQ_CREATEDWHEN = DateTime.Now;
                            bnkChq.CHQ_MODIFIEDBY = null;
                            bnkChq.CHQ_MODIFIEDWHEN = null;
                            bnkChq.CHQ_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            bnkChq.CHQ_PAYEE = txtDebDesc.Text;
                            bnkChq.CHQ_DUEDATE = duedate.Value;
                            // A new cheque starts with tax amount 0, bank, supplier and WHT
                            // transaction numbers 0, and an empty CHQ_STATUS.
                            bnkChq.CHQ_TAXAMT = 0;
                            bnkChq.CHQ_BANKCHQUENO = _txt_Cheque.Text;
                            bnkChq.CHQ_CURR_CODE = ddlCurrency.SelectedValue;
                            bnkChq.CHQ_SITECODE = site;
                            bnkChq.CHQ_WHT_ACC_CODE = Regex.Replace(COACR_CODE.Text, "[-]", string.Empty);
                            bnkChq.CHQ_STSP_ACCCODE = Regex.Replace(COAST_CODE.Text, "[-]", string.Empty);
                            bnkChq.CHQ_BANK_TRANS_NO = 0;
                            bnkChq.CHQ_SUPP_TRANS_NO = 0;
                            bnkChq.CHQ_WHT_TRANS_NO = 0;
                            bnkChq.CHQ_ROUNDWHT = roundwht;
                            // stsp_transno is a page member. The same value goes into each STSP
                            // row's CST_VCHR_TRNSNO, which ties those rows to this cheque.
                            bnkChq.CHQ_STSP_TRANS_NO = stsp_transno;
                            bnkChq.CHQ_TYPE = "0";
                            // The five reporting-currency rates are parsed from text boxes. Empty
                            // or non-numeric text throws and is reported by the catch block.
                            bnkChq.CHQ_EXRT_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text);
                            bnkChq.CHQ_EXRT_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text);
                            bnkChq.CHQ_EXRT_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text);
                            bnkChq.CHQ_EXRT_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text);
                            bnkChq.CHQ_EXRT_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text);
                            bnkChq.CHQ_INCLTRANS_DRAMT = chkCrTrans;
                            bnkChq.CHQ_STATUS = "";
                            chqIEnv.SetMaster(bnkChq);
                            // A ChrStatus of 1 is needed both for the cheque detail row and for
                            // the success message.
                            ChrStatus = vchr.InsertCheque(chqIEnv);
                        }

                        // WHT detail rows are written only when the Withholding Tax tab is
                        // enabled. The first row alone decides: it needs a type code and positive
                        // WHT_TAXAMT and WHT_TAXTRAMT, and then every row is written.
                        RadTab WHTab = rdStrip.FindTabByText("Withholding Tax");
                        if (WHTab.Enabled)
                        {
                            string WaxType = WHTtable.Rows[0]["ST_CODE"].ToString();
                            decimal whtAmt1 = (Convert.ToDecimal(WHTtable.Rows[0]["WHT_TAXAMT"]));
                            decimal WhtTrnAmt = (Convert.ToDecimal(WHTtable.Rows[0]["WHT_TAXTRAMT"]));
                            decimal WHTcnt = WHTtable.Rows.Count;
                            if ((!string.IsNullOrEmpty(WaxType)) && (whtAmt1 > 0) && (WhtTrnAmt > 0))
                            {
                                // Select() with no filter returns the current rows as an array.
                                // Deleted rows are left out, and the loop walks that array instead
                                // of the live collection.
                                DataRow[] Rows_WHT = WHTtable.Select();
                                foreach (DataRow rowWHT in Rows_WHT)
                                {
                                    // The computed amount is written back into the row. The cheque
                                    // detail sum and the form totals further down read it from
                                    // there.
                                    whtAmt = CalculateWhtAmount(rowWHT);
                                    rowWHT["WHT_AMT"] = whtAmt;

                                    // The key fields tie each WHT row to the cheque: company,
                                    // year, the stripped bank code and the generated cheque
                                    // number.
                                    bnkChqWhtDet.CWD_CHQ_CO_CODE = company;
                                    bnkChqWhtDet.CWD_CHQ_YEAR = year;
                                    bnkChqWhtDet.CWD_CHQ_BANK_ACC = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                                    bnkChqWhtDet.CWD_CHQ_NO = money;
                                    // Serial numbers follow grid order starting at 1, so the third
                                    // row gets 3.
                                    bnkChqWhtDet.CWD_SER_NO = WHTtable.Rows.IndexOf(rowWHT) + 1;
                                    bnkChqWhtDet.CWD_WHT_TYPE = rowWHT["ST_CODE"].ToString();
                                    // The transaction, paid, taxable and net amounts all start
                                    // from the debit amount. Taxable adds TxtBB and net subtracts
                                    // this row's WHT. With debit 1000, TxtBB 200 and WHT 50,
                                    // taxable is 1200 and net is 950.
                                    bnkChqWhtDet.CWD_TRANS_AMT = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text));
                                    bnkChqWhtDet.CWD_AMT_PAID = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text));
                                    bnkChqWhtDet.CWD_TAXABLE_AMT = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text)) + Convert.ToDecimal(TxtBB.Text);
                                    bnkChqWhtDet.CWD_WHT_AMT = whtAmt;
                                    bnkChqWhtDet.CWD_NET_AMT = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text)) - whtAmt;
                                    bnkChqWhtDet.CWD_PD_PO_CODE = null;
                                    bnkChqWhtDet.CWD_PD_YEAR = null;
                                    bnkChqWhtDet.CWD_PD_VCHR_TYPE = null;
                                    bnkChqWhtDet.CWD_CHQ_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                                    bnkChqWhtDet.CWD_CONTRACT_NO = rowWHT["CNTR_NO"].ToString();
                                    bnkChqWhtDet.CWD_WHT_RATE = Convert.ToDecimal(rowWHT["ST_WHT_RATE"].ToString());
                                    bnkChqWhtDet.CWD_LUMPSUM_AMT = 0;
                                    bnkChqWhtDet.CWD_TAXEXMPTREASON = rowWHT["TXT_EXRE"].ToString();
                                    // Fields that have no source on this form are sent as empty
                                    // text, zero or DateTime.MinValue.
                                    bnkChqWhtDet.CWD_WHT_CODE = "";
                                    bnkChqWhtDet.CWD_CHALANNO = "";
                                    bnkChqWhtDet.CWD_BANKTAX = "";
                                    bnkChqWhtDet.CWD_BANKBRANCH = "";
                                    bnkChqWhtDet.CWD_CHEQUETAX = "";
                                    bnkChqWhtDet.CWD_CHQ_PRINTED = "";
                                    bnkChqWhtDet.CWD_VCHR_TRNSNO = 0;
                                    bnkChqWhtDet.CWD_WHT_ACC = Regex.Replace(COACR_CODE.Text, "[-]", string.Empty);
                                    bnkChqWhtDet.CWD_EXMPCERTNO = rowWHT["TXT_EXNUM"].ToString();
                                    bnkChqWhtDet.CWD_EXMPDATE = DateTime.MinValue;
                                    bnkChqWhtDet.CWD_EXMPAUTH = rowWHT["ExE_AUTH"].ToString();
                                    chwhtIenv.SetMaster(bnkChqWhtDet);
                                    ChrwhtStatus = vchr.InsertChequeWhtDetail(chwhtIenv);
                                    // Writing WHT_AMT made the row Modified, and
                                    // DataRow.SetModified accepts only an Unchanged row, so
                                    // AcceptChanges must run first. The table goes back into
                                    // ViewState so the written amounts survive the postback.
                                    WHTtable.AcceptChanges();
                                    rowWHT.SetModified();
                                    ViewState["WHTTable"] = WHTtable;
                                }
                            }
                        }
                        // Checked uses the multi-detail pair of voucher-line writers. Unchecked
                        // uses the single pair, plus two more calls for the grid's lines when the
                        // debit grid has rows. The statuses of those two extra calls are not kept.
                        if (chkIswHT.Checked)
                        {
                            vchrdetstatus = InsertBankCreditMultiDetail(VoucherNo, table, WHTtable, stsptable);
                            chqpayeedetstatus = InsertPayeeDebitMultiDetail(VoucherNo, table);
                        }
                        else
                        {
                            vchrdetstatus = InsertBankCreditDetail(VoucherNo, table, WHTtable, stsptable);
                            chqpayeedetstatus = InsertPayeeDebitDetail(VoucherNo, table, money);
                            if (table != null)
                            {
                                if (table.Rows.Count > 0)
                                {
                                    InsertBank_CreditDetails(VoucherNo, table);
                                    InsertPayee_DebitDetails(VoucherNo, table);
                                }
                            }
                        }

                        // Only the first reference row's invoice number decides whether any advice
                        // rows are written. If it is empty, none are written, and Reference must
                        // hold at least one row.
                        string invoiceNo = Reference.Rows[0]["CAD_INVOICE_NO"].ToString();
                        if (!string.IsNullOrEmpty(invoiceNo))
                        {
                            DataRow[] Rows_Ref = Reference.Select();
                            foreach (DataRow rowInv in Rows_Ref)
                            {

                                // Each advice row carries the invoice, PO, GRN and contract
                                // references from its grid row, plus the cheque's keys.
                                bnkChqAdv.CAD_INVOICE_NO = rowInv["CAD_INVOICE_NO"].ToString();
                                // DateTime.Parse reads the invoice date text with the current
                                // culture, and unreadable text throws.
                                bnkChqAdv.CAD_INVOICE_DT = DateTime.Parse(rowInv["CAD_INVOICE_DT"].ToString());
                                bnkChqAdv.CAD_POREF = rowInv["CAD_POREF"].ToString();
                                bnkChqAdv.CAD_GRNREF = rowInv["CAD_GRNREF"].ToString();
                                bnkChqAdv.CAD_CONTRACTREF = rowInv["CAD_CONTRACTREF"].ToString();
                                bnkChqAdv.CAD_CO_CODE = company;
                                bnkChqAdv.CAD_YEAR = year;
                                bnkChqAdv.CAD_GL_BANK_CODE = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                                bnkChqAdv.CAD_CHQNO = money;
                                // Every advice row is sent with serial 0.
                                bnkChqAdv.CAD_SERIAL_NO = 0;
                                bnkChqAdv.CAD_CHQ_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                                chqadvIenv.SetMaster(bnkChqAdv);
                                ChradvStatus = vchr.InsertChequeAdvice(chqadvIenv);
                            }
                        }
                        // STSP rows are written only when the STSP tab is enabled and the grid
                        // exists. An empty grid writes nothing.
                        RadTab Stsptab = rdStrip.FindTabByText("STSP");
                        if (Stsptab.Enabled)
                        {
                            if (stsptable != null)
                            {
                                decimal seril_no = stsptable.Rows.Count;
                                DataRow[] Rows_Stsp = stsptable.Select();
                                foreach (DataRow rowsp in Rows_Stsp)
                                {
                                    bnkChqStsp.CST_CHQ_CO_CODE = company;
                                    bnkChqStsp.CST_CHQ_YEAR = year;
                                    bnkChqStsp.CST_CHQ_BANK_ACC = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                                    bnkChqStsp.CST_CHQ_NO = money;
                                    bnkChqStsp.CST_SER_NO = seril_no;
                                    bnkChqStsp.CST_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                                    // Rate, STSP amount and sales-tax amount are converted from
                                    // the grid cells, so a DBNull cell throws.
                                    bnkChqStsp.CST_STSP_RATE = Convert.ToDecimal(rowsp["CST_STSP_RATE"]);
                                    bnkChqStsp.CST_STSP_AMT = Convert.ToDecimal(rowsp["CST_STSP_AMT"]);
                                    bnkChqStsp.CST_SALESTAX_AMT = Convert.ToDecimal(rowsp["CST_SALESTAX_AMT"]);
                                    bnkChqStsp.CST_STSP_TYPE = rowsp["CST_STSP_TYPE"].ToString();
                                    bnkChqStsp.CST_VCHR_TRNSNO = stsp_transno;
                                    bnkChqStsp.CHQ_STSP_ACCCODE = Regex.Replace(COAST_CODE.Text, "[-]", string.Empty);
                                    stspIenv.SetMaster(bnkChqStsp);
                                    stspstatus2 = vchr.InsertChequeSTSP(stspIenv);

                                }
                            }
                        }

                        // These two helpers run whatever the tab states are, with the same grids.
                        // Their statuses are not part of the success test.
                        peddetstatus = InsertWHTDetail(VoucherNo, table, WHTtable, stsptable);
                        vchdaystatus = InsertSTSPDetail(VoucherNo, table, WHTtable, stsptable);

                        // The cheque detail needs the cheque header to have been inserted. It is
                        // one row with serial 1, holding the debit amount and the summed WHT.
                        if (ChrStatus == 1)
                        {
                            decimal whtSum;
                            whtSum = 0;
                            // Sums WHT_AMT over all WHT rows, including amounts written back by
                            // the loop above. WHTtable is not null-checked on this path.
                            if (WHTtable.Rows.Count > 0)
                            {
                                foreach (DataRow row1 in WHTtable.Rows)
                                {
                                    whtSum = whtSum + (Convert.ToDecimal(row1["WHT_AMT"]));
                                }
                            }
                            else
                            {
                                whtSum = 0;
                            }

                            gl_chqdet.CD_CO_CODE = company;
                            gl_chqdet.CD_YEAR = year;
                            gl_chqdet.CD_GL_BANK_CODE = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                            gl_chqdet.CD_CHQ_NO = money;
                            gl_chqdet.CD_SER_NO = 1;
                            gl_chqdet.CD_AMOUNT = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text));
                            gl_chqdet.CD_WHT_AMOUNT = whtSum;
                            gl_chqdet.CD_CHQ_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                            gl_chqdet.CD_VCHR_NO = VoucherNo;
                            chqDetIEnv.SetMaster(gl_chqdet);
                            ChrDetStatus = vchr.InsertChequeDet(chqDetIEnv);
                        }
                        // Recomputes the on-screen totals as debit amount minus WHT total minus
                        // STSP total plus the grid's DEBIT sum. For debit 1000, WHT 50, STSP 20
                        // and grid debits of 30, the total shows 960.00.
                        decimal totalSpAmt, whtSumAmt, totalSp;
                        whtSumAmt = 0;
                        totalSpAmt = 0;
                        if (WHTtable.Rows.Count > 0)
                        {
                            foreach (DataRow row7 in WHTtable.Rows)
                            {
                                whtSumAmt = whtSumAmt + (Convert.ToDecimal(row7["WHT_AMT"]));
                            }
                        }
                        else
                        {
                            whtSumAmt = 0;
                        }
                        if (stsptable != null)
                        {
                            if (stsptable.Rows.Count > 0)
                            {
                                foreach (DataRow rows in stsptable.Rows)
                                {
                                    totalSpAmt = totalSpAmt + (Convert.ToDecimal(rows["CST_STSP_AMT"]));
                                }
                            }
                            else
                            {
                                totalSpAmt = 0;
                            }
                        }
                        else
                        {
                            totalSpAmt = 0;
                        }
                        totalSp = 0;
                        if (table != null)
                        {
                            if (table.Rows.Count > 0)
                            {
                                foreach (DataRow row in table.Rows)
                                {
                                    totalSp = totalSp + (Convert.ToDecimal(row["DEBIT"]));
                                }
                            }
                            else
                            {
                                totalSp = 0;
                            }
                        }
                        else
                        {
                            totalSp = 0;
                        }
                        // The {0:0.00} format shows two decimals, while txtWhtAmt and txtStspAmt
                        // show the raw decimal sums.
                        txtTotalAmt.Text = string.Format("{0:0.00}", (Convert.ToDecimal(txtDbtAmt.Text) - whtSumAmt - totalSpAmt + totalSp));
                        txtWhtAmt.Text = whtSumAmt.ToString();
                        txtStspAmt.Text = totalSpAmt.ToString();

                        // Success needs the cheque header, the voucher master and both
                        // voucher-line writers to return 1. The WHT, advice, STSP and bank
                        // statuses are not checked.
                        if ((ChrStatus == 1) && (vchrMastStatus == 1) && (vchrdetstatus == 1) && (chqpayeedetstatus == 1))
                        {
                            lblAlert.Text = "Voucher number " + VoucherNo + " created.";
                            // Registers two client start-up scripts by key, so the page's script
                            // must define showAlert and showmodal.
                            ScriptManager.RegisterStartupScript(this.Page, GetType(), "showAlert", "showAlert();", true);
                            ScriptManager.RegisterStartupScript(this.Page, GetType(), "showmodal", "showmodal();", true);

                            iSherp_Core.Utilities.SetMessage(lblMessage, "Record Saved Successfully ", iSherp_Core.MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            // The form is cleared only on success. On failure the entries stay for
                            // correction.
                            ClearControls();
                        }
                        else
                        {
                            iSherp_Core.Utilities.SetMessage(lblMessage, "Record Saved UnSuccessfull, One more entries may cause error on save", iSherp_Core.MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                    }
                    else
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Voucher No. Already Exist, Select Unique Voucher No.", iSherp_Core.MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                    }
                }

                // The update path follows the same order of steps. It is keyed by the voucher and
                // cheque numbers shown in lblGenVouchno and lblGenChequeno and runs no existence
                // check.
                if (!isNew)
                {
                    DataTable table = (DataTable)ViewState["CurrentTable"];
                    DataTable WHTtable = (DataTable)ViewState["WHTTable"];
                    DataTable Reference = (DataTable)ViewState["ReferenceTable"];
                    DataTable stsptable = (DataTable)ViewState["STSPTable"];
                    DateTime? duedate = CalDueDate(dtDate.SelectedDate);
                    decimal whtAmt;
                    whtAmt = 0;
                    string roundwht = string.Empty;
                    if (chkRoundWht.Checked == true)
                    {
                        roundwht = "1";
                    }
                    else
                    {
                        roundwht = "0";
                    }
                    string narration = txtVchrNarr.Text;
                    if (narration.Length > 80)
                    {
                        narration = narration.Substring(0, 79);
                    }

                    DataSet ds = (DataSet)bnk.GetSpecificBank(company, Regex.Replace(COAB_CODE.Text, "[-]", string.Empty)).GetMaster();
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string glbankAccount = ds.Tables[0].Rows[0]["BA_GL_BANK_CODE"].ToString();
                        string chkNo = _txt_Cheque.Text;
                        bankUpdStatus = vchr.UpdateBankAccount(company, glbankAccount, chkNo);
                    }
                    // Only the editable fields and the key fields are set. The rest keep their
                    // defaults from the new GL_VCHRMASTER object.
                    vchr_master.VM_DESC = narration;
                    vchr_master.VM_MODIFIEDBY = User;
                    vchr_master.VM_MODIFIEDWHEN = DateTime.Now;
                    vchr_master.VM_DT = Convert.ToDateTime(dtDate.SelectedDate);
                    vchr_master.VM_PAYEE = narration;

                    vchr_master.VM_CO_CODE = company;
                    vchr_master.VM_VCHR_TYPE = ddlVchType.SelectedItem.Text; ;
                    vchr_master.VM_YEAR = year;
                    vchr_master.VM_PER = period;
                    // VM_NO comes from lblGenVouchno, the number of the loaded voucher.
                    vchr_master.VM_NO = lblGenVouchno.Text;
                    vchr_master.VM_ACCRU_TAG = "0";
                    vchr_master.VM_PST_TAG = "0";
                    vchr_master.VM_DELETED = "0";
                    vchr_master.VM_VERIFIED = "0";
                    vchr_master.VM_DUALCURR_TAG = "0";
                    vchr_master.VM_SITE_CODE = site;
                    vchrMastIenv.SetMaster(vchr_master);
                    vchrMastStatus = vchr.UpdateVchrMaster(vchrMastIenv);

                    if ((!string.IsNullOrEmpty(COAB_CODE.Text)) && (!string.IsNullOrEmpty(COAP_CODE.Text)))
                    {
                        string chkCrTrans;
                        if (chkIswHT.Checked == true)
                        {
                            chkCrTrans = "1";
                        }
                        else
                        {
                            chkCrTrans = "0";
                        }

                        decimal stspSum2;
                        stspSum2 = 0;

                        if (stsptable != null)
                        {
                            if (stsptable.Rows.Count > 0)
                            {
                                foreach (DataRow row1 in stsptable.Rows)
                                {
                                    stspSum2 = stspSum2 + (Convert.ToDecimal(row1["CST_STSP_AMT"]));
                                }
                            }
                            else
                            {
                                stspSum2 = 0;
                            }
                        }
                        else
                        {
                            stspSum2 = 0;
                        }

                        string WHtaxType;
                        if (WHTtable.Rows[0]["ST_CODE"].ToString() == "")
                            WHtaxType = null;
                        else
                            WHtaxType = WHTtable.Rows[0]["ST_CODE"].ToString();

                        bnkChq.CHQ_CO_CODE = company;
                        bnkChq.CHQ_YEAR = year;
                        bnkChq.CHQ_GL_BANK_CODE = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                        // The cheque number is parsed from lblGenChequeno, so an empty label
                        // throws a FormatException.
                        bnkChq.CHQ_NO = Convert.ToDecimal(lblGenChequeno.Text);
                        bnkChq.CHQ_PAID_TO = Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);
                        bnkChq.CHQ_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                        bnkChq.CHQ_VCHR_PER = period;
                        bnkChq.CHQ_VCHR_NO = lblGenVouchno.Text;

                        bnkChq.CHQ_WHT_RATE = Convert.ToDecimal(WHTtable.Rows[0]["ST_WHT_RATE"].ToString());
                        bnkChq.CHQ_WHT_TYPE = WHtaxType;
                        bnkChq.CHQ_TOTAL_COST = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text));

                        bnkChq.CHQ_MODIFIEDBY = User;
                        bnkChq.CHQ_MODIFIEDWHEN = DateTime.Now;
                        // Unlike the insert path, SelectedDate.Value is read directly, so an empty
                        // date picker throws here.
                        bnkChq.CHQ_DT = dtDate.SelectedDate.Value;
                        bnkChq.CHQ_PAYEE = txtDebDesc.Text;
                        bnkChq.CHQ_DUEDATE = duedate.Value;
                        bnkChq.CHQ_TAXAMT = 0;
                        bnkChq.CHQ_BANKCHQUENO = _txt_Cheque.Text;
                        bnkChq.CHQ_CURR_CODE = ddlCurrency.SelectedValue;
                        bnkChq.CHQ_SITECODE = site;
                        bnkChq.CHQ_WHT_ACC_CODE = Regex.Replace(COACR_CODE.Text, "[-]", string.Empty);
                        bnkChq.CHQ_STSP_ACCCODE = Regex.Replace(COAST_CODE.Text, "[-]", string.Empty);
                        bnkChq.CHQ_BANK_TRANS_NO = 0;
                        bnkChq.CHQ_SUPP_TRANS_NO = 0;
                        bnkChq.CHQ_WHT_TRANS_NO = 0;
                        bnkChq.CHQ_ROUNDWHT = roundwht;
                        bnkChq.CHQ_STSP_TRANS_NO = stsp_transno;
                        bnkChq.CHQ_TYPE = "0";
                        bnkChq.CHQ_EXRT_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text);
                        bnkChq.CHQ_EXRT_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text);
                        bnkChq.CHQ_EXRT_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text);
                        bnkChq.CHQ_EXRT_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text);
                        bnkChq.CHQ_EXRT_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text);
                        bnkChq.CHQ_INCLTRANS_DRAMT = chkCrTrans;
                        bnkChq.CHQ_STATUS = "";
                        chqIEnv.SetMaster(bnkChq);
                        ChrStatus = vchr.UpdateCheque(chqIEnv);
                    }

                    RadTab WHTab = rdStrip.FindTabByText("Withholding Tax");
                    if (WHTab.Enabled)
                    {
                        string WaxType = WHTtable.Rows[0]["ST_CODE"].ToString();
                        decimal whtAmt1 = (Convert.ToDecimal(WHTtable.Rows[0]["WHT_TAXAMT"]));
                        decimal WhtTrnAmt = (Convert.ToDecimal(WHTtable.Rows[0]["WHT_TAXTRAMT"]));
                        // PopulatedWHTTable and PopCheque hold the WHT rows and the cheque as
                        // loaded. A WHT row is matched to its loaded copy by position, so wht
                        // needs a row at every index a MODE "1" row reaches.
                        DataTable wht = (DataTable)ViewState["PopulatedWHTTable"];
                        DataTable cheqDetails = (DataTable)ViewState["PopCheque"];
                        decimal WHTcnt = WHTtable.Rows.Count;
                        if ((!string.IsNullOrEmpty(WaxType)) && (whtAmt1 > 0) && (WhtTrnAmt > 0))
                        {
                            DataRow[] Rows_WHT = WHTtable.Select();
                            foreach (DataRow rowWHT in Rows_WHT)
                            {
                                int indx = WHTtable.Rows.IndexOf(rowWHT);
                                // MODE "1" marks a row loaded from storage. Its old WHT amount and
                                // type, with the loaded payee and year, go to RemoveSuppWHT before
                                // the new amount is computed.
                                if (rowWHT["MODE"].ToString() == "1")
                                {
                                    vchr.RemoveSuppWHT(Convert.ToDecimal(wht.Rows[indx]["CWD_WHT_AMT"]), company, wht.Rows[indx]["CWD_WHT_TYPE"].ToString(), cheqDetails.Rows[0]["CHQ_PAID_TO"].ToString(), cheqDetails.Rows[0]["CHQ_YEAR"].ToString());
                                }
                                whtAmt = CalculateWhtAmount(rowWHT);
                                rowWHT["WHT_AMT"] = whtAmt;

                                bnkChqWhtDet.CWD_CHQ_CO_CODE = company;
                                bnkChqWhtDet.CWD_CHQ_YEAR = year;
                                bnkChqWhtDet.CWD_CHQ_BANK_ACC = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                                bnkChqWhtDet.CWD_CHQ_NO = Convert.ToDecimal(lblGenChequeno.Text);
                                bnkChqWhtDet.CWD_SER_NO = WHTtable.Rows.IndexOf(rowWHT) + 1;
                                bnkChqWhtDet.CWD_WHT_TYPE = rowWHT["ST_CODE"].ToString();

                                bnkChqWhtDet.CWD_TRANS_AMT = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text));
                                bnkChqWhtDet.CWD_AMT_PAID = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text));
                                bnkChqWhtDet.CWD_TAXABLE_AMT = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text)) + Convert.ToDecimal(TxtBB.Text);
                                bnkChqWhtDet.CWD_WHT_AMT = whtAmt;
                                bnkChqWhtDet.CWD_NET_AMT = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text)) - whtAmt;
                                bnkChqWhtDet.CWD_PD_PO_CODE = null;
                                bnkChqWhtDet.CWD_PD_YEAR = null;
                                bnkChqWhtDet.CWD_PD_VCHR_TYPE = null;
                                bnkChqWhtDet.CWD_CHQ_VCHR_TYPE = ddlVchType.SelectedItem.Text;

                                bnkChqWhtDet.CWD_CONTRACT_NO = rowWHT["CNTR_NO"].ToString();
                                bnkChqWhtDet.CWD_WHT_RATE = Convert.ToDecimal(rowWHT["ST_WHT_RATE"].ToString());
                                bnkChqWhtDet.CWD_LUMPSUM_AMT = 0;
                                bnkChqWhtDet.CWD_TAXEXMPTREASON = rowWHT["TXT_EXRE"].ToString();
                                bnkChqWhtDet.CWD_WHT_CODE = "";
                                bnkChqWhtDet.CWD_CHALANNO = "";
                                bnkChqWhtDet.CWD_BANKTAX = "";
                                bnkChqWhtDet.CWD_BANKBRANCH = "";
                                bnkChqWhtDet.CWD_CHEQUETAX = "";
                                bnkChqWhtDet.CWD_DATETAX = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                                bnkChqWhtDet.CWD_CHQ_PRINTED = "";
                                bnkChqWhtDet.CWD_VCHR_TRNSNO = 0;
                                bnkChqWhtDet.CWD_WHT_ACC = Regex.Replace(COACR_CODE.Text, "[-]", string.Empty);
                                bnkChqWhtDet.CWD_EXMPCERTNO = rowWHT["TXT_EXNUM"].ToString();
                                bnkChqWhtDet.CWD_EXMPDATE = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                                bnkChqWhtDet.CWD_EXMPAUTH = rowWHT["ExE_AUTH"].ToString();
                                chwhtIenv.SetMaster(bnkChqWhtDet);
                                // MODE "1" updates the stored WHT row, and any other value inserts
                                // a new one.
                                if (rowWHT["MODE"].ToString() == "1")
                                {
                                    ChrwhtStatus = vchr.UpdateChequeWhtDetail(chwhtIenv);
                                }
                                else
                                {
                                    ChrwhtStatus = vchr.InsertChequeWhtDetail(chwhtIenv);
                                }
                                WHTtable.AcceptChanges();
                                rowWHT.SetModified();
                                ViewState["WHTTable"] = WHTtable;

                            }
                        }
                    }

                    // PopCheque must exist in ViewState. Its first row gives the company, year,
                    // period, type and number of the voucher as loaded. All detail lines of that
                    // voucher are deleted before the helpers below write them again.
                    DataTable PopulatedTable = (DataTable)ViewState["PopCheque"];
                    if (PopulatedTable.Rows.Count > 0)
                    {
                        string Companys = PopulatedTable.Rows[0]["CHQ_CO_CODE"].ToString();
                        string yrs = PopulatedTable.Rows[0]["CHQ_YEAR"].ToString();
                        int prd = Convert.ToInt32(PopulatedTable.Rows[0]["CHQ_VCHR_PER"]);
                        string type = PopulatedTable.Rows[0]["CHQ_VCHR_TYPE"].ToString();
                        string no = PopulatedTable.Rows[0]["CHQ_VCHR_NO"].ToString();
                        vchr.DeleteAllVoucherDetails(Companys, yrs, prd, type, no);
                    }

                    // The same choice as on the insert path, through the Update variants, which
                    // also get the cheque number from the label.
                    if (chkIswHT.Checked)
                    {
                        vchrdetstatus = UpdateBankCreditMultiDetail(lblGenVouchno.Text, lblGenChequeno.Text, table, WHTtable, stsptable);
                        chqpayeedetstatus = UpdatePayeeDebitMultiDetail(lblGenVouchno.Text, lblGenChequeno.Text, table);
                    }
                    else
                    {
                        vchrdetstatus = UpdateBankCreditDetail(lblGenVouchno.Text, lblGenChequeno.Text, table, WHTtable, stsptable);

                        chqpayeedetstatus = UpdatePayeeDebitDetail(lblGenVouchno.Text, table, lblGenChequeno.Text);
                        if (table != null)
                        {
                            if (table.Rows.Count > 0)
                            {
                                UpdateBank_CreditDetails(lblGenVouchno.Text, table);
                                UpdatePayee_DebitDetails(lblGenVouchno.Text, table);
                            }
                        }
                    }

                    string invoiceNo = Reference.Rows[0]["CAD_INVOICE_NO"].ToString();
                    if (!string.IsNullOrEmpty(invoiceNo))
                    {
                        DataRow[] Rows_Ref = Reference.Select();
                        foreach (DataRow rowInv in Rows_Ref)
                        {

                            bnkChqAdv.CAD_INVOICE_NO = rowInv["CAD_INVOICE_NO"].ToString();
                            bnkChqAdv.CAD_INVOICE_DT = DateTime.Parse(rowInv["CAD_INVOICE_DT"].ToString());
                            bnkChqAdv.CAD_POREF = rowInv["CAD_POREF"].ToString();
                            bnkChqAdv.CAD_GRNREF = rowInv["CAD_GRNREF"].ToString();
                            bnkChqAdv.CAD_CONTRACTREF = rowInv["CAD_CONTRACTREF"].ToString();
                            bnkChqAdv.CAD_CO_CODE = company;
                            bnkChqAdv.CAD_YEAR = year;
                            bnkChqAdv.CAD_GL_BANK_CODE = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                            // The advice key uses the loaded cheque number from the label instead
                            // of a generated one.
                            bnkChqAdv.CAD_CHQNO = Convert.ToDecimal(lblGenChequeno.Text);
                            bnkChqAdv.CAD_SERIAL_NO = 0;
                            bnkChqAdv.CAD_CHQ_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                            chqadvIenv.SetMaster(bnkChqAdv);
                            // MODE "1" updates an existing advice row, "0" inserts one, and any
                            // other value leaves the row untouched.
                            if (rowInv["MODE"].ToString() == "1")
                            {
                                ChradvStatus = vchr.UpdateChequeAdvice(chqadvIenv);
                            }
                            else if (rowInv["MODE"].ToString() == "0")
                            {
                                ChradvStatus = vchr.InsertChequeAdvice(chqadvIenv);
                            }
                        }
                    }

                    RadTab Stsptab = rdStrip.FindTabByText("STSP");
                    if (Stsptab.Enabled)
                    {
                        if (stsptable != null)
                        {
                            decimal seril_no = stsptable.Rows.Count;
                            DataRow[] Rows_Stsp = stsptable.Select();
                            foreach (DataRow rowsp in Rows_Stsp)
                            {
                                bnkChqStsp.CST_CHQ_CO_CODE = company;
                                bnkChqStsp.CST_CHQ_YEAR = year;
                                bnkChqStsp.CST_CHQ_BANK_ACC = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                                bnkChqStsp.CST_CHQ_NO = Convert.ToDecimal(lblGenChequeno.Text);
                                bnkChqStsp.CST_SER_NO = seril_no;
                                bnkChqStsp.CST_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                                bnkChqStsp.CST_STSP_RATE = Convert.ToDecimal(rowsp["CST_STSP_RATE"]);
                                bnkChqStsp.CST_STSP_AMT = Convert.ToDecimal(rowsp["CST_STSP_AMT"]);
                                bnkChqStsp.CST_SALESTAX_AMT = Convert.ToDecimal(rowsp["CST_SALESTAX_AMT"]);
                                bnkChqStsp.CST_STSP_TYPE = rowsp["CST_STSP_TYPE"].ToString();
                                bnkChqStsp.CST_VCHR_TRNSNO = stsp_transno;
                                bnkChqStsp.CHQ_STSP_ACCCODE = Regex.Replace(COAST_CODE.Text, "[-]", string.Empty);
                                stspIenv.SetMaster(bnkChqStsp);

                                // Same MODE rule as the advice rows: "1" updates, "0" inserts,
                                // anything else is skipped.
                                if (rowsp["MODE"].ToString() == "1")
                                {
                                    stspstatus2 = vchr.UpdateChequeSTSP(stspIenv);
                                }
                                else if (rowsp["MODE"].ToString() == "0")
                                {
                                    stspstatus2 = vchr.InsertChequeSTSP(stspIenv);
                                }

                            }
                        }
                    }
                    // These helpers take the label's voucher and cheque numbers. Like the insert
                    // path, their statuses are not part of the success test.
                    peddetstatus = UpdateWHTDetail(lblGenVouchno.Text, lblGenChequeno.Text, table, WHTtable, stsptable);
                    vchdaystatus = UpdateSTSPDetail(lblGenVouchno.Text, lblGenChequeno.Text, table, WHTtable, stsptable);
                    // Unlike the insert path, a null WHTtable is allowed here and gives a WHT
                    // total of 0.
                    if (ChrStatus == 1)
                    {
                        decimal whtSum12;
                        whtSum12 = 0;
                        if (WHTtable != null)
                        {
                            if (WHTtable.Rows.Count > 0)
                            {
                                foreach (DataRow row1 in WHTtable.Rows)
                                {
                                    whtSum12 = whtSum12 + (Convert.ToDecimal(row1["WHT_AMT"]));
                                }
                            }
                            else
                            {
                                whtSum12 = 0;
                            }
                        }
                        // Updates the single cheque detail row with serial 1, the one the insert
                        // path creates.
                        gl_chqdet.CD_CO_CODE = company;
                        gl_chqdet.CD_YEAR = year;
                        gl_chqdet.CD_GL_BANK_CODE = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                        gl_chqdet.CD_CHQ_NO = Convert.ToDecimal(lblGenChequeno.Text);
                        gl_chqdet.CD_SER_NO = 1;
                        gl_chqdet.CD_AMOUNT = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text));

                        gl_chqdet.CD_WHT_AMOUNT = whtSum12;
                        gl_chqdet.CD_CHQ_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                        gl_chqdet.CD_VCHR_NO = lblGenVouchno.Text;
                        chqDetIEnv.SetMaster(gl_chqdet);
                        ChrDetStatus = vchr.UpdateChequeDet(chqDetIEnv);
                    }
                    // Same formula as on the insert path, except that a null WHT grid or debit
                    // grid counts as 0 here.
                    decimal totalSpAmt2, whtSumAmt2, totalSp2;
                    whtSumAmt2 = 0;
                    totalSpAmt2 = 0;
                    if (WHTtable != null)
                    {
                        if (WHTtable.Rows.Count > 0)
                        {
                            foreach (DataRow row7 in WHTtable.Rows)
                            {
                                whtSumAmt2 = whtSumAmt2 + (Convert.ToDecimal(row7["WHT_AMT"]));
                            }
                        }
                        else
                        {
                            whtSumAmt2 = 0;
                        }
                    }
                    if (stsptable != null)
                    {
                        if (stsptable.Rows.Count > 0)
                        {
                            foreach (DataRow row4 in stsptable.Rows)
                            {
                                totalSpAmt2 = totalSpAmt2 + (Convert.ToDecimal(row4["CST_STSP_AMT"]));
                            }
                        }
                        else
                        {
                            totalSpAmt2 = 0;
                        }
                    }
                    else
                    {
                        totalSpAmt2 = 0;
                    }
                    totalSp2 = 0;
                    if (table != null)
                    {
                        if (table.Rows.Count > 0)
                        {
                            foreach (DataRow row5 in table.Rows)
                            {
                                totalSp2 = totalSp2 + (Convert.ToDecimal(row5["DEBIT"]));
                            }
                        }
                        else
                        {
                            totalSp2 = 0;
                        }
                    }
                    txtTotalAmt.Text = string.Format("{0:0.00}", (Convert.ToDecimal(txtDbtAmt.Text) - whtSumAmt2 - totalSpAmt2 + totalSp2));
                    txtWhtAmt.Text = whtSumAmt2.ToString();
                    txtStspAmt.Text = totalSpAmt2.ToString();
                    // The same four statuses as on the insert path decide success.
                    if ((ChrStatus == 1) && (vchrMastStatus == 1) && (vchrdetstatus == 1) && (chqpayeedetstatus == 1))
                    {
                        lblAlert.Text = "Voucher number " + lblGenVouchno.Text + " updated.";
                        ScriptManager.RegisterStartupScript(this.Page, GetType(), "showAlert", "showAlert();", true);
                        ScriptManager.RegisterStartupScript(this.Page, GetType(), "showmodal", "showmodal();", true);

                        iSherp_Core.Utilities.SetMessage(lblMessage, "Record Updated Successfully ", iSherp_Core.MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        ClearControls();
                    }
                    else
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Record Updated UnSuccessfull, One more entries may cause error on save", iSherp_Core.MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }

                }
                // Complete is reached on every path that raises no exception. That includes the
                // existing-voucher branch and the unsuccessful-status branches, so writes made
                // there are committed.
                scope.Complete();
            }

            catch (Exception ex)
            {
                // Any exception is logged and its message shown. Writes completed before the
                // exception are rolled back.
                ErrorLogger.AddError(ex);
                // The user sees the raw exception message.
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message.ToString(), iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            finally
            {
                // Runs on both outcomes. The null check covers a failure inside the
                // TransactionScope constructor itself.
                if (scope != null) scope.Dispose();
            }
        }
    }
}

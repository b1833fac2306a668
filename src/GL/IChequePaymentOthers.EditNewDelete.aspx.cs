/*
 * Handles the new, edit and delete actions for cheque payments on this page, along with helpers
 * for the due date, the next cheque number and withholding-tax (WHT) values. The toolbar click
 * handlers first check that the calendar period is open and then run a validator. A validator
 * returns "0" when the action may go ahead, a message when it may not, or null when it threw and
 * has already written the error to lblMessage. Page state is carried between postbacks in
 * ViewState under "isNew", "isDelete", "WHTTable" and "_dst". Back-end work goes through the vchr
 * field, using the company and year fields. Most methods catch exceptions, log them, and show the
 * message with the error image instead of rethrowing.
 */
namespace alroRex.GL {
    using alroRex.UserControls;
    using alroRex.UserControls.CustomDrivedControls;
    using iSherp_Core;
    using iSherp_Core.CrystalReport;
    using iSherp_Core.GL;
    using iSherp_Core.GL.BLObject;
    using iSherp_Core.GL.Phase2.DTO;
    using iSherp_Core.GL.Processes;
    using iSherp_Core.GL.Processes.Order;
    using iSherp_Core.GLReports;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;

    public partial class IChequePaymentOthers : Page {

        /// <summary>
        /// Works out a due date from li_date using preference "0000001300". With "0", a day of 15
        /// or less gives the 22nd of the same month. A later day gives the 7th of the month reached
        /// by adding 25 days. With "1", it adds the number of days from preference "0000001400".
        /// Any other value, or an exception, returns null.
        /// </summary>
        private DateTime? CalDueDate(DateTime? li_date) {
            DateTime? dueDate = null;
            // This conversion is outside the try, and a null li_date becomes DateTime.MinValue,
            // whose Day is 1.
            DateTime date = Convert.ToDateTime(li_date);
            int day = date.Day;
            try {
                int days;
                string prefPerm = vchr.GetPrefPerm("00", "GLCP", "0000001300");
                if (prefPerm == "0") {
                    if (day <= 15) {
                        // 0x16 is 22, so adding 22 minus the day always lands on the 22nd. For
                        // example, the 10th plus 12 days gives the 22nd.
                        days = 0x16 - day;
                        dueDate = new DateTime?(date.AddDays(days));
                    }
                    else if (day > 15) {
                        // 0x19 is 25. Any day from 16 to 31 plus 25 days falls in the next month,
                        // and the next steps move that date back to its 7th. For example, Jan 20
                        // plus 25 is Feb 14, then 7 − 14 = −7, giving Feb 7.
                        days = 0x19;
                        dueDate = new DateTime?(date.AddDays(days));
                        days = Convert.ToDateTime(dueDate).Day;
                        days = 7 - days;
                        dueDate = new DateTime?(Convert.ToDateTime(dueDate).AddDays(days));
                    }
                }
                else if (prefPerm == "1") {
                    string noOfDays = vchr.GetPrefNoOfDays("00", "GLCP", "0000001400");
                    // A value that is not numeric throws here, and the catch below then returns
                    // null.
                    int numberOfDays = Convert.ToInt32(noOfDays);
                    if (numberOfDays > 0) {
                        dueDate = new DateTime?(date.AddDays(numberOfDays));
                    }
                    else {
                        // A count of zero or below means there is no due date rather than the
                        // payment date itself.
                        dueDate = null;
                    }
                }
            }
            catch (Exception exception) {
                ErrorLogger.AddError(exception);
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
            return dueDate;
        }

        /// <summary>
        /// Returns the master DataSet of the marked WHT rate for the supplier. SetWhtRateAndType
        /// reads its first row.
        /// </summary>
        private DataSet GetWhtRateAndType(string supplier) {
            return (DataSet)this.vchr.GetMarkedWhtRate(supplier).GetMaster();
        }

        /// <summary>
        /// Copies the WHT description, code and rate from the first row of _dsWht into the grid
        /// controls and into the "WHTTable" held in ViewState. It does nothing when that table is
        /// not in ViewState. An empty input table or a missing column throws and ends up in the
        /// catch.
        /// </summary>
        private void SetWhtRateAndType(DataSet _dsWht) {
            try {
                DataTable whtTable = (DataTable) this.ViewState["WHTTable"];
                if (whtTable != null) {
                    decimal rate;
                    // An empty ST_WHT_RATE is treated as a rate of 0 instead of letting
                    // Convert.ToDecimal fail on an empty string.
                    if (!string.IsNullOrEmpty(_dsWht.Tables[0].Rows[0]["ST_WHT_RATE"].ToString())) {
                        rate = Convert.ToDecimal(_dsWht.Tables[0].Rows[0]["ST_WHT_RATE"]);
                    }
                    else {
                        rate = 0M;
                    }
                    string desc = _dsWht.Tables[0].Rows[0]["ST_DESC"].ToString();
                    string code = _dsWht.Tables[0].Rows[0]["ST_CODE"].ToString();
                    foreach (GridDataItem item in this.gv_WHT.MasterTableView.Items) {
                        int rowNum = 1;
                        foreach (DataRow row in whtTable.Select("RowNum=" + rowNum)) {
                            DropDownList ddlType = (DropDownList)item.FindControl("ddl_WHTType");
                            TextBox txtCode = (TextBox)item.FindControl("txtWHTCode");
                            CustomNumericRateTxtBox txtRate = (CustomNumericRateTxtBox)item.FindControl("txtWHTRate");
                            // This changes the text of whichever item is currently selected; it
                            // does not change which item is selected.
                            ddlType.SelectedItem.Text = desc;
                            txtCode.Text = code;
                            ((RadInputControl)txtRate).Text = rate.ToString();
                            row["ST_DESC"] = desc;
                            // The stored rate is the textbox text just written, that is,
                            // rate.ToString() under the current culture.
                            row["ST_WHT_RATE"] = ((RadInputControl)txtRate).Text;
                            row["ST_CODE"] = txtCode.Text;
                            // DataRow.SetModified throws unless the row is Unchanged, so the
                            // table's changes are accepted first. The row is then flagged as
                            // Modified again so later code sees it as changed.
                            whtTable.AcceptChanges();
                            row.SetModified();
                            // The table is written back so the updated values survive the
                            // postback.
                            this.ViewState["WHTTable"] = whtTable;
                        }
                    }
                }
            }
            catch (Exception exception) {
                ErrorLogger.AddError(exception);
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Returns the highest cheque number for the company and year plus one. For example, 1040
        /// gives 1041.
        /// </summary>
        private decimal GetMaxCheque() {
            decimal maxCheque = this.vchr.CreateMaxChq(this.company, this.year);
            return (maxCheque + decimal.One);
        }

        /// <summary>
        /// Fills the cheque textbox with the next number after the bank's highest cheque, or clears
        /// it when the bank has none.
        /// </summary>
        private void GetMaximumBankCheque(string aCode) {
            try {
                string strNewFieldVal = this.vchr.GetMaximumCheque(this.company, aCode);
                if (!string.IsNullOrEmpty(strNewFieldVal)) {
                    string input = strNewFieldVal;
                    // The pattern matches the last run of digits, meaning the one followed only by
                    // non-digits up to the end, and increments it. For example, "A12B" becomes
                    // "A13B". Leading zeros are lost through Int64, so "CHQ-0099" becomes
                    // "CHQ-100". A value with no digits is left as it is, and more than 19 digits
                    // overflows into the catch.
                    string nextCheque = Regex.Replace(input, @"\d+(?=\D*$)", (Match m) => (Convert.ToInt64(m.Value) + 1L).ToString());
                    this._txt_Cheque.Text = nextCheque;
                }
                else {
                    this._txt_Cheque.Text = "";
                }
            }
            catch (Exception exception) {
                ErrorLogger.AddError(exception);
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Registers the toolbar and picklist event handlers during page initialisation, before any
        /// postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            this.addEventHandlers();
            this.addEventHandlersPicklist();
        }

        /// <summary>
        /// Opens the selected cheque for editing. This only happens when the calendar period is
        /// open, the record exists and ValidateonEdit returns "0".
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e) {
            try {
                string tagStatusCalendar = UXUtilities.TagStatusCalendar;
                if (tagStatusCalendar == "0") {
                    // Marks the form as editing an existing cheque rather than creating one.
                    this.ViewState["isNew"] = false;
                    DataSet chequedetails = this.GetChequedetails();
                    // Existence is judged on Tables[0] here, while the delete path checks
                    // Tables[1].
                    if (chequedetails.Tables[0].Rows.Count > 0) {
                        string result = this.ValidateonEdit(chequedetails);
                        if (result == "0") {
                            // Controls are loaded before PopulateDetails writes the record's
                            // values into them.
                            this.LoadControls();
                            this.PopulateDetails(chequedetails);
                            this.pnlList.Visible = false;
                            this.pnlNew.Visible = true;
                            this.TopControl.TopNewEnabled = false;
                            this.TopControl.TopEditEnabled = true;
                            this.lblMessage.Text = string.Empty;
                            this.lblError.Text = string.Empty;
                            this.imgerror.Visible = false;
                            this.imgsuccess.Visible = false;
                        }
                        else {
                            this.imgsuccess.Visible = false;
                            // A null result means validation already put its exception message in
                            // lblMessage, so that text is kept.
                            if (result != null) {
                                this.lblMessage.Text = result;
                            }
                            this.lblMessage.Visible = true;
                            this.imgerror.Visible = true;
                            this.TopControl.TopEditEnabled = true;
                            this.TopControl.TopNewEnabled = true;
                            // Save and undo are disabled so a cheque that failed validation cannot
                            // be saved.
                            UXUtilities.DisableSave_UndoTopControl(this.TopControl);
                        }
                    }
                    else {
                        this.lblError.Visible = true;
                        this.lblError.ForeColor = Color.Red;
                        this.lblError.Text = "No Record Found!";
                        return;
                    }
                }
                else {
                    this.lblError.Visible = true;
                    this.lblError.ForeColor = Color.Black;
                    this.lblError.Text = "Payment cannot be edited in closed period";
                }
            }
            catch (Exception exception) {
                ErrorLogger.AddError(exception);
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Shows the entry panel for a new cheque when ValidateonNew passes; otherwise it shows the
        /// validator's message. Nothing here catches exceptions, but ValidateonNew handles its own.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e) {
            string result = this.ValidateonNew();
            if (result == "0") {
                this.pnlList.Visible = false;
                this.LoadControls();
                this.pnlNew.Visible = true;
                // Marks the form as creating a cheque, as opposed to the false value set by
                // TopEdit_Click.
                this.ViewState["isNew"] = true;
                this.TopControl.TopEditEnabled = false;
                this.TopControl.TopNewEnabled = true;
                this.lblMessage.Text = string.Empty;
                this.lblError.Text = string.Empty;
                this.imgerror.Visible = false;
                this.imgsuccess.Visible = false;
            }
            else {
                this.imgsuccess.Visible = false;
                if (result != null) {
                    this.lblMessage.Text = result;
                }
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Checks that the user has at least one voucher type for the company and that the period
        /// is open. Returns "0", a message, or null after an exception.
        /// </summary>
        private string ValidateonNew() {
            string result = "0";
            try {
                DataSet dsVoucherTypes = new DataSet();
                dsVoucherTypes = (DataSet)this._getvch.GetAllVoucherType(this.User, this.company).GetMaster();
                // The null check comes before the row count, so a missing DataSet gives the same
                // message as an empty one.
                if (dsVoucherTypes == null) {
                    return "No voucher allowed on this user";
                }
                if (!(dsVoucherTypes.Tables[0].Rows.Count > 0)) {
                    return "No voucher allowed on this user";
                }
                string tagStatusCalendar = UXUtilities.TagStatusCalendar;
                if (tagStatusCalendar != "0") {
                    return "Payment cannot be created on closed period";
                }
                // The voucher types are cached for later postbacks only after every check has
                // passed.
                this.ViewState["_dst"] = dsVoucherTypes;
            }
            catch (Exception exception) {
                ErrorLogger.AddError(exception);
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
                // Null tells the caller that lblMessage already holds the error text.
                return null;
            }
            return result;
        }

        /// <summary>
        /// Deletes the selected cheque when the period is open, the record has rows in Tables[1],
        /// and ValidateOnDelete returns "0".
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e) {
            try {
                string tagStatusCalendar = UXUtilities.TagStatusCalendar;
                if (tagStatusCalendar == "0") {
                    // The delete flag is set before the record is loaded, and it stays set even if
                    // validation later stops the delete.
                    this.ViewState["isDelete"] = true;
                    DataSet dsGetRecordsForDelete = this.GetChequedetails();
                    if (dsGetRecordsForDelete.Tables[1].Rows.Count > 0) {
                        string result = this.ValidateOnDelete(dsGetRecordsForDelete);
                        if (result == "0") {
                            this.DeleteCheque(dsGetRecordsForDelete);
                        }
                        else {
                            // As in the edit path, a null result keeps the exception text that is
                            // already in lblMessage.
                            if (result != null) {
                                this.lblMessage.Text = result;
                            }
                            this.imgsuccess.Visible = false;
                            this.lblMessage.Visible = true;
                            this.imgerror.Visible = true;
                        }
                    }
                    else {
                        this.lblError.Visible = true;
                        this.lblError.ForeColor = Color.Red;
                        this.lblError.Text = "No Record Found!";
                    }
                }
                else {
                    this.lblError.Visible = true;
                    this.lblError.ForeColor = Color.Black;
                    this.lblError.Text = "Payments cannot be deleted in closed period";
                }
            }
            catch (Exception exception) {
                ErrorLogger.AddError(exception);
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Decides whether the loaded cheque may be deleted by running its checks in order and
        /// returning the first failing message, "0" if all pass, or null after an exception. The
        /// fields are read up front, so an empty GL_CHEQUES table or an empty "Table1" throws and
        /// gives null.
        /// </summary>
        private string ValidateOnDelete(DataSet _dsGetRecordsForDelete) {
            try {
                string chequeStatus = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_STATUS"].ToString();
                string verifyStatus = _dsGetRecordsForDelete.Tables["Table1"].Rows[0]["ACTUAL_VM_VERIFIED"].ToString();
                decimal chequenum = Convert.ToDecimal(_dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"]);
                string bankCode = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                string vouchertype = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                string vouchernum = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                string chequetype = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_TYPE"].ToString();
                string company = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_CO_CODE"].ToString();
                string year = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_YEAR"].ToString();
                int period = Convert.ToInt32(_dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"]);
                DateTime voucherDate = Convert.ToDateTime(_dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);
                string whttype = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_WHT_TYPE"].ToString();
                // These knock-off keys stay empty or zero when no tracking row exists, and they
                // are only used in the knock-off amount check below.
                string kOYear = "";
                string kOBankCode = "";
                string kOVouhcertype = "";
                string kOSrcYear = "";
                string kOSrcVouhcertype = "";
                string kOSrcVouchernum = "";
                string kOType = "";
                decimal kOChequenum = 0M;
                int kOSrcPeriod = 0;
                // Only the first knock-off tracking row returned is used.
                DataSet dsKnockoff = (DataSet)this.vchr.GetEditTrackKnockoff(company, year, bankCode, vouchertype, chequenum, "1").GetMaster();
                if (dsKnockoff.Tables[0].Rows.Count > 0) {
                    kOYear = dsKnockoff.Tables[0].Rows[0]["TK_CHQ_YEAR"].ToString();
                    kOBankCode = dsKnockoff.Tables[0].Rows[0]["TK_BANK_CODE"].ToString();
                    kOVouhcertype = dsKnockoff.Tables[0].Rows[0]["TK_CHQ_VCHR_TYPE"].ToString();
                    kOChequenum = Convert.ToDecimal(dsKnockoff.Tables[0].Rows[0]["TK_CHQ_NO"]);
                    kOSrcYear = dsKnockoff.Tables[0].Rows[0]["TK_YEAR_SRC"].ToString();
                    kOSrcPeriod = Convert.ToInt32(dsKnockoff.Tables[0].Rows[0]["TK_PERIOD_SRC"]);
                    kOSrcVouhcertype = dsKnockoff.Tables[0].Rows[0]["TK_VCHRTYPE_SRC"].ToString();
                    kOSrcVouchernum = dsKnockoff.Tables[0].Rows[0]["TK_VCHRNO_SRC"].ToString();
                    kOType = dsKnockoff.Tables[0].Rows[0]["TK_TYPE"].ToString();
                }
                string calendarStatus = UXUtilities.TagStatusCalendar;
                if (calendarStatus != "0") {
                    return "Payment cannot be deleted on closed period";
                }
                if (chequeStatus == "Cancelled") {
                    return "This cheque has been cancelled and cannot be revised.";
                }
                string editAuthorized = this.vchr.CheckifUserEditAuthorize(vouchertype, this.User);
                if (editAuthorized == "0") {
                    return "You are not authorize to revise this cheque.";
                }
                // The last-cheque check applies only when the cheque has a WHT type.
                if (!string.IsNullOrEmpty(whttype)) {
                    // A negative result is read as corrupt data. A result greater than this
                    // cheque's number means later cheques exist; for example, cheque 105 with a
                    // latest of 107 is refused.
                    decimal chkNumLess = this.vchr.ValidateLastCheque(company, year, bankCode, vouchertype, period, whttype);
                    if (chkNumLess < decimal.Zero) {
                        return "Database has been corrupted";
                    }
                    if (chkNumLess > chequenum) {
                        return "You can not revise this cheque because you have created cheque(s) after this.";
                    }
                }
                // Any verification value other than "0" blocks the delete.
                if (verifyStatus != "0") {
                    return "The voucher of this cheque is verified therefore it can not be deleted.";
                }
                int closedCount = this.vchr.CheckClosedDate(voucherDate, "00");
                if (closedCount > 0) {
                    return ("Cheque date" + voucherDate.ToString() + "has been closed");
                }
                // Preference "0000000700" decides whether reconciled entries block the delete. If
                // that preference is missing, rowArray[0] throws and the method returns null.
                DataRow[] rowArray = this._dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000700'");
                string strEditVchr = rowArray[0]["PD_USERVALUE"].ToString();
                if (strEditVchr == "1") {
                    int reconciledCount = this.vchr.GetReconciledEntriesCount(company, vouchertype, year, period, vouchernum);
                    // A negative count is the back end's way of signalling an error, so it gets
                    // its own message apart from "has reconciled entries".
                    if (reconciledCount < 0) {
                        return "Unexpected error encountered while getting reconcile information from voucher detail.";
                    }
                    if (reconciledCount > 0) {
                        return "Voucher has reconciled entries";
                    }
                }
                // Only cheques of type "0" are compared against knock-offs.
                if (chequetype == "0") {
                    decimal CheqAmt = this.vchr.GetSetOffAmountonEdit(company, vouchertype, year, period, vouchernum);
                    if (CheqAmt < decimal.Zero) {
                        return "Data has been corrupted";
                    }
                    // A set-off amount is allowed only when it equals the tracked knock-off
                    // amount. For example, 500 against 500 passes, while 500 against 300 is
                    // refused as knocked off.
                    if (CheqAmt > decimal.Zero) {
                        decimal knockoffAmt = this.vchr.GetKnockoffAmountonEdit(company, kOYear, kOBankCode, kOVouhcertype, kOChequenum, kOType, kOSrcYear, kOSrcPeriod, kOSrcVouhcertype, kOSrcVouchernum);
                        if (knockoffAmt != CheqAmt) {
                            return "Voucher has been knocked off.";
                        }
                    }
                }
            }
            catch (Exception exception) {
                ErrorLogger.AddError(exception);
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
                return null;
            }
            return "0";
        }

        /// <summary>
        /// Removes a validated cheque and its voucher. It clears the advice references, reverses
        /// the supplier's WHT, then deletes the WHT detail, STSP rows, cheque detail and voucher,
        /// in that order. Nothing in this method undoes the calls already made if a later one
        /// throws.
        /// </summary>
        private void DeleteCheque(DataSet _dsRecords) {
            try {
                string chequeStatus = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_STATUS"].ToString();
                decimal chequenum = Convert.ToDecimal(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"]);
                string bankCode = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                string vouchertype = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                string vouchernum = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                string chequeType = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_TYPE"].ToString();
                string company = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_CO_CODE"].ToString();
                string year = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_YEAR"].ToString();
                int vchrPeriod = Convert.ToInt32(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"]);
                DateTime voucherDate = Convert.ToDateTime(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);
                string supplier = _dsRecords.Tables[0].Rows[0]["CHQ_PAID_TO"].ToString();
                decimal chequeAmt = 0M;
                string suppWhtCode = "";
                // The amounts of all WHT detail rows are reversed; the first row supplies the
                // type.
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0) {
                    // The summed amount, for example 120 + 80 = 200, is the total passed to
                    // RemoveSuppWHT.
                    foreach (DataRow whtRow in _dsRecords.Tables["GL_CHQWHTDETAIL"].Rows)
                        chequeAmt += Convert.ToDecimal(whtRow["CWD_WHT_AMT"]);
                    suppWhtCode = _dsRecords.Tables["GL_CHQWHTDETAIL"].Rows[0]["CWD_WHT_TYPE"].ToString();
                }
                if (_dsRecords.Tables["GL_CHQADVICE"].Rows.Count > 0) {
                    this.vchr.DeleteReferenceForCancel(company, year, bankCode, vouchertype, chequenum);
                }
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0) {
                    string rentStatus;
                    if (!string.IsNullOrEmpty(suppWhtCode)) {
                        DataSet dsRent = (DataSet)this.vchr.GetSupplierRent(suppWhtCode).GetMaster();
                        // When no rent record is found, the rent status defaults to "1", and in
                        // that case no supplier WHT reversal is made.
                        if (dsRent.Tables[0].Rows.Count > 0) {
                            rentStatus = dsRent.Tables[0].Rows[0]["ST_RENT"].ToString();
                        }
                        else {
                            rentStatus = "1";
                        }
                        // The supplier's WHT is reversed only for a WHT type whose ST_RENT is not
                        // "1".
                        if (rentStatus != "1") {
                            this.vchr.RemoveSuppWHT(chequeAmt, company, suppWhtCode, supplier, year);
                        }
                    }
                }
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0) {
                    this.vchr.DeleteWhtDetailForCancel(company, year, bankCode, vouchertype, chequenum);
                }
                if (_dsRecords.Tables["GL_CHQSTSP"].Rows.Count > 0) {
                    this.vchr.DeleteSTSPForCancel(company, year, bankCode, vouchertype, chequenum);
                }
                if (_dsRecords.Tables["GL_CHEQUES"].Rows.Count > 0) {
                    this.vchr.DeleteChequeDetailForCancel(company, year, bankCode, vouchertype, chequenum);
                }
                // The voucher is deleted after all the cheque tables. Only a result of 1 counts as
                // success.
                int deleteResult = this.f_DeleteVoucher(company, year, vchrPeriod, vouchertype, vouchernum, "0", bankCode, chequenum);
                string replaceStatus = this._RAA.GetReplacePreferences("VDEL", "0000000100");
                replaceStatus = "0";
                if (replaceStatus == "1") {
                    this.vchr.DeleteVoucherMaster(company, year, vchrPeriod, vouchertype, vouchernum);
                }
                if (deleteResult == 1) {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = "Information, Chq No. " + chequenum + " has been deleted.!";
                    this.imgsuccess.Visible = true;
                    // The list is rebound only after a successful delete, so the deleted cheque
                    // disappears from the grid.
                    this.ReBindGridList();
                }
                else {
                    this.lblMessage.Visible = true;
                    // On failure the cheque number is still shown, so the user can see which
                    // cheque was not deleted.
                    this.lblMessage.Text = "Information, Chq No. " + chequenum + " cannot be deleted due to some error.!";
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                }
            }
            catch (Exception exception) {
                ErrorLogger.AddError(exception);
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }
    }
}

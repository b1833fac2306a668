/*
 * Handles the edit, new and delete commands of a receipt page and keeps a grid of voucher lines in
 * view state between postbacks. Edit and delete first check that the accounting period is open and
 * load the receipt. They then run a chain of checks, each returning a message or "0", and undo
 * earlier knockoff set-offs through ReverseKnockoffEffect before the form is shown or the receipt
 * removed. View state carries the shared state: "isNew" picks the edit path, "PopCheque" holds the
 * receipt row the reversal reads, and "CurrentTable" holds the grid lines that the row methods add
 * and remove. Voucher and receipt numbers follow the voucher type's settings, either generated
 * from a stored maximum plus one or typed by the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Transactions;
using iSherp_Core.GL;
using System.Text.RegularExpressions;
using Telerik.Web.UI;
using iSherp_Core.SA;

namespace alroRex.GL
{
    public partial class IReviseReceipt : System.Web.UI.Page
    {
        #region OnInit Methods
        /// <summary>
        /// Registers the handlers during page init so they are in place before postback events are
        /// raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        #endregion
        #region EventHandler
        /// <summary>
        /// Runs the edit path in order: period check, receipt load, then ValidateonEdit. Only when
        /// that returns "0" is the form filled and earlier knockoffs reversed; any other returned
        /// string becomes the error text shown to the user.
        /// </summary>
        private void TopEdit_Click(Object sender, EventArgs e)
        {
            try
            {
                String _status = vchr.CheckClosedPeriod(period, year, company);
                if (_status == "0")
                {
                    // Set before ValidateonEdit, which casts this value to Boolean and skips every
                    // check when it is true; ReverseKnockoffEffect also reads it to decide whether
                    // to reverse tracked set-offs.
                    this.ViewState["isNew"] = false;
                    // ValidateonEdit reads the GL_RECEIPTS table of this data set by name, so that
                    // table needs at least one row for the checks to run.
                    DataSet _ds = GetReceiptdetails();
                    // With no tables loaded, the save and undo buttons are disabled instead of
                    // opening the form.
                    if (_ds.Tables.Count != 0)
                    {
                        string _SuccFail = ValidateonEdit(_ds);
                        if (_SuccFail == "0")
                        {
                            LoadControls();
                            PopulateDetails(_ds);
                            // Hyphens are stripped from the account code before the supplier
                            // lookup, so "12-345" is looked up as "12345". This runs after
                            // PopulateDetails has used the loaded data set.
                            ReverseKnockoffEffect(Regex.Replace(COAP_CODE.Text, @"[-]", string.Empty));
                            pnlList.Visible = false;
                            pnlNew.Visible = true;
                        }
                        else
                        {
                            lblMessage.Text = _SuccFail;
                            imgsuccess.Visible = false;
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                    }
                    else
                    {
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Black;
                    lblError.Text = "Receipts cannot be edited in closed period";
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }


        }
        /// <summary>
        /// Returns "0" when the receipt may be revised, otherwise the message to show. The checks
        /// run in a fixed order and the first failing one returns; for a new receipt none of them
        /// run. Every value comes from the first GL_RECEIPTS row.
        /// </summary>
        private String ValidateonEdit(DataSet _dsPopulateFields)
        {
            try
            {
                Boolean _isNew = (Boolean)this.ViewState["isNew"];
                DataTable _dt = (DataTable)this.ViewState["CurrentTable"];
                RadTab __tabRet = rdStrip.FindTabByText("Withholding Tax");
                RadTab __tabknock = rdStrip.FindTabByText("Knockoff");
                if (!_isNew)
                {

                    String _recStatus = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_STATUS"].ToString();
                    String _setNo = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_SER_NO"].ToString();
                    decimal _recNo = Convert.ToDecimal(_dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIPT_NO"]);
                    String _accCode = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_GL_DEBIT_CODE"].ToString();
                    String _vchType = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_TYPE"].ToString();
                    String _vchNo = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_NO"].ToString();
                    string _rec_cus_code = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIVED_FROM"].ToString();
                    string _comp = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_CO_CODE"].ToString();
                    string _year = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_YEAR"].ToString();
                    int _period = Convert.ToInt32(_dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_PERIOD"]);
                    DateTime _docDate = Convert.ToDateTime(_dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_DT"]);
                    
                    //For Edit Knockoff Tracking
                    String YEAR_TGT = "";
                    String CO_CODE_TGT = "";
                    String VCHRTYPE_TGT = "";
                    String ACC_CODE_TGT = "";

                    String YEAR_SRC = "";
                    String VCHRTYPE_SRC = "";
                    String VCHRNO_SRC = "";

                    Decimal AMOUNT;
                    AMOUNT = 0;
                    Int32 PERIOD_SRC = 0;


                    // Reads the first knockoff tracking row for this receipt. If none exists, the
                    // target and source keys stay empty and AMOUNT stays 0; they are only used
                    // when a positive set-off amount is found below.
                    DataSet _dsknock = (DataSet)chq.GetEditTrackKnockoff(_comp, _year, _accCode, _vchType, _recNo, "1").GetMaster();
                    if (_dsknock.Tables[0].Rows.Count > 0)
                    {

                        YEAR_TGT = _dsknock.Tables[0].Rows[0]["TK_CHQ_YEAR"].ToString();
                        CO_CODE_TGT = _dsknock.Tables[0].Rows[0]["TK_BANK_CODE"].ToString();
                        VCHRTYPE_TGT = _dsknock.Tables[0].Rows[0]["TK_CHQ_VCHR_TYPE"].ToString();
                        // These hold the tracking row's cheque keys (TK_CHQ_NO in AMOUNT, TK_TYPE in
                        // ACC_CODE_TGT), in the order GetKnockoffAmountonEdit takes them.
                        AMOUNT = Convert.ToDecimal(_dsknock.Tables[0].Rows[0]["TK_CHQ_NO"]);

                        YEAR_SRC = _dsknock.Tables[0].Rows[0]["TK_YEAR_SRC"].ToString();
                        PERIOD_SRC = Convert.ToInt32(_dsknock.Tables[0].Rows[0]["TK_PERIOD_SRC"]);
                        VCHRTYPE_SRC = _dsknock.Tables[0].Rows[0]["TK_VCHRTYPE_SRC"].ToString();
                        VCHRNO_SRC = _dsknock.Tables[0].Rows[0]["TK_VCHRNO_SRC"].ToString();
                        ACC_CODE_TGT = _dsknock.Tables[0].Rows[0]["TK_TYPE"].ToString();
                    }

                    // The period test uses the page's period, year and company, not the values
                    // just read from the receipt row.
                    String _status = vchr.CheckClosedPeriod(period, year, company);
                    if (_status != "0")
                    {
                        return "Receipts cannot be edited in the closed period.";
                    }
                    // The status is compared as exact text, so only the value "Cancelled" blocks
                    // here.
                    if (_recStatus == "Cancelled")
                    {
                        return "This receipt has been cancelled and cannot be revised.";
                    }

                    // A positive count means the receipt date falls in a closed range, and the
                    // date is placed in the message.
                    int _count = chq.CheckClosedDate(_docDate, "00");
                    if (_count > 0)
                    {
                        return "Receipt date" + _docDate.ToString() + "has been closed";
                    }

                    // A result of "0" means the current user has no edit right for this voucher
                    // type.
                    String _userCount = chq.CheckifUserEditAuthorize(_vchType, User);
                    if (_userCount == "0")
                    {
                        return "You are not authorize to revise this cheque.";
                    }

                    // A negative set-off amount is treated as bad data, and zero means nothing was
                    // set off, so the knockoff comparison is skipped. When positive, it must equal
                    // the knockoff amount found through the tracking keys: 500 set off against 500
                    // knocked off passes, while 500 against 300 blocks the edit.
                    decimal _decSetoffAmt = chq.GetSetOffAmountonEdit(_comp, _vchType, _year, _period, _vchNo);
                    if (_decSetoffAmt < 0)
                    {
                        return "Data has been corrupted";
                    }
                    if (_decSetoffAmt > 0)
                    {
                        decimal _decknockoff = chq.GetKnockoffAmountonEdit(_comp, YEAR_TGT, CO_CODE_TGT, VCHRTYPE_TGT, AMOUNT, ACC_CODE_TGT, YEAR_SRC, PERIOD_SRC, VCHRTYPE_SRC, VCHRNO_SRC);
                        if (_decknockoff != _decSetoffAmt)
                        {
                            return "Voucher has been knocked off.";
                        }
                    }

                    // The reconciled-entry count follows the same pattern: negative for a lookup
                    // failure, positive when any line is reconciled, zero to go on.
                    int _count1 = chq.GetReconciledEntriesCount(_comp, _vchType, _year, _period, _vchNo);
                    if (_count1 < 0)
                    {
                        return "Unexpected error encountered while getting reconcile information from voucher detail.";
                    }
                    if (_count1 > 0)
                    {
                        return "Voucher has reconciled entries";
                    }

                   
                }

            }
            catch (Exception ex)
            {
                // The exception message is shown here, but the caller then sets lblMessage.Text to
                // the returned "Error".
                ErrorLogger.AddError(ex);
               
                string _error = ex.Message;
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = _error;
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;


                return "Error";

            }
            // Reached when every check passes or when the receipt is new.
            return "0";
        }

        /// <summary>
        /// Opens an empty form for a new receipt once ValidateOnOpen returns "0"; the New button is
        /// then disabled and Edit enabled.
        /// </summary>
        private void TopNew_Click(Object sender, EventArgs e)
        {
            try
            {
                // Stored before validation so that later handlers, such as ReverseKnockoffEffect,
                // treat the form as new and skip reversing tracked knockoffs.
                this.ViewState["isNew"] = true;
                string _SuccFail = ValidateOnOpen();
                if (_SuccFail == "0")
                {
                    lblError.Text = "";
                    pnlList.Visible = false;
                    LoadControls();
                    pnlNew.Visible = true;
                    TopControl.TopNewEnabled = false;
                    TopControl.TopEditEnabled = true;
                }
                else
                {
                    lblMessage.Text = _SuccFail;
                    imgsuccess.Visible = false;
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Starts from "0" and replaces it only on a failed check. A closed period returns a
        /// message; a multi-site count above zero returns an empty string, which TopNew_Click
        /// treats as a failure and shows as a blank message. A null count compares false and
        /// passes.
        /// </summary>
        private String ValidateOnOpen()
        {
            String _SuccFail = "0";
            try
            {
                String _status = vchr.CheckClosedPeriod(period, year, company);
                if (_status != "0")
                {
                    return "Receipts cannot be made in the closed period.";
                }

                
                Nullable<decimal> _count = chq.GetIsMultiSite(User);
                if (_count > 0)
                {
                    return "";
                }

            }
            catch (Exception ex)
            {
                // The exception is shown, yet "0" is still returned, so the caller goes on to open
                // the form.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return _SuccFail;

        }
        /// <summary>
        /// Deletes a receipt: checks the period, loads the receipt, validates it with
        /// ValidateOnDelete, reverses tracked knockoffs against the received-from code, then calls
        /// DeleteCheque.
        /// </summary>
        private void TopDelete_Click(Object sender, EventArgs e)
        {
            try
            {
                String _status = vchr.CheckClosedPeriod(period, year, company);
                if (_status == "0")
                {

                    this.ViewState["isDelete"] = true;
                    DataSet _ds = GetReceiptdetails();
                    // Only the second table's row count is tested here; the first row of "Table1"
                    // supplies the received-from code.
                    if (_ds.Tables[1].Rows.Count > 0)
                    {
                        string _SuccFail = ValidateOnDelete(_ds);
                        if (_SuccFail == "0")
                        {
                            string _receivefrom = _ds.Tables["Table1"].Rows[0]["RECEIVEDFROM_CODE"].ToString();
                            // Both values must be in view state before ReverseKnockoffEffect runs,
                            // since it reverses only when isNew is false and reads the receipt row
                            // from PopCheque.
                            this.ViewState["isNew"] = false;
                            this.ViewState["PopCheque"] = _ds.Tables["GL_RECEIPTS"];
                            ReverseKnockoffEffect(_receivefrom);
                            DeleteCheque(_ds);
                        }
                        else
                        {
                            lblMessage.Text = _SuccFail;
                            imgsuccess.Visible = false;
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }

                    }
                    else
                    {
                        lblError.Visible = true;
                        lblError.ForeColor = System.Drawing.Color.Red;
                        lblError.Text = "No Record Found!";
                    }
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Black;
                    lblError.Text = "Receipts cannot de deleted in closed period";
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        #endregion
        #region GLCheque Methods
        /// <summary>
        /// Appends a blank line to the grid table kept in view state and rebinds the grid; index
        /// values other than 0 do nothing. When no table is stored yet, SetInitalRowToGridCheque
        /// builds the first row instead.
        /// </summary>
        private void AddNewRowToGridCheque(int index)
        {
            try
            {
                lblMessage.Text = string.Empty;
                imgerror.Visible = false;
                if (index == 0)
                {
                    DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
                    DataRow drCurrentRow = null;
                    if (dtCurrentTable != null)
                    {
                        if (dtCurrentTable.Rows.Count > 0)
                        {

                            int _RowCount = dtCurrentTable.Rows.Count;
                            string _acclabel, _desc;
                            // With the withholding box checked, the new line is prefilled with the
                            // header's account code and description; otherwise both start empty.
                            if (chkIswHT.Checked)
                            {
                                _acclabel = COAP_CODE.Text;
                                _desc = txtcredDesc.Text;
                            }
                            else
                            {
                                _acclabel = string.Empty;
                                _desc = string.Empty;
                            }
                            drCurrentRow = dtCurrentTable.NewRow();

                            // Row numbers are 1-based and follow the count, so a table of 3 lines
                            // gets 4 for the new line. DeleteRow relies on this number matching
                            // the row's position.
                            drCurrentRow["lblRowNumber"] = _RowCount + 1;
                            drCurrentRow["CA_ACC_CODE"] = _acclabel;
                            drCurrentRow["CA_TITLE"] = _desc;
                            drCurrentRow["NARRATION"] = "";
                            // New lines start with zero amounts written as the text "0.00" and
                            // MODE "0".
                            drCurrentRow["DEBIT"] = "0.00";
                            drCurrentRow["CREDIT"] = "0.00";
                            drCurrentRow["SUB_LEDGER"] = string.Empty;
                            drCurrentRow["DESC"] = string.Empty;
                            drCurrentRow["CC_COSTCNTR_CODE"] = string.Empty;
                            drCurrentRow["CC_DESC"] = string.Empty;
                            drCurrentRow["BGT_ANALYSIS"] = string.Empty;
                            drCurrentRow["BGT_DESC"] = string.Empty;
                            drCurrentRow["MODE"] = "0";

                        }
                        dtCurrentTable.Rows.Add(drCurrentRow);
                        // The changed table is written back to view state so the next postback
                        // sees the added line.
                        ViewState["CurrentTable"] = dtCurrentTable;
                        gv_Cheque.DataSource = dtCurrentTable;
                        gv_Cheque.DataBind();
                    }
                    else
                    {
                        SetInitalRowToGridCheque();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

        }
        /// <summary>
        /// Copies the data key values of the grid's selected items into a new table with the same
        /// thirteen string columns as the grid table, wrapped in a data set. For any index other
        /// than 0, or with nothing selected, the returned data set has no tables.
        /// </summary>
        public DataSet GetSelectedRow(int index)
        {
            DataSet _dsSelectedRow = new DataSet();
            DataTable _dt = new DataTable();
            DataRow _dr = null;
            try
            {
                if (index == 0)
                {
                    _dt.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                    _dt.Columns.Add(new DataColumn("CA_ACC_CODE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("NARRATION", typeof(string)));
                    _dt.Columns.Add(new DataColumn("DEBIT", typeof(string)));
                    _dt.Columns.Add(new DataColumn("CREDIT", typeof(string)));
                    _dt.Columns.Add(new DataColumn("SUB_LEDGER", typeof(string)));
                    _dt.Columns.Add(new DataColumn("DESC", typeof(string)));
                    _dt.Columns.Add(new DataColumn("CC_COSTCNTR_CODE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("CC_DESC", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BGT_ANALYSIS", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BGT_DESC", typeof(string)));
                    _dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                    // Each value comes from GetDataKeyValue, so each of these names has to be
                    // listed among the grid's data key names.
                    foreach (GridDataItem item in gv_Cheque.SelectedItems)
                    {
                        String lblRowNumber = item.GetDataKeyValue("lblRowNumber").ToString();
                        String CA_ACC_CODE = item.GetDataKeyValue("CA_ACC_CODE").ToString();
                        String CA_TITLE = item.GetDataKeyValue("CA_TITLE").ToString();
                        String NARRATION = item.GetDataKeyValue("NARRATION").ToString();
                        String DEBIT = item.GetDataKeyValue("DEBIT").ToString();
                        String CREDIT = item.GetDataKeyValue("CREDIT").ToString();
                        String SUB_LEDGER = item.GetDataKeyValue("SUB_LEDGER").ToString();
                        String DESC = item.GetDataKeyValue("DESC").ToString();
                        String CC_COSTCNTR_CODE = item.GetDataKeyValue("CC_COSTCNTR_CODE").ToString();
                        String CC_DESC = item.GetDataKeyValue("CC_DESC").ToString();
                        String BGT_ANALYSIS = item.GetDataKeyValue("BGT_ANALYSIS").ToString();
                        String BGT_DESC = item.GetDataKeyValue("BGT_DESC").ToString();
                        String MODE = item.GetDataKeyValue("MODE").ToString();

                        _dr = _dt.NewRow();
                        _dr["lblRowNumber"] = lblRowNumber;
                        _dr["CA_ACC_CODE"] = CA_ACC_CODE;
                        _dr["CA_TITLE"] = CA_TITLE;
                        _dr["NARRATION"] = NARRATION;
                        _dr["DEBIT"] = DEBIT;
                        _dr["CREDIT"] = CREDIT;
                        _dr["SUB_LEDGER"] = SUB_LEDGER;
                        _dr["DESC"] = DESC;
                        _dr["CC_COSTCNTR_CODE"] = CC_COSTCNTR_CODE;
                        _dr["CC_DESC"] = CC_DESC;
                        _dr["BGT_ANALYSIS"] = BGT_ANALYSIS;
                        _dr["BGT_DESC"] = BGT_DESC;
                        _dr["MODE"] = MODE;

                        _dt.Rows.Add(_dr);
                        _dsSelectedRow.Tables.Add(_dt);
                    }


                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return _dsSelectedRow;

        }
        /// <summary>
        /// Removes the first row of the given selection from the grid table and lowers the credit
        /// total by its debit. The row is found by position, lblRowNumber minus one, so numbering
        /// must match order; after removal the remaining rows are renumbered from 1.
        /// </summary>
        public void DeleteRow(DataSet dsSelectedRow, int index)
        {
            try
            {
                if (index == 0)
                {
                    if (ViewState["CurrentTable"] != null)
                    {
                        DataTable dt = (DataTable)ViewState["CurrentTable"];
                        DataRow drCurrentRow = null;
                        int _rownumber = Convert.ToInt32(dsSelectedRow.Tables[0].Rows[0]["lblRowNumber"].ToString());
                        decimal _debit = Convert.ToDecimal(dsSelectedRow.Tables[0].Rows[0]["DEBIT"].ToString());
                        // The total is lowered before the row-count test, so it also changes when
                        // the last line is removed; for example, 1500.00 with a 200.00 debit
                        // becomes 1300.00.
                        txtcdtAmt.Text = Convert.ToString((Convert.ToDecimal(txtcdtAmt.Text) - (_debit)));
                        string _mode = dsSelectedRow.Tables[0].Rows[0]["MODE"].ToString();
                        if (dt.Rows.Count > 1)
                        {
                            dt.Rows.Remove(dt.Rows[_rownumber - 1]);
                            drCurrentRow = dt.NewRow();
                            ViewState["CurrentTable"] = dt;
                            gv_Cheque.DataSource = dt;
                            gv_Cheque.DataBind();

                            Label lblRowNumber = (Label)gv_Cheque.Items[0].FindControl("lblRowNumber");


                            // Renumbers every remaining row to its position plus one, so after
                            // deleting row 2 of 4 the old rows 3 and 4 become 2 and 3. The label
                            // from the first grid item only holds the text on its way into the
                            // table.
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                lblRowNumber.Text = Convert.ToString(i + 1);
                                dt.Rows[i]["lblRowNumber"] = lblRowNumber.Text;

                            }
                            ViewState["CurrentTable"] = dt;
                            gv_Cheque.DataSource = dt;
                            gv_Cheque.DataBind();
                        }
                        else
                        {
                            // Removing the only line clears the stored table, so the next
                            // AddNewRowToGridCheque call starts again from
                            // SetInitalRowToGridCheque.
                            ViewState["CurrentTable"] = null;
                            gv_Cheque.DataSource = string.Empty;
                            gv_Cheque.DataBind();

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        #endregion
        #region Methods
        /// <summary>
        /// Looks up the highest receipt number for the selected voucher type, per period when
        /// isInitPer is "1" and per year otherwise. On an exception the error is shown and an empty
        /// string is returned.
        /// </summary>
        private string GetMaximumReceipt(string isInitPer)
        {
            String _SuccFail = "";
            try
            {
                if (isInitPer == "1")
                {
                    _SuccFail = vchr.GetMaximumReceiptByPeriod(company, year, period, ddlVchType.SelectedItem.Text);
                }
                else
                {
                    _SuccFail = vchr.GetMaximumReceiptByYear(company, year, ddlVchType.SelectedItem.Text);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            return _SuccFail;
        }
        /// <summary>
        /// Reads the voucher type's VT_AUTO_SYSNO flag: when it is "1" the receipt number box is
        /// locked, otherwise it stays editable. Both cases reset the box to "0". A voucher type
        /// with no row raises an exception that is caught and shown.
        /// </summary>
        private void CheckandSetReceiptNo(String vouchertype)
        {
            try
            {
                DataSet _ds = (DataSet)chq.GetVoucherTypeByCode(vouchertype).GetMaster();
                String _autono = _ds.Tables[0].Rows[0]["VT_AUTO_SYSNO"].ToString();
                if (_autono == "1")
                {
                    _txt_Cheque.Enabled = false;
                    _txt_Cheque.Text = "0";
                }
                else
                {
                    _txt_Cheque.Enabled = true;
                    _txt_Cheque.Text = "0";
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Same pattern as CheckandSetReceiptNo, but driven by VT_AUTO_NO and applied to the
        /// voucher number box.
        /// </summary>
        private void CheckandSetVoucherNo(String vouchertype)
        {
            try
            {
                DataSet _ds = (DataSet)chq.GetVoucherTypeByCode(vouchertype).GetMaster();
                String _autono = _ds.Tables[0].Rows[0]["VT_AUTO_NO"].ToString();
                if (_autono == "1")
                {
                    txtVchrno.Enabled = false;
                    txtVchrno.Text = "0";
                }
                else
                {
                    txtVchrno.Enabled = true;
                    txtVchrno.Text = "0";
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Returns the voucher number to use, or null when none can be produced. With VT_AUTO_NO
        /// "1", VT_INIT_AT_PER_END sets the scope of the stored maximum ("1" per period, "0" per
        /// year, "3" per date), and ValidateVoucher then adds one. Any other scope value leaves the
        /// result null.
        /// </summary>
        private String CreateVoucherNumber()
        {
            String _voucherno = "0";
            String _voucher = null;
            try
            {
                // The voucher type code is taken from the selected item's text, not its value.
                String _vouchertype = (ddlVchType.SelectedItem.Text).Equals((DBNull.Value)) ? "" : (ddlVchType.SelectedItem.Text);
                DataSet _ds = (DataSet)chq.GetVoucherTypeByCode(_vouchertype).GetMaster();
                String _autono = _ds.Tables[0].Rows[0]["VT_AUTO_NO"].ToString();
                if (_autono == "1")
                {
                    String _autonoInitbyperend = _ds.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                    if (_autonoInitbyperend == "1")
                    {
                        _voucherno = chq.GetMaximumVoucherNoByPeriod(company, _vouchertype, year, period);
                        _voucher = ValidateVoucher(_voucherno);
                    }
                    else if (_autonoInitbyperend == "0")
                    {
                        _voucherno = chq.GetMaximumVoucherNoByYear(company, _vouchertype, year);
                        _voucher = ValidateVoucher(_voucherno);
                    }
                    else if (_autonoInitbyperend == "3")
                    {
                        DateTime? _dtdate = dtDate.SelectedDate.Equals((DBNull.Value)) ? (DateTime?)DateTime.Now : dtDate.SelectedDate;
                        _voucherno = chq.GetMaximumVoucherNoByDate(company, _vouchertype, year, period, _dtdate);
                        _voucher = ValidateVoucher(_voucherno);
                    }
                }
                // With manual numbering, a number that already exists is returned unchanged and an
                // error is shown. A new number is returned as entered.
                if (_autono == "0")
                {
                    String _vchrno = txtVchrno.Text;
                    Boolean _count = chq.CheckIfVoucherExist(company, site, year, period, _vouchertype, _vchrno);
                    if (_count == true)
                    {
                        _voucher = _vchrno;
                        lblError.Visible = true;
                        lblError.ForeColor = System.Drawing.Color.Red;
                        lblError.Text = "Voucher No. Already Exist, Select Unique Voucher No.";
                    }
                    else if (_count == false)
                    {
                        _voucherno = _vchrno;
                        _voucher = _voucherno;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            return _voucher;
        }
        /// <summary>
        /// Turns a stored maximum into the next number, so "41" becomes "42". Values above
        /// 9999999999 give null and show the limit message. A null input converts to 0 and yields
        /// "1"; an empty or non-numeric string throws, and the caught exception leaves null as the
        /// result.
        /// </summary>
        private String ValidateVoucher(String voucherno)
        {
            String _voucherno = "0";
            try
            {
                if (String.IsNullOrEmpty(voucherno))
                {
                    _voucherno = null;
                }
                if (Convert.ToDouble(voucherno) > 9999999999)
                {
                    _voucherno = null;
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "You have reached maximum voucher no. limit of " + ddlVchType.SelectedItem.Text + " which is '9999999999'. Unable to genarate any more voucher.";
                }
                else
                {
                    _voucherno = Convert.ToString(Convert.ToInt32(voucherno) + 1);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return _voucherno;
        }
        /// <summary>
        /// Works out a due date from a preference. When the day-count preference is "0", a date on
        /// day 1 to 15 moves to the 22nd of its month, and a later day moves to the 7th of the next
        /// month. When it is "1", a configured number of days is added, with null if that number is
        /// not positive. Any other preference value returns null.
        /// </summary>
        private DateTime? CalDueDate(DateTime? li_date)
        {
            DateTime? _date1;
            _date1 = null;

            // This conversion runs before the try block; a null input converts to
            // DateTime.MinValue rather than failing.
            DateTime _date = Convert.ToDateTime(li_date);
            int _ln_date = _date.Day;
            try
            {
                int _days;
                String _IsDayCount = chq.GetPrefPerm("00", "GLCP", "0000001300");
                if (_IsDayCount == "0")
                {
                    if (_ln_date <= 15)
                    {
                        // For the 10th, 22 minus 10 gives 12 days, landing on the 22nd of the same
                        // month.
                        _days = 22 - _ln_date;
                        _date1 = _date.AddDays(_days);
                    }
                    else if (_ln_date > 15)
                    {
                        // Adding 25 days from day 16 or later always lands in the next month.
                        // Stepping by 7 minus the new day then reaches the 7th: 20 March plus 25
                        // is 14 April, and 7 minus 14 moves back to 7 April.
                        _days = 25;
                        _date1 = _date.AddDays(_days);
                        _days = Convert.ToDateTime(_date1).Day;
                        _days = 7 - _days;
                        _date1 = Convert.ToDateTime(_date1).AddDays(_days);
                    }
                }
                else if (_IsDayCount == "1")
                {
                    // The number of days is read as text and converted; a non-numeric value throws
                    // and is caught, leaving the result null.
                    String _Days = chq.GetPrefNoOfDays("00", "GLCP", "0000001400");
                    int _NoDays = Convert.ToInt32(_Days);
                    if (_NoDays > 0)
                    {
                        _date1 = _date.AddDays(_NoDays);
                    }
                    else
                    {
                        _date1 = null;
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return _date1;

        }
        /// <summary>
        /// Undoes the set-offs recorded for an existing receipt and refreshes both knockoff grids
        /// for the given code. Nothing happens unless the code finds a supplier row and the
        /// Knockoff tab is enabled. The reversal runs only when isNew is false and needs the
        /// receipt row in PopCheque; the grids are rebound in both the new and edit cases.
        /// </summary>
        private void ReverseKnockoffEffect(String Supplier)
        {
            try
            {
                DataSet _ds = (DataSet)chq.GetSupplierbyCode(Supplier).GetMaster();
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    RadTab __tab = rdStrip.FindTabByText("Knockoff");
                    if (__tab.Enabled == true)
                    {
                        if (this.ViewState["isNew"] != null)
                        {
                            Boolean _isNew = (Boolean)this.ViewState["isNew"];
                            if (!_isNew)
                            {
                                DataTable _dtcheque = (DataTable)this.ViewState["PopCheque"];
                                if (_dtcheque.Rows.Count > 0)
                                {
                                    String __compCode = _dtcheque.Rows[0]["RE_CO_CODE"].ToString();
                                    String __finYear = _dtcheque.Rows[0]["RE_YEAR"].ToString();
                                    String __vouchertype = _dtcheque.Rows[0]["RE_VCHR_TYPE"].ToString();
                                    String __accCode = _dtcheque.Rows[0]["RE_GL_DEBIT_CODE"].ToString();
                                    int __voucherNo = Convert.ToInt32(_dtcheque.Rows[0]["RE_VCHR_NO"]);

                                    // Tracking rows are looked up with the receipt's voucher
                                    // number passed as the number argument.
                                    DataSet _dsknock = (DataSet)chq.GetEditTrackKnockoff(__compCode, __finYear, __accCode, __vouchertype, (decimal)__voucherNo, "1").GetMaster();
                                    if (_dsknock.Tables[0].Rows.Count > 0)
                                    {
                                       
                                        // Each tracking row gives back its amount on both sides:
                                        // the credit set-off on the target voucher line and the
                                        // debit set-off on the source line. Both account codes are
                                        // read from TK_ACC_CODE and both periods from
                                        // TK_PERIOD_SRC.
                                        foreach (DataRow dr in _dsknock.Tables[0].Select())
                                        {
                                            String __YEAR_TGT = dr["TK_YEAR_TGT"].ToString();
                                            String __CO_CODE_TGT = dr["TK_CO_CODE"].ToString();
                                            String __VCHRTYPE_TGT = dr["TK_VCHRTYPE_TGT"].ToString();
                                            String __VCHRNO_TGT = dr["TK_VCHRNO_TGT"].ToString();
                                            Decimal __TRANSNO_TGT =Convert.ToDecimal(dr["TK_TRANSNO_TGT"]);
                                            String __ACC_CODE_TGT = dr["TK_ACC_CODE"].ToString();
                                            Int32 __PERIOD_SRC = Convert.ToInt32(dr["TK_PERIOD_SRC"]);
                                            Decimal __AMOUNT = Convert.ToDecimal(dr["TK_AMOUNT"]);

                                            String __YEAR_SRC = dr["TK_YEAR_SRC"].ToString();
                                            String __VCHRTYPE_SRC = dr["TK_VCHRTYPE_SRC"].ToString();
                                            String __VCHRNO_SRC = dr["TK_VCHRNO_SRC"].ToString();
                                            Decimal __TRANSNO_SRC = Convert.ToDecimal(dr["TK_TRANSNO_SRC"]);
                                            String __ACC_CODE_SRC = dr["TK_ACC_CODE"].ToString();
                                            Int32 __PERIOD_TGT = Convert.ToInt32(dr["TK_PERIOD_SRC"]);

                                            chq.UpdateCreditSetOffEdit(__YEAR_TGT, __PERIOD_TGT, __CO_CODE_TGT, __VCHRTYPE_TGT, __VCHRNO_TGT, __TRANSNO_TGT, __ACC_CODE_TGT, __AMOUNT);
                                            chq.UpdateDebitSetOffEdit(__YEAR_SRC, __PERIOD_SRC, __CO_CODE_TGT, __VCHRTYPE_SRC, __VCHRNO_SRC, __TRANSNO_SRC, __ACC_CODE_SRC, __AMOUNT);
                                            // The delete uses the receipt's key rather than the
                                            // row's, so every pass issues the same call.
                                            chq.DeleteTrackKnockoffEdit(__finYear, __compCode, __accCode, __vouchertype, (decimal)__voucherNo, "1");
                                        }
                                       
                                    }
                                }

                            }
                        }
                        BindKnockOffDbtGrid(Supplier);
                        BindKnockOffCdtGrid(Supplier);
                    }
               }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
   
        #endregion


     
  
    }
}

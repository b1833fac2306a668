/*
 * Copies picks from lookup controls inside the gv_Cheque grid rows into the cached detail table in
 * ViewState["CurrentTable"], then rebinds the grid with the edited row selected. Each lookup
 * handler reads the code and title from the sending control and writes the title into a textbox of
 * the same grid row. It then finds the row's data index and passes code, title and index to an
 * UpdateGridCheque* method chosen by column group. The other methods drive the toolbar: new, edit
 * and delete each run a check that returns "0" to go ahead or a message or flag otherwise, and
 * edit opens the bill editable or read-only from that result. Voucher numbers come from the
 * voucher type's settings and the last number in the database plus one, and due dates follow a
 * preference-driven rule, with errors logged through ErrorLogger and shown on the page rather than
 * rethrown.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Data.SqlClient;
using System.Data.Sql;
using Microsoft.Practices.EnterpriseLibrary.Data;
using AjaxControlToolkit;
using System.Data.OleDb;
using Telerik.Web.UI;
using iSherp_Core;
using Telerik.Web.UI.GridExcelBuilder;
using alroRex.UserControls.CheckLists;


namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        
        #region ANACR CODE



        /// <summary>
        /// Handles a pick in the fourth analysis lookup of a gv_Cheque row: the row's
        /// PRODANALYSIS4_DESC textbox gets the title at once, and UpdateGridChequeAN with slot "4"
        /// writes code and title into the cached table so they survive the rebind.
        /// </summary>
        private void ANACR4_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender is kept in the page field ucp4; a sender of another type gives null,
                // the next line throws, and the catch shows the message in lblError.
                ucp4 = sender as Anayalist4CheckList;

                string code = ucp4.Code;
                string title = ucp4.Title;

                // NamingContainer of a control inside a grid row is that row, so FindControl
                // searches only the controls of the row that was edited.
                GridDataItem gv_row = (GridDataItem)ucp4.NamingContainer;
                TextBox txtTitle = (TextBox)gv_row.FindControl("PRODANALYSIS4_DESC");
                txtTitle.Text = title;
                // DataSetIndex is the zero-based position of the row in the bound data; the update
                // methods add one to it to match the lblRowNumber column.
                int rowindex = ((GridItem)ucp4.BindingContainer).DataSetIndex;


                // The slot string "4" selects the BD_PRODANALYSIS4 and PRODANALYSIS4_DESC columns
                // in UpdateGridChequeAN.
                UpdateGridChequeAN(code, title, rowindex, "4");
            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = error.Message;
            }

        }


        /// <summary>
        /// Same steps as the fourth-slot handler for the third analysis lookup, filling
        /// PRODANALYSIS3_DESC and passing slot "3".
        /// </summary>
        private void ANACR3_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ucp3 = sender as Anayalist3CheckList;

                string code = ucp3.Code;
                string title = ucp3.Title;

                GridDataItem gv_row = (GridDataItem)ucp3.NamingContainer;
                TextBox txtTitle = (TextBox)gv_row.FindControl("PRODANALYSIS3_DESC");
                txtTitle.Text = title;
                int rowindex = ((GridItem)ucp3.BindingContainer).DataSetIndex;


                UpdateGridChequeAN(code, title, rowindex, "3");


            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = error.Message;
            }

        }
        /// <summary>
        /// Same steps for the second analysis lookup, filling PRODANALYSIS2_DESC and passing slot
        /// "2".
        /// </summary>
        private void ANACR2_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ucp2 = sender as Anayalist2CheckList;

                string code = ucp2.Code;
                string title = ucp2.Title;

                GridDataItem gv_row = (GridDataItem)ucp2.NamingContainer;

                TextBox txtTitle = (TextBox)gv_row.FindControl("PRODANALYSIS2_DESC");
                txtTitle.Text = title;
                int rowindex = ((GridItem)ucp2.BindingContainer).DataSetIndex;



                UpdateGridChequeAN(code, title, rowindex, "2");
            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = error.Message;
            }
        }
        /// <summary>
        /// Same steps for the first analysis lookup, except that the title box is txtAna1Title and
        /// it is filled after UpdateGridChequeAN has rebound the grid rather than before the
        /// update.
        /// </summary>
        private void ANACR_CODE_TextChanged(object sender, EventArgs e)
        {

            try
            {
                ucp1 = sender as AnayalistCheckList;

                string code = ucp1.Code;
                string title = ucp1.Title;

                GridDataItem gv_row = (GridDataItem)ucp1.NamingContainer;
                Label lblRowNumber = (Label)gv_row.FindControl("lblRowNumber");
                string rowNumber = lblRowNumber.Text;

                TextBox txtTitle1 = (TextBox)gv_row.FindControl("txtAna1Title");

                int rowindex = ((GridItem)ucp1.BindingContainer).DataSetIndex;



                // Slot "1" maps to BD_PRODANALYSIS1 and PRODANALYSIS1_DESC.
                UpdateGridChequeAN(code, title, rowindex, "1");

                txtTitle1.Text = title;


            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }
        }

        #endregion
        #region CC Code

        /// <summary>
        /// Handles a pick in the cost centre lookup of a grid row: shows the title in txtCCTitle
        /// and stores code and title in BD_COSTCNTR_CODE and BD_COSTCNTR_TITLE through
        /// UpdateGridChequeCC.
        /// </summary>
        private void CC_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ucc1 = sender as CostOfCenterCheckList;

                string code = ucc1.Coa_code;
                string title = ucc1.Coa_title;

                GridDataItem gv_row = (GridDataItem)ucc1.NamingContainer;


                TextBox txtrow = (TextBox)gv_row.FindControl("txtCCTitle");
                txtrow.Text = title;
                int rowindex = ((GridItem)ucc1.BindingContainer).DataSetIndex;

                UpdateGridChequeCC(code, title, rowindex);


            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }

        }
        #endregion

        #region  COA

      

        

        /// <summary>
        /// Handles the account lookup whose title box is txtPrtAccountTitle; the textbox ID doubles
        /// as the selector, so UpdateGridChequeCOA writes BD_PRT_STSP_ACC and BD_PRT_STSP_TITLE.
        /// </summary>
        private void txtprtAccountCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uca5 = sender as ChartOfAccountCheckList;

                string code = uca5.Coa_code;
                string title = uca5.Coa_title;

                Telerik.Web.UI.GridDataItem gv_row = (Telerik.Web.UI.GridDataItem)uca5.NamingContainer;
                System.Web.UI.WebControls.TextBox txtrow = (System.Web.UI.WebControls.TextBox)gv_row.FindControl("txtPrtAccountTitle");
                txtrow.Text = title;
                int rowindex = ((Telerik.Web.UI.GridItem)uca5.BindingContainer).DataSetIndex;

                // The ID string must match the literal tested in UpdateGridChequeCOA exactly, or
                // no column is written.
                UpdateGridChequeCOA(code, title, rowindex, "txtPrtAccountTitle");


            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }

        }

      


        /// <summary>
        /// Handles the account lookup whose title box is txtStspTitle; UpdateGridChequeCOA maps
        /// that ID to BD_STSP_ACC and BD_STSP_TITLE.
        /// </summary>
        private void txtAccountCodestsp_TextChanged(object sender, EventArgs e)
        {

            try
            {
                uca2 = sender as ChartOfAccountCheckList;

                string code = uca2.Coa_code;
                string title = uca2.Coa_title;

                GridDataItem gv_row = (GridDataItem)uca2.NamingContainer;
                TextBox txtrow = (TextBox)gv_row.FindControl("txtStspTitle");
                txtrow.Text = title;
                int rowindex = ((GridItem)uca2.BindingContainer).DataSetIndex;

                UpdateGridChequeCOA(code, title, rowindex, "txtStspTitle");


            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }

        }

       

        /// <summary>
        /// Handles the debit account lookup; the ID txtDebitTitle makes UpdateGridChequeCOA write
        /// BD_DEBIT_ACC and BD_DEBIT_TITLE.
        /// </summary>
        private void txtDebitAccount_TextChanged(object sender, EventArgs e)
        {


            try
            {
                uca1 = sender as ChartOfAccountCheckList;

                string code = uca1.Coa_code;
                string title = uca1.Coa_title;

                Telerik.Web.UI.GridDataItem gv_row = (Telerik.Web.UI.GridDataItem)uca1.NamingContainer;


                System.Web.UI.WebControls.TextBox txtrow = (System.Web.UI.WebControls.TextBox)gv_row.FindControl("txtDebitTitle");
                txtrow.Text = title;
                int rowindex = ((Telerik.Web.UI.GridItem)uca1.BindingContainer).DataSetIndex;

                UpdateGridChequeCOA(code, title, rowindex, "txtDebitTitle");


            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }


        }


        #endregion
        #region Update Method      


        /// <summary>
        /// Writes an account pick into the row of ViewState["CurrentTable"] whose lblRowNumber
        /// equals rowindex + 1. textbx picks the column pair by title textbox ID; an ID other than
        /// the three tested changes no column but the table is still committed, stored and rebound.
        /// </summary>
        private void UpdateGridChequeCOA(string code, string title, int rowindex, string textbx)
        {
            try
            {
                // The table is the page's working copy of the detail grid, kept across postbacks;
                // when it is null nothing is updated and no message is shown.
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                int rowNumber = rowindex + 1;


                if (dt != null)
                {
                    // Example: rowindex 2 builds the filter "lblRowNumber=3". Row numbers must be
                    // 1-based and follow grid order for this to hit the edited row; no match
                    // leaves the loop empty and the grid is not rebound.
                    DataRow[] dr = dt.Select("lblRowNumber=" + rowNumber);


                    foreach (DataRow row in dr)
                    {

                        if (textbx == "txtDebitTitle")
                        {
                            row["BD_DEBIT_ACC"] = code;
                            row["BD_DEBIT_TITLE"] = title;


                        }
                        else if (textbx == "txtStspTitle")
                        {
                            row["BD_STSP_ACC"] = code;
                            row["BD_STSP_TITLE"] = title;
                        }
                        else if (textbx == "txtPrtAccountTitle")
                        {
                            row["BD_PRT_STSP_ACC"] = code;
                            row["BD_PRT_STSP_TITLE"] = title;
                        }
                        // AcceptChanges first puts every row into the Unchanged state, which
                        // SetModified requires because it throws for rows in any other state; the
                        // edited row is then flagged Modified so it stands apart from untouched
                        // rows.
                        dt.AcceptChanges();
                        row.SetModified();

                        // The table is written back so the next postback starts from the new
                        // values.
                        ViewState["CurrentTable"] = dt;


                        // Rebinding redraws the grid from the table and selecting the item at
                        // rowindex keeps the edited row highlighted; an index past the grid's
                        // items throws and is reported through the catch.
                        gv_Cheque.DataSource = dt;
                        gv_Cheque.DataBind();
                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;

                    }
                }
            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }
        }
        /// <summary>
        /// Same lookup, commit and rebind steps as UpdateGridChequeCOA, writing only the cost
        /// centre code and title columns.
        /// </summary>
        private void UpdateGridChequeCC(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                int rowNumber = rowindex + 1;


                if (dt != null)
                {
                    DataRow[] dr = dt.Select("lblRowNumber=" + rowNumber);


                    foreach (DataRow row in dr)
                    {
                        row["BD_COSTCNTR_CODE"] = code;
                        row["BD_COSTCNTR_TITLE"] = title;

                        dt.AcceptChanges();
                        row.SetModified();

                        ViewState["CurrentTable"] = dt;


                        gv_Cheque.DataSource = dt;
                        gv_Cheque.DataBind();
                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;




                    }
                }
            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }

        }

        /// <summary>
        /// Same steps again, writing the party code and title into BD_PARTY_CODE and BD_PARTY_TITLE
        /// of the matched row.
        /// </summary>
        private void UpdateGridChequeSL(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                int rowNumber = rowindex + 1;


                if (dt != null)
                {
                    DataRow[] dr = dt.Select("lblRowNumber=" + rowNumber);


                    foreach (DataRow row in dr)
                    {
                        row["BD_PARTY_CODE"] = code;
                        row["BD_PARTY_TITLE"] = title;

                        dt.AcceptChanges();
                        row.SetModified();

                        ViewState["CurrentTable"] = dt;


                        gv_Cheque.DataSource = dt;
                        gv_Cheque.DataBind();
                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;
                    }
                }
            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }
        }
        /// <summary>
        /// textbx is an analysis slot from "1" to "5", each mapped to its BD_PRODANALYSISn code
        /// column and PRODANALYSISn_DESC title column; any other value changes no column but still
        /// commits, stores and rebinds.
        /// </summary>
        private void UpdateGridChequeAN(string code, string title, int rowindex, string textbx)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                int rowNumber = rowindex + 1;


                if (dt != null)
                {
                    DataRow[] dr = dt.Select("lblRowNumber=" + rowNumber);


                    foreach (DataRow row in dr)
                    {

                        if (textbx == "1")
                        {
                            row["BD_PRODANALYSIS1"] = code;
                            row["PRODANALYSIS1_DESC"] = title;
                        }
                        else if (textbx == "2")
                        {
                            row["BD_PRODANALYSIS2"] = code;
                            row["PRODANALYSIS2_DESC"] = title;
                        }
                        else if (textbx == "3")
                        {
                            row["BD_PRODANALYSIS3"] = code;
                            row["PRODANALYSIS3_DESC"] = title;
                        }
                        else if (textbx == "4")
                        {
                            row["BD_PRODANALYSIS4"] = code;
                            row["PRODANALYSIS4_DESC"] = title;
                        }

                        else if (textbx == "5")
                        {
                            row["BD_PRODANALYSIS5"] = code;
                            row["PRODANALYSIS5_DESC"] = title;
                        }
                        dt.AcceptChanges();
                        row.SetModified();

                        ViewState["CurrentTable"] = dt;


                        gv_Cheque.DataSource = dt;
                        gv_Cheque.DataBind();
                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;

                    }
                }
            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }
        }

        /// <summary>
        /// Stores a withholding account code in ViewState["WHTTable"], matching the row by its
        /// RowNum column with the same +1 offset, e.g. rowindex 0 selects "RowNum=1". It does not
        /// write the title and does not rebind any grid.
        /// </summary>
        private void UpdateGridWHTCOA(string acc_code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["WHTTable"];

                int rowNumber = rowindex + 1;

                if (dt != null)
                {
                    DataRow[] dr = dt.Select("RowNum=" + rowNumber);


                    foreach (DataRow row in dr)
                    {
                        row["CWD_WHT_CODE"] = acc_code;
                        // Same commit-then-flag order as the cheque grid updates, so SetModified
                        // finds the row Unchanged.
                        dt.AcceptChanges();
                        row.SetModified();

                        ViewState["WHTTable"] = dt;
                    }
                }

            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }
        }

        /// <summary>
        /// Same as UpdateGridWHTCOA but against ViewState["STSPTable"], matching on the RowN
        /// column; the code is still written into CWD_WHT_CODE.
        /// </summary>
        private void UpdateGridSTSPCOA(string acc_code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["STSPTable"];

                int rowNumber = rowindex + 1;

                if (dt != null)
                {
                    DataRow[] dr = dt.Select("RowN=" + rowNumber);


                    foreach (DataRow row in dr)
                    {
                        row["CWD_WHT_CODE"] = acc_code;
                        dt.AcceptChanges();
                        row.SetModified();

                        ViewState["STSPTable"] = dt;
                    }
                }

            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }
        }

        #endregion
        /// <summary>
        /// Returns the next voucher number for the selected voucher type, or null when none is
        /// given. VT_AUTO_NO "1" takes the number from the database by the type's
        /// VT_INIT_AT_PER_END method; VT_AUTO_NO "0" uses the number typed in txtVchrno.
        /// </summary>
        private string CreateVoucherNumber()
        {

            string li_vouchno = "0";
            string _auto_number = null;

            try
            {
                string vch_type = ddlVchType.SelectedItem.Text.Equals(DBNull.Value) ? "" : ddlVchType.SelectedItem.Text;
                // The voucher type's master row supplies the numbering settings; a type with no
                // row throws on Rows[0], and the catch leaves the result null.
                DataSet _auto = (DataSet)vchr.GetVoucherTypeByCode(vch_type).GetMaster();
                string _auto_by_user_curr_year_period = _auto.Tables[0].Rows[0]["VT_AUTO_NO"].ToString();

                if (_auto_by_user_curr_year_period == "1")
                {
                    string _auto_method = _auto.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();

                    // get last_voucher_no 
                    // fresh last_voucher_no from database
                    if (_auto_method == "1")
                    {
                        // Method "1": highest voucher number of this type in the current period;
                        // ValidateVoucher adds one.
                        li_vouchno = vchr.GetMaximumVoucherNoByPeriod(company, vch_type, year, period);
                        _auto_number = ValidateVoucher(li_vouchno);
                    }


                    else if (_auto_method == "0")
                    {
                        // Method "0": highest number across the whole year, so numbering does not
                        // restart each period.
                        li_vouchno = vchr.GetMaximumVoucherNoByYear(company, vch_type, year);
                        _auto_number = ValidateVoucher(li_vouchno);
                    }


                    else if (_auto_method == "3")
                    {
                        DateTime? li_date = dtDate.SelectedDate.Equals(DBNull.Value) ? DateTime.Now : dtDate.SelectedDate;
                        // Method "3": highest number found by the bill date as well as year and
                        // period.
                        li_vouchno = vchr.GetMaximumVoucherNoByDate(company, vch_type, year, period, li_date);
                        _auto_number = ValidateVoucher(li_vouchno);

                    }
                }

                // Manual numbering: the typed number is checked for an existing voucher with the
                // same company, site, year, period and type.
                if (_auto_by_user_curr_year_period == "0")
                {
                    string li_vouch_no = txtVchrno.Text.Trim();

                    bool validate_voucher = vchr.CheckIfVoucherExist(company, site, year, period, vch_type, li_vouch_no);

                    // On a clash the typed number is still returned; the clash shows only as the
                    // message in lblError.
                    if (validate_voucher)
                    {
                        // voucher number already exist
                        _auto_number = li_vouch_no;
                        lblError.Visible = true;
                        lblError.ForeColor = System.Drawing.Color.Red;
                        lblError.Text = "Voucher No. Already Exist, Select Unique Voucher No.";
                    }
                    else if (!validate_voucher)
                    {
                        //voucher do not exist. opration is fine
                        li_vouchno = li_vouch_no;
                        // A free typed number goes through ValidateVoucher, which applies the
                        // limit check and the increment.
                        _auto_number = ValidateVoucher(li_vouchno);
                    }
                }
            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;

            }
            // Stays null when VT_AUTO_NO is neither "0" nor "1", when the auto method is none of
            // "0", "1" or "3", or after a caught exception.
            return _auto_number;
        }





        /// <summary>
        /// Adds one to the last voucher number, e.g. "0000041" gives 41 + 1 = "42", with leading
        /// zeros dropped. A value that is not numeric throws in the conversion; the error is shown
        /// and the result stays "0", or null for an empty string.
        /// </summary>
        private string ValidateVoucher(string voucherno)
        {


            string next_voucher_no = "0";
            try
            {
                if (string.IsNullOrEmpty(voucherno))
                {
                    next_voucher_no = null;
                }

                // The comparison runs on double, so any value too large for Int64 is stopped here
                // before ToInt64 runs.
                if (Convert.ToDouble(voucherno) > 9999999999) //  9999999999 is a maximum size of _auto_number and 9999999999 is the limit
                {
                    next_voucher_no = null;
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "You have reached maximum voucher no. limit of " + ddlVchType.SelectedItem.Text + " which is '9999999999'. Unable to genarate any more voucher.";
                }
                else
                {
                    next_voucher_no = Convert.ToString(Convert.ToInt64(voucherno) + 1);

                }
            }


            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }
            return next_voucher_no;
        }

        /// <summary>
        /// Works out a due date from a bill date using GLCP preferences read through vchr; the
        /// result is null when no rule applies.
        /// </summary>
        private DateTime? CalDueDate(DateTime? li_date)
        {
            DateTime? _depdate = null;
            // A null date converts to DateTime.MinValue here, outside the try.
            DateTime mydate = Convert.ToDateTime(li_date);
            int myDay = mydate.Day;
            int numberofDays;

            try
            {
                // Preference "0" selects the fixed two-date rule below; "1" selects a day count.
                string payment_days = vchr.GetPrefPerm("00", "GLCP", "0000001300");

                if (payment_days == "0")   //incase of invoice terms 0 
                {
                    // Days 1 to 15 move to the 22nd of the same month, e.g. the 10th adds 22 - 10
                    // = 12 days.
                    if (myDay <= 15)
                    {
                        numberofDays = 22 - myDay;
                        _depdate = mydate.AddDays(numberofDays);

                    }
                    else if (myDay > 15)
                    {
                        // Later days move 25 days ahead and then to the 7th of the month reached:
                        // e.g. 20 March + 25 = 14 April, then 7 - 14 = -7 days gives 7 April; a
                        // landing day below 7 moves forward to the 7th.
                        numberofDays = 25;
                        _depdate = mydate.AddDays(numberofDays);
                        numberofDays = Convert.ToDateTime(_depdate).Day;
                        numberofDays = 7 - numberofDays;
                        _depdate = Convert.ToDateTime(_depdate).AddDays(numberofDays);
                    }

                }

                else if (payment_days == "1")
                {
                    // With day-count terms the preference holds the days to add, e.g. "30" turns 1
                    // May into 31 May; zero or less gives null, and a non-numeric value throws
                    // into the catch, also leaving null.
                    string no_of_days = vchr.GetPrefNoOfDays("00", "GLCP", "0000001400");
                    int duedate = Convert.ToInt32(no_of_days);

                    if (duedate > 0)
                    {
                        _depdate = mydate.AddDays(duedate);
                    }
                    else { _depdate = null; }

                }
            }



            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }

            // Any other preference value also returns null.
            return _depdate;



        }


        /// <summary>
        /// Attaches the page's event handlers during Init, so they are in place before postback
        /// events are raised later in the page cycle.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {

            this.addEventHandlers();
            this.addEventHandlersPicklist();



        }
        
        /// <summary>
        /// Opens the selected bill in the entry panel. ViewState["isNew"] is set to false first
        /// because ValidateonEdit casts that entry to bool and skips its checks when it is true.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {

            try
            {
                ViewState["isNew"] = false;
                // Table 0 holds the bill master row; with no rows the page shows "No Record
                // Found!" and stays on the list.
                DataSet dsEditrecords = GetBilldetails();
                if (dsEditrecords.Tables[0].Rows.Count > 0)
                {

                    // Any result other than "0", including "Error", opens the bill read-only: both
                    // branches load and populate the same way and differ only in the flag passed
                    // to DisableEnableControls.
                    string isedit_0_or_1 = ValidateonEdit(dsEditrecords);

                    if (isedit_0_or_1 == "0")
                    {

                        LoadControls();
                        DisableEnableControls(true);
                        PopulateDetails(dsEditrecords);
                        pnlList.Visible = false;
                        pnlNew.Visible = true;
                        // The Voucher tab is enabled for an existing bill, while TopNew_Click
                        // disables it for a new one.
                        Telerik.Web.UI.RadTab voucherTab = this.rdStrip.FindTabByText("Voucher");
                        voucherTab.Enabled = true;
                        TopControl.TopNewEnabled = false;
                        TopControl.TopEditEnabled = true;
                    }

                    else
                    {

                        LoadControls();
                        DisableEnableControls(false);
                        PopulateDetails(dsEditrecords);
                        pnlList.Visible = false;
                        pnlNew.Visible = true;
                        Telerik.Web.UI.RadTab voucherTab = this.rdStrip.FindTabByText("Voucher");
                        voucherTab.Enabled = true;
                        TopControl.TopNewEnabled = false;
                        TopControl.TopEditEnabled = true;
                    }
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found!";
                }

            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }

        }

        /// <summary>
        /// Switches every header field, lookup and grid of the entry panel on or off with one flag;
        /// lookup user controls are switched through modalEnabled rather than Enabled.
        /// </summary>
        private void DisableEnableControls(bool _isenable)
        {

            try
            {

                txtbm_no.Enabled = _isenable;
                ddlVchType.Enabled = _isenable;
                dtDate.Enabled = _isenable;
                chkTaxCh.Enabled = _isenable;
                SupplierCheckList.modalEnabled(_isenable);
                CostOfCenterCheckList.modalEnabled(_isenable);
                txtSuppInv.Enabled = _isenable;
                rdSuppDate.Enabled = _isenable;
                txtCredit_days.Enabled = _isenable;
                txtSTNo.Enabled = _isenable;
                rdSTaxDt.Enabled = _isenable;
                ddlCurrency.Enabled = _isenable;
                rdDeliveryDt.Enabled = _isenable;
                txtExclST.Enabled = _isenable;
                ddlAging.Enabled = _isenable;
                txtVchrNarr.Enabled = _isenable;
                gv_Cheque.Enabled = _isenable;
                rdbSorSel.Enabled = _isenable;
                txtServiceChg.Enabled = _isenable;
                txtLoadingChg.Enabled = _isenable;
                txtFreightChg.Enabled = _isenable;
                txtTotDics.Enabled = _isenable;
                txtPackingChg.Enabled = _isenable;
                txtNetTot.Enabled = _isenable;
                txtVchrType.Enabled = _isenable;
                txtVchrno.Enabled = _isenable;
                txtVchNarr.Enabled = _isenable;
                rdvchrdt.Enabled = _isenable;
                chkautorev.Enabled = _isenable;
                gv_Vch.Enabled = _isenable;
                ANAS_CODE.modalEnabled(_isenable);
                ANAS2_CODE.modalEnabled(_isenable);
                ANAS3_CODE.modalEnabled(_isenable);
                ANAS4_CODE.modalEnabled(_isenable);
                ANAS5_CODE.modalEnabled(_isenable);
                gv_attach.Enabled = _isenable;

            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }
        }




        /// <summary>
        /// Returns "0" when the bill may be edited, "1" when it must open read-only, and "Error"
        /// after an exception. The checks run in order: the bill's own post and verify tags, a
        /// knock-off of the bill, a purchase link, a knock-off or reconciliation of its GL voucher,
        /// and the GL voucher's post or verify tags; the first hit returns "1".
        /// </summary>
        private string ValidateonEdit(DataSet _dsPopulateFields)
        {
            try
            {
                // isNew must be in ViewState before the call; when it is true every check is
                // skipped and "0" is returned.
                bool isNew = (bool)ViewState["isNew"];
                if (!isNew)
                {
                    // function to check if the bill is not knocked off or not posted or verified.
                    string _cid = _dsPopulateFields.Tables[0].Rows[0]["BM_CO_CODE"].ToString();
                    string _year = _dsPopulateFields.Tables[0].Rows[0]["BM_YEAR"].ToString();
                    string _site = _dsPopulateFields.Tables[0].Rows[0]["BM_SITE_CODE"].ToString();
                    // voucherno (BM_NO) identifies the bill in the bil checks and is passed as
                    // docno, while voucherNo (BM_VCHR_NO) and BM_VCHR_TYPE identify the GL
                    // voucher; the two names differ only in case.
                    string voucherno = _dsPopulateFields.Tables[0].Rows[0]["BM_NO"].ToString();


                    string posted = _dsPopulateFields.Tables[0].Rows[0]["BM_PST_TAG"].ToString();
                    string verified = _dsPopulateFields.Tables[0].Rows[0]["BM_VER_TAG"].ToString();

                    string voucherNo = _dsPopulateFields.Tables[0].Rows[0]["BM_VCHR_NO"].ToString();
                    string voucherType = _dsPopulateFields.Tables[0].Rows[0]["BM_VCHR_TYPE"].ToString();
                    decimal _period = Convert.ToDecimal(_dsPopulateFields.Tables[0].Rows[0]["BM_PERIOD"]);



                    if (posted == "1" || verified == "1")
                    {
                        return "1";
                    }

                    bool isKnockOff = bil.CheckifKnockoff(_cid, _site, _year, _period, voucherno);

                    if (isKnockOff)
                    {
                        return "1";
                    }

                    bool _isPurchase = bil.CheckifPurchase(_cid, _site, _year, _period, voucherno);

                    if (_isPurchase)
                    {
                        return "1";
                    }

                    if (wf_IsVchrKnockOffInGL(_cid, _year, _period, _site, voucherNo, voucherno))
                    {
                        return "1";
                    }



                    // A null result or an empty table skips this last check and lets the method
                    // return "0".
                    DataSet dsVoucher = (DataSet)(bil.isVoucherPosted(_cid, _site, _year, _period, voucherNo, voucherType)).GetMaster();

                    if (dsVoucher != null)
                    {
                        if (dsVoucher.Tables[0].Rows.Count > 0)

                        {

                            string isVoucherPost = dsVoucher.Tables[0].Rows[0]["VM_PST_TAG"].ToString();
                            string isVoucherVerify = dsVoucher.Tables[0].Rows[0]["VM_VERIFIED"].ToString();

                            // A posted or verified GL voucher also disables the Delete button.
                            if (isVoucherPost == "1" || isVoucherVerify == "1")
                            {
                                TopControl.TopDeleteEnabled = false;
                                return "1";
                            }

                        }

                    }



                }



            }
            catch (Exception error)
            {
                // The exception message is shown in lblMessage with the error icon and logged, and
                // the returned "Error" sends TopEdit_Click to the read-only branch.
                string _message = error.Message;
                if (_message != null)
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = _message;
                    ErrorLogger.AddError(error);

                }

                else lblMessage.Text = _message;

                imgerror.Visible = true;
                imgsuccess.Visible = false;
                ErrorLogger.AddError(error);
                return "Error";
            }

            return "0";

        }    

        /// <summary>
        /// Returns true when the GL voucher linked to the document is locked: the tracking lookup
        /// returns no data set, its first row has no voucher type, a knock-off is recorded for that
        /// voucher, or it has reconciled entries. Returns false when no tracking row exists, when
        /// all checks pass, and after an exception.
        /// </summary>
        private bool wf_IsVchrKnockOffInGL(string cmp, string yrr, decimal per, string site, string vchrno, string docno)
        {

            bool result = false;

            try
            {

                string GLVoucherType;
                string GLVoucherNo;
                decimal trtype = 195;


                // Only the first tracking row is examined.
                DataSet cheque = (DataSet)bil.GetVchrTrack(cmp, site, yrr, per, docno, trtype).GetMaster();
                if (cheque != null)
                {


                    if (cheque.Tables[0].Rows.Count > 0)
                    {
                        GLVoucherType = cheque.Tables[0].Rows[0]["VT_VCHR_TYPE"].ToString();
                        GLVoucherNo = cheque.Tables[0].Rows[0]["VT_VCHR_NO"].ToString();

                        if (string.IsNullOrEmpty(GLVoucherType))
                        {
                            return true;
                        }

                        // This check and the reconciliation count use the page field company
                        // rather than the cmp argument.
                        bool _trkof = bil.TrackKnockOff(company, yrr, per, GLVoucherNo, GLVoucherType);
                        if (_trkof)
                        {
                            return true;
                        }

                        int count = vchr.GetReconciledEntriesCount(company, GLVoucherType, yrr, Convert.ToInt32(per), GLVoucherNo);
                        if (count > 0)
                        {
                            return true;
                        }

                    }


                }

                else
                {
                    return true;
                }




            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }
            return result;
        }

        /// <summary>
        /// Opens an empty entry panel when ValidateonNew returns "0"; any other return is a message
        /// shown in lblMessage with the error icon, and the panels stay as they were.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {


            string newvchr_0_or_error = ValidateonNew();


            if (newvchr_0_or_error == "0")
            {

                pnlList.Visible = false;
                LoadControls();

                pnlNew.Visible = true;
                // Marks the entry as new, which makes ValidateonEdit skip its checks while this
                // flag stays true.
                ViewState["isNew"] = true;
                Telerik.Web.UI.RadTab voucherTab = this.rdStrip.FindTabByText("Voucher");
                voucherTab.Enabled = false;

                TopControl.TopEditEnabled = false;
                TopControl.TopNewEnabled = true;
                this.lblError.Text = "";
            }
            else
            {
                string _message = newvchr_0_or_error;
                if (_message != null) lblMessage.Text = _message;
                this.imgsuccess.Visible = false;
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }

        }

        /// <summary>
        /// Returns "0" when the current user has at least one voucher type for the company and a
        /// message otherwise. An exception is logged and shown in lblError, but the method still
        /// returns "0".
        /// </summary>
        private string ValidateonNew()
        {


            string validate = "0";
            try
            {
                DataSet ds_vchr_type = new DataSet();

                ds_vchr_type = (DataSet)_getvch.GetAllVoucherType(User, company).GetMaster();

                if (ds_vchr_type == null)
                {
                    return "No voucher allowed on this user";
                }
                if (ds_vchr_type.Tables[0].Rows.Count <= 0)
                {
                    return "No voucher allowed on this user";
                }
            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }
            return validate;

        }

        /// <summary>
        /// Deletes the selected bill once ValidateOnDelete returns "0"; any other return is shown
        /// in lblMessage. ViewState["isDelete"] is set to true before the details are loaded.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {

            try
            {
                ViewState["isDelete"] = true;
                DataSet _dsGetRecordsForDelete = GetBilldetails();
                // The presence test uses the second table of the result, while ValidateOnDelete
                // reads the table named GL_VOUCHERMASTER, so both need a row for the delete to go
                // ahead.
                if (_dsGetRecordsForDelete.Tables[1].Rows.Count > 0)
                {
                    string validateOnDelete = ValidateOnDelete(_dsGetRecordsForDelete);

                    if (validateOnDelete == "0")
                    {
                        // DeleteCheque receives the same data set that passed validation.
                        DeleteCheque(_dsGetRecordsForDelete);
                    }
                    else
                    {
                        string _message = validateOnDelete;
                        if (_message != null) lblMessage.Text = _message;
                        this.imgsuccess.Visible = false;
                        this.lblMessage.Visible = true;
                        this.imgerror.Visible = true;
                    }
                }

                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found!";
                }

            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);

                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }

        }




        /// <summary>
        /// Returns a message when a cheque payment is tagged to the bill, and "0" otherwise. The
        /// values are read from the table named GL_VOUCHERMASTER, using both BD_ and BM_ columns,
        /// so the delete query must return that table with these columns. After an exception, the
        /// message is shown and returned, so the bill is not deleted.
        /// </summary>
        private string ValidateOnDelete(DataSet _dsGetRecordsForDelete)
        {
            try
            {
                string _cid = _dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BD_CO_CODE"].ToString();
                string _site = _dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BD_SITE_CODE"].ToString();
                string _year = _dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BD_YEAR"].ToString();
                int _period = Convert.ToInt32(_dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BD_PERIOD"]);
                string _voucherno = _dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BD_NO"].ToString();
                string _voucherType = _dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_VCHR_TYPE"].ToString();
                string _voucherNo = _dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_VCHR_NO"].ToString();

                // A true result for this bill number blocks the delete with a message.
                bool isvalidchq = bil.GetTagCount(_cid, _year, _period, _site, _voucherno);
                if (isvalidchq == true)
                {
                    return "Cheque payment exist against the bill";
                }


            }

            catch (Exception error)
            {
                string _message = error.Message;


                if (_message != null)
                {
                    lblMessage.Visible = true;
                    Utilities.SetMessage(lblMessage, _message, MessageType.Failure);
                    imgerror.Visible = true;
                    ErrorLogger.AddError(error);
                }
                return _message;
            }
            return "0";
        }

    }
}

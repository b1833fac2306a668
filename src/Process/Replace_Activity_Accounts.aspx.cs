/*
 * Moves general-ledger activity from one account code to another for a chosen date range and
 * voucher type. On first load the voucher-type list is filled from one of two sources, chosen by
 * the RPAA preference, with an "All Voucher Types" entry at index 0. The two account pickers raise
 * setvalue events that copy the chosen account's title into the matching text box. The OkPop_Click
 * handler runs validate, which returns "0" when the form is acceptable, and then
 * UpdateActivityAccounts. That method counts the matching VD_ rows and edits them, and when the
 * RAAC preference is "1" it also replaces the account in the RE_ columns. Account codes are always
 * compared and sent with their dashes removed, and all outcomes are reported through lblMessage
 * and the success and error images.
 */
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Processes;
using System;
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace alroRex.Process
{
    public partial class Replace_Activity_Accounts : System.Web.UI.Page
    {
        /// <summary>
        /// Read from UXUtilities once, when the page object is created, so they stay fixed for the
        /// whole request. Year and period also set the date pickers in clearfields.
        /// </summary>
        private string company = UXUtilities.CompanyCode;
        private string year = UXUtilities.Curr_Year;
        private int period = UXUtilities.Curr_Per;
        private string site = UXUtilities.SiteCode;

        /// <summary>
        /// _RAA supplies preferences, voucher-type lists and the count and edit calls. vchr is used
        /// here only to check the new account code.
        /// </summary>
        IBLReplace_Activity_Accounts _RAA = new GLSetup.Processes.Replace_Acitivty_Account_BL();
        iSherp_Core.GL.IBLChequePaymentOthers vchr = new GLSetup.ChequePaymentOthers();

        /// <summary>
        /// The title, visibility and menu setup on the master page runs on every request. The
        /// voucher list is bound only on the first load, because binding it again on a postback
        /// would reset the user's selection.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl ContTit = (HtmlGenericControl)Master.FindControl("contenttitle");
            ContTit.InnerText = "Replace Activity Accounts";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 3, 5);
            UXUtilities.ShowGroups(Master, 0);
            if (!IsPostBack)
            {
                BindVoucherType();
            }
        }

        /// <summary>
        /// Checks run in order and return the first failing message, so the user sees one problem
        /// at a time. "0" means every check passed. On an exception it writes the exception text to
        /// lblMessage and returns "Error".
        /// </summary>
        public string validate()
        {
            try
            {
                if (string.IsNullOrEmpty(COAO_CODE.Text))
                {
                    return "You have not specified Old A/c!";
                }

                if (string.IsNullOrEmpty(COAN_CODE.Text))
                {
                    return "You have not specified New A/c!";
                }


                // The code is checked with its dashes removed, so "01-002-0003" is looked up as
                // "010020003". A reply of "0" from ValidateInactiveAccCode is treated as an
                // invalid account.
                if (vchr.ValidateInactiveAccCode(company, Regex.Replace(COAN_CODE.Text, "[-]", string.Empty)) == "0")
                {
                    return "You have specified an invalid New A/c!";
                }

                // Both codes are compared with dashes removed, so "01-002" and "01002" count as
                // the same account.
                if (Regex.Replace(COAN_CODE.Text, "[-]", string.Empty) == Regex.Replace(COAO_CODE.Text, "[-]", string.Empty))
                {
                    return "Old A/c' & 'New A/c' cannot be same.!";
                }

                // SelectedDate is a nullable DateTime, and ToString on an empty one gives an empty
                // string, so this catches a date that was never picked.
                if (string.IsNullOrEmpty(fromDate.SelectedDate.ToString()))
                {
                    return "You have specified an invalid 'From date'!";
                }

                if (string.IsNullOrEmpty(toDate.SelectedDate.ToString()))
                {
                    return "You have specified an invalid 'To date'!";
                }

                // Both dates are known to have values here, because the two checks above already
                // returned for a missing date.
                if (fromDate.SelectedDate > toDate.SelectedDate)
                {
                    return "'From Date' cannot be greater than 'To Date'!";
                }
                if (string.IsNullOrEmpty(ddlVchType.SelectedItem.Text))
                {
                    return "You have not selected any voucher type.!";
                }

                return "0";
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message ?? ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                return "Error";
            }
        }
        private void BindVoucherType()
        {
            // If the RAAC-like "RPAA" preference is "1", the preference-wise list is used. Any
            // other value uses the full voucher-type list. Both branches bind VT_CODE as both the
            // text and the value.
            string RPAA = _RAA.GetReplacePreferences("RPAA", "0000000100");
            if (RPAA == "1")
            {
                DataSet ds_BankCode = (DataSet)_RAA.GetPreferenceWiseVoucherType().GetMaster();
                // If the table has no rows, the list is left with no items, including no "All"
                // entry.
                if (ds_BankCode.Tables[0] != null && ds_BankCode.Tables[0].Rows.Count > 0)
                {
                    ddlVchType.DataSource = ds_BankCode.Tables[0];
                    ddlVchType.DataTextField = ds_BankCode.Tables[0].Columns["VT_CODE"].ToString();
                    ddlVchType.DataValueField = ds_BankCode.Tables[0].Columns["VT_CODE"].ToString();
                    ddlVchType.DataBind();
                    // This entry is inserted after DataBind so that it sits at index 0.
                    // UpdateActivityAccounts treats SelectedIndex 0 as "all types".
                    ddlVchType.Items.Insert(0, new ListItem("All Voucher Types"));
                }
            }
            else
            {
                string gl_subtype = string.Empty;

                DataSet ds_BankCode = (DataSet)_RAA.GetVoucherType().GetMaster();
                if (ds_BankCode.Tables[0] != null && ds_BankCode.Tables[0].Rows.Count > 0)
                {
                    ddlVchType.DataSource = ds_BankCode.Tables[0];
                    ddlVchType.DataTextField = ds_BankCode.Tables[0].Columns["VT_CODE"].ToString();
                    ddlVchType.DataValueField = ds_BankCode.Tables[0].Columns["VT_CODE"].ToString();
                    ddlVchType.DataBind();
                    ddlVchType.Items.Insert(0, new ListItem("All Voucher Types"));
                }
            }
        }
        /// <summary>
        /// Called after a successful save to return the form to its starting state.
        /// </summary>
        public void clearfields()
        {
            lblAlert.Text = "";
            imgerror.Visible = false;
            COAN_CODE.Text = string.Empty;
            _txt_titleN.Text = string.Empty;
            _txt_titleO.Text = string.Empty;
            COAO_CODE.Text = string.Empty;
            // Builds text such as "01-4-" + year for period 4, which Convert.ToDateTime parses
            // under the current culture. Both pickers get the same date.
            fromDate.SelectedDate = Convert.ToDateTime("01-" + period + "-" + year);
            toDate.SelectedDate = Convert.ToDateTime("01-" + period + "-" + year);
            ddlVchType.SelectedIndex = 0;

        }
        /// <summary>
        /// The page object is created fresh on each request, so the setvalue handlers must be
        /// attached again every time. Doing it in OnInit puts them in place before the control
        /// events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {


            addEventHandlers();
        }

        private void addEventHandlers()
        {
            COAO_CODE.setvalue += COAO_CODE_TextChanged;
            COAN_CODE.setvalue += COAN_CODE_TextChanged;
        }
        private void COAN_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // If the sender were any other type, the `as` cast would give null and the
                // property access would throw into the catch below.
                UserControls.CheckLists.ChartOfAccountCheckList yy = (sender as UserControls.CheckLists.ChartOfAccountCheckList);
                _txt_titleN.Text = yy.Coa_title;
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message ?? ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        private void COAO_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                UserControls.CheckLists.ChartOfAccountCheckList xx = (sender as UserControls.CheckLists.ChartOfAccountCheckList);
                _txt_titleO.Text = xx.Coa_title;
                // Choosing a new old account also clears any earlier message and both icons. The
                // new-account handler leaves them as they are.
                lblMessage.Text = string.Empty;
                imgsuccess.Visible = false;
                imgerror.Visible = false;


            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message ?? ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void OkPop_Click(object sender, EventArgs e)
        {

            try
            {
                string ValidationValue = validate();
                // Any result other than "0" is shown as an error and stops the update.
                if (ValidationValue == "0")
                {
                    UpdateActivityAccounts();
                }
                else
                {
                    if (ValidationValue != null) Utilities.SetMessage(lblMessage, ValidationValue, MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {

                Utilities.SetMessage(lblMessage, ex.Message ?? ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Works in two independent steps. First it replaces the account in the VD_ records, either
        /// for the selected voucher type or for every type. Then, if RAAC is "1", it does the same
        /// in the RE_ columns.
        /// </summary>
        private void UpdateActivityAccounts()
        {
            try
            {
                string queryStr = string.Empty;
                List<Object> parms = new List<Object>();
                int count = 0;
                int value = 0;
                string queryStr_P = string.Empty;
                List<Object> parms_P = new List<Object>();
                int count_P = 0;
                int value_P = 0;

                // Read before any edit. Its value decides whether the RE_ step below runs at all.
                string RAAC = _RAA.GetReplacePreferences("RAAC", "0000000100");
                string NEW_ACC = Regex.Replace(COAN_CODE.Text, "[-]", string.Empty);
                string OLD_ACC = Regex.Replace(COAO_CODE.Text, "[-]", string.Empty);

                if (ddlVchType.SelectedIndex != 0)
                {
                    // Parameter names come from count++ in the order the clauses are appended, and
                    // each value is added to parms in the same order, so @n always matches list
                    // position n. With dates and an old code, the string becomes "(VD_VCHR_TYPE
                    // =@0) and (VD_DT >=@1 and VD_DT <=@2) and (VD_ACC_CODE =@3) and
                    // (VD_AMT_SETOFF =@4) and (VD_CO_CODE =@5)" with six values.
                    queryStr = queryStr + " (VD_VCHR_TYPE =@" + count++ + ")";
                    parms.Add(ddlVchType.SelectedItem.Text);
                    if (fromDate.SelectedDate.HasValue == true && toDate.SelectedDate.HasValue == true)
                    {
                        if (!string.IsNullOrEmpty(queryStr))
                        {
                            queryStr = queryStr + " and (VD_DT >=@" + count++ + " and VD_DT <=@" + count++ + ")";
                            // The picked date is turned into its text form and parsed back into a
                            // DateTime.
                            parms.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                            parms.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                        }
                        else
                        {
                            queryStr = queryStr + " (VD_DT >=@" + count++ + " and VD_DT <=@" + count++ + ")";
                            parms.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                            parms.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                        }

                    }
                    if (!string.IsNullOrEmpty(Regex.Replace(COAO_CODE.Text, "[-]", string.Empty)))
                    {
                        if (!string.IsNullOrEmpty(queryStr))
                        {
                            queryStr = queryStr + " and (VD_ACC_CODE  =@" + count++ + ")";
                            parms.Add(Regex.Replace(COAO_CODE.Text, "[-]", string.Empty));
                        }
                        else
                        {
                            queryStr = queryStr + " (VD_ACC_CODE  =@" + count++ + ")";
                            parms.Add(Regex.Replace(COAO_CODE.Text, "[-]", string.Empty));
                        }
                    }

                    if (!string.IsNullOrEmpty(queryStr))
                    {
                        queryStr = queryStr + " and (VD_AMT_SETOFF  =@" + count++ + ")";
                        // Only rows whose VD_AMT_SETOFF equals 0 are matched.
                        parms.Add(0);
                    }
                    else
                    {
                        queryStr = queryStr + " (VD_AMT_SETOFF  =@" + count++ + ")";
                        parms.Add(0);
                    }

                    if (!string.IsNullOrEmpty(queryStr))
                    {
                        queryStr = queryStr + " and (VD_CO_CODE  =@" + count++ + ")";
                        parms.Add(company);
                    }
                    else
                    {
                        queryStr = queryStr + " (VD_CO_CODE  =@" + count++ + ")";
                        parms.Add(company);
                    }
                    // Matches are counted first, and the edit runs only when at least one row
                    // qualifies. Otherwise a "No Record Found" message is shown, with the error
                    // image.
                    int VCHWISE = _RAA.GetVoucherTypeWise(queryStr, parms);
                    if (VCHWISE > 0)
                    {
                        value = _RAA.EditVoucherTypeWise(queryStr, parms, NEW_ACC);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No Record Found on Selected Criteria", MessageType.Success);
                        lblMessage.Visible = true; imgerror.Visible = true; ;
                    }

                }
                if (ddlVchType.SelectedIndex == 0)
                {
                    List<string> _VoucherTypeList = new List<string>();
                    DateTime FDATE = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString()));
                    DateTime TDATE = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString()));
                    // Collects every item's text, including the "All Voucher Types" entry at index
                    // 0. This list is passed together with the old code, the dates and the
                    // company.
                    foreach (ListItem lst_items in ddlVchType.Items)
                    {
                        _VoucherTypeList.Add(lst_items.Text);

                    }
                    // Same count-then-edit pattern as the single-type path, but with typed
                    // arguments instead of a built filter string.
                    int ALLWISE = _RAA.GetAllVoucherType(OLD_ACC, FDATE, TDATE, _VoucherTypeList, company);
                    if (ALLWISE > 0)
                    {
                        value = _RAA.EditAllVoucherType(OLD_ACC, NEW_ACC, FDATE, TDATE, _VoucherTypeList, company);
                    }
                    else {
                        Utilities.SetMessage(lblMessage, "No Record Found on Selected Criteria", MessageType.Success);
                        lblMessage.Visible = true; imgerror.Visible = true; ;
                    }
                }
                if (RAAC == "1")
                {
                    if (ddlVchType.SelectedIndex != 0)
                    {
                        // Uses its own counter and list, so the RE_ parameters are numbered again
                        // from @0.
                        queryStr_P = queryStr_P + " (RE_VCHR_TYPE =@" + count_P++ + ")";
                        parms_P.Add(ddlVchType.SelectedItem.Text);
                        if (fromDate.SelectedDate.HasValue == true && toDate.SelectedDate.HasValue == true)
                        {
                            if (!string.IsNullOrEmpty(queryStr_P))
                            {
                                queryStr_P = queryStr_P + " and (RE_DT >=@" + count_P++ + " and RE_DT <=@" + count_P++ + ")";
                                parms_P.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                                parms_P.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                            }
                            else
                            {
                                queryStr_P = queryStr_P + " (RE_DT >=@" + count++ + " and RE_DT <=@" + count_P++ + ")";
                                parms_P.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                                parms_P.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                            }

                        }
                        if (!string.IsNullOrEmpty(Regex.Replace(COAO_CODE.Text, "[-]", string.Empty)))
                        {
                            if (!string.IsNullOrEmpty(queryStr_P))
                            {
                                // Here the old account is matched against RE_RECEIVED_FROM, and
                                // there is no set-off filter.
                                queryStr_P = queryStr_P + " and (RE_RECEIVED_FROM   =@" + count_P++ + ")";
                                parms_P.Add(Regex.Replace(COAO_CODE.Text, "[-]", string.Empty));
                            }
                            else
                            {
                                queryStr_P = queryStr_P + " (RE_RECEIVED_FROM  =@" + count_P++ + ")";
                                parms_P.Add(Regex.Replace(COAO_CODE.Text, "[-]", string.Empty));
                            }
                        }

                        if (!string.IsNullOrEmpty(queryStr_P))
                        {
                            queryStr_P = queryStr_P + " and (RE_CO_CODE  =@" + count_P++ + ")";
                            parms_P.Add(company);
                        }
                        else
                        {
                            queryStr_P = queryStr_P + " (RE_CO_CODE  =@" + count_P++ + ")";
                            parms_P.Add(company);
                        }
                        // Unlike the VD_ path, no count is taken first; the edit runs directly.
                        value_P = _RAA.EditReceiptVoucherTypeWise(queryStr_P, parms_P, NEW_ACC);


                    }


                    if (ddlVchType.SelectedIndex == 0)
                    {
                        List<string> _List = new List<string>();
                        DateTime FDATE = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString()));
                        DateTime TDATE = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString()));
                        foreach (ListItem lst_items in ddlVchType.Items)
                        {
                            _List.Add(lst_items.Text);

                        }
                        // Uses the same full item list, "All" entry included, as the VD_ all-types
                        // call.
                        value_P = _RAA.EditReceiptAllVoucherType(OLD_ACC, NEW_ACC, FDATE, TDATE, _List, company);
                    }

                }
                // Success is judged only by the row count from the VD_ step, so value_P does not
                // affect the message. The form is cleared after the message is set.
                if (value > 0)
                {
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully ", MessageType.Success);
                    lblMessage.Visible = true; imgsuccess.Visible = true;
                    clearfields();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the business calls ends the method here, so the edits already
                // made are not reported as a success.
                Utilities.SetMessage(lblMessage, ex.Message ?? ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        protected void cancel_Click(object sender, EventArgs e)
        {
        }
        protected void ddlVchType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }


}

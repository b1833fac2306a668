/*
 * Reassigns voucher detail rows from one cost center to another for the current company, within a
 * date range and an optional account range. OkPop_Click first calls validate, which returns "0"
 * when the inputs pass and a message otherwise. Only on "0" does UpdateACostCentre build a
 * parameterized WHERE clause and pass it, with the new code, to the business layer's
 * EditCostCenter. Lookup controls raise setvalue events, wired in OnInit, that fill the title box
 * beside each code. Handlers report results and errors through lblMessage and the imgerror and
 * imgsuccess images.
 */
namespace alroRex.Process
{
    using System;
    using System.Data;
    using iSherp_Core;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Web;
    using UserControls.CheckLists;
    using GLSetup.Processes;
    using iSherp_Core.GL;
    using iSherp_Core.GL.Processes;
    public partial class Replace_CostCenters : System.Web.UI.Page
    {
        IBLReplace_CostCentre _RAA = new Replace_CostCentre_BL();
        IBLChequePaymentOthers vchr = new GLSetup.ChequePaymentOthers();
        IBLCostOfCenters cc = new GLSetup.CostCenters();
        /// <summary>
        /// These fields are read from UXUtilities when the page object is built, so each request
        /// uses the values held at that moment; company restricts the update, while period and year
        /// feed clearfields.
        /// </summary>
        string company = UXUtilities.CompanyCode;
        string year = UXUtilities.Curr_Year;
        int period = UXUtilities.Curr_Per;
        string site = UXUtilities.SiteCode;
       
        protected void Page_Load(object sender, EventArgs e)
        {

            // The active month is set only on first load, so a postback keeps the dates the user
            // picked.
            if (!IsPostBack)
            {
                fromDate.SelectedDate = UXUtilities.ActiveMonthStartDate;
                toDate.SelectedDate = UXUtilities.ActiveMonthEndDate;
            }


        }

        /// <summary>
        /// Runs validation and then the update; the literal "0" from validate means success, and
        /// any other string is shown as a warning.
        /// </summary>
        protected void OkPop_Click(object sender, EventArgs e)
        {
            try
            {
                string err = validate();

                if (err == "0")
                {

                    UpdateACostCentre();
                }
                else
                {
                    string msg = err;
                    if (!string.IsNullOrEmpty(msg))
                    {
                        Utilities.SetMessage(this.lblMessage, msg, iSherp_Core.MessageType.Warning);
                        this.lblMessage.Visible = true;
                        this.imgerror.Visible = true;
                        imgsuccess.Visible = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(this.lblMessage, Ex.Message, iSherp_Core.MessageType.Warning);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                imgsuccess.Visible = false;

                return;
            }

        }
        /// <summary>
        /// Builds the filter for the rows to change and reports the number returned by
        /// EditCostCenter; no update is made when an account range is required but incomplete.
        /// </summary>
        private void UpdateACostCentre()
        {

            try
            {


                string wh = string.Empty;
                List<object> par = new List<object>();
                var counter = 0;
                var i = 0;

                // Every hyphen is removed from the codes, so a masked entry such as "01-002" is
                // sent as "01002".
                string NewACode = Regex.Replace(this.CCN_CODE.Text, @"[-]", string.Empty);
                string OldACode = Regex.Replace(this.CCO_CODE.Text, @"[-]", string.Empty);
                string From_A_code = Regex.Replace(this.txtAccountCodeFrom.Text, @"[-]", string.Empty);
                string To_A_code = Regex.Replace(this.txtAccountCodeTo.Text, @"[-]", string.Empty);

                // wh is still empty here, so only the else branch can run; validate has already
                // required a non-empty old code.
                if (!string.IsNullOrEmpty(OldACode))
                {
                    if (!string.IsNullOrEmpty(wh))
                    {
                        // counter++ names the placeholder and then advances, so placeholders run
                        // @0, @1, … in the same order values go into par, and the two must stay
                        // aligned. With dates and no account range the clause is
                        // "(VD_COSTCNTR_CODE =@0) and (VD_CO_CODE =@1) and (VD_DT >=@2 and VD_DT
                        // <=@3)".
                        wh += " and (VD_COSTCNTR_CODE  =@" + counter++ + ")";
                        par.Add(OldACode);
                    }
                    else
                    {
                        wh += " (VD_COSTCNTR_CODE  =@" + counter++ + ")";
                        par.Add(OldACode);
                    }
                }
                // The company filter is always added, so the update is limited to the current
                // company.
                if (!string.IsNullOrEmpty(wh))
                {
                    wh += " and (VD_CO_CODE  =@" + counter++ + ")";
                    par.Add(company);
                }
                else
                {
                    wh += " (VD_CO_CODE  =@" + counter++ + ")";
                    par.Add(company);
                }

                if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
                {

                    if (!string.IsNullOrEmpty(wh))
                    {
                        // C# evaluates operands left to right, so the from date gets the lower
                        // placeholder number, matching the order of the two par.Add calls; both
                        // bounds are inclusive.
                        wh += " and (VD_DT >=@" + counter++ + " and VD_DT <=@" + counter++ + ")";
                        par.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        par.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                    else
                    {

                        wh += " (VD_DT >=@" + counter++ + " and VD_DT <=@" + counter++ + ")";
                        par.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        par.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }

                }
                // The account range applies only when option "1" is selected and both ends are
                // filled. If either end is blank, a warning is shown and nothing is updated.
                if (rdbAccSel.SelectedValue == "1")
                {
                    if (!string.IsNullOrEmpty(From_A_code) && !string.IsNullOrEmpty(To_A_code))
                    {
                        if (!string.IsNullOrEmpty(wh))
                        {
                            // The bounds are added from-then-to, matching the placeholder order,
                            // and are passed as hyphen-stripped strings.
                            wh += " and (VD_ACC_CODE  >=@" + counter++ + " and VD_ACC_CODE <=@" + counter++ + ")";
                            par.Add(From_A_code.ToString());
                            par.Add(To_A_code.ToString());
                        }
                        else
                        {
                            wh += " (VD_ACC_CODE  >=@" + counter++ + " and VD_ACC_CODE <=@" + counter++ + ")";
                            par.Add(From_A_code.ToString());
                            par.Add(To_A_code.ToString());
                        }
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "You have not specified the account range!", iSherp_Core.MessageType.Warning);
                        this.lblMessage.Visible = true;
                        this.imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        return;
                    }
                }

                // Only a positive return counts as success; zero, for example when no voucher line
                // matches the filter, leads to the unsuccessful message.
                i = _RAA.EditCostCenter(wh, par, NewACode);

                if (i > 0)
                {
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully ", iSherp_Core.MessageType.Success);
                    this.lblMessage.Visible = true;
                    imgsuccess.Visible = true;

                    // After a reset, pressing OK again fails validation with "You have not
                    // specified Old A/c!" because the old code is empty.
                    clearfields();
                }
                else
                {
                    // The inputs are left as entered, so the user can change the filter and try
                    // again.
                    Utilities.SetMessage(lblMessage, "Record Saved Unsuccessful", iSherp_Core.MessageType.Warning);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;


                }




            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(this.lblMessage, Ex.Message, iSherp_Core.MessageType.Warning);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                imgsuccess.Visible = false;

                return;
            }


        }

        protected void cancel_Click(object sender, EventArgs e)
        {



        }
        /// <summary>
        /// Handlers are attached during Init, before postback events are raised, so a lookup's
        /// setvalue reaches its handler on the same request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        private void addEventHandlers()
        {
            txtAccountCodeFrom.setvalue += new EventHandler(COAF_CODE_TextChanged);
            txtAccountCodeTo.setvalue += new EventHandler(COAT_CODE_TextChanged);
            CCO_CODE.setvalue += new EventHandler(CCO_CODE_TextChanged);
            CCN_CODE.setvalue += new EventHandler(CCN_CODE_TextChanged);

        }
        private void CCN_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // If sender is not a CostOfCenterCheckList, "as" yields null, and reading
                // Coa_title then throws; the catch below logs the error and shows it as a warning.
                var txt = sender as CostOfCenterCheckList;
                this.txtTitleN.Text = txt.Coa_title;
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(this.lblMessage, Ex.Message, iSherp_Core.MessageType.Warning);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                imgsuccess.Visible = false;
                return;
            }
        }
        private void CCO_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                var txt = sender as CostOfCenterCheckList;
                this.txtTitleO.Text = txt.Coa_title;
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(this.lblMessage, Ex.Message, iSherp_Core.MessageType.Warning);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                imgsuccess.Visible = false;
                return;
            }
        }
        /// <summary>
        /// Shows the title of the selected lower-bound account beside its code.
        /// </summary>
        private void COAF_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                var txt = sender as ChartOfAccountCheckList;
                this.txtAccFr.Text = txt.Coa_title;
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(this.lblMessage, Ex.Message, iSherp_Core.MessageType.Warning);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                imgsuccess.Visible = false;
                return;
            }
        }
        private void COAT_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                var txt = sender as ChartOfAccountCheckList;
                this.txtAccTo.Text = txt.Coa_title;

                // Only the to-account handler also clears the message and hides both images.
                this.lblMessage.Text = string.Empty;
                imgsuccess.Visible = false;
                this.imgerror.Visible = false;


            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(this.lblMessage, Ex.Message, iSherp_Core.MessageType.Warning);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                imgsuccess.Visible = false;
                return;
            }
        }
        public void clearfields()
        {
            imgsuccess.Visible = false;
            // The string is "01-", the period and the year, so period 4 gives "01-4-" followed by
            // the year; Convert.ToDateTime reads it under the current culture. Both pickers get
            // the same day, unlike the month span set in Page_Load.
            fromDate.SelectedDate=Convert.ToDateTime("01-" + period + "-" + year);
            toDate.SelectedDate=Convert.ToDateTime("01-" + period + "-" + year);
            txtTitleO.Text = string.Empty;
            CCO_CODE.Text = string.Empty;
            CCN_CODE.Text = string.Empty;
            txtTitleN.Text = string.Empty;
            // "0" means no account range, so the next update ignores the From and To account
            // boxes.
            rdbAccSel.SelectedValue = "0";
            txtAccountCodeFrom.Text = string.Empty; ;
            txtAccFr.Text = string.Empty;
            txtAccountCodeTo.Text = string.Empty; ;
            txtAccTo.Text = string.Empty;
        }

        /// <summary>
        /// Returns "0" when every check passes, the first failing check's message otherwise, or
        /// "error" after an exception.
        /// </summary>
        public string validate()
        {
            try
            {
                // From_C_code holds the old cost center code and To_C_code holds the new one; both
                // are stripped of hyphens, as in UpdateACostCentre.
                string From_C_code = Regex.Replace(this.CCO_CODE.Text.ToString(), @"[-]", string.Empty);
                string To_C_code = Regex.Replace(this.CCN_CODE.Text.ToString(), @"[-]", string.Empty);


                if (string.IsNullOrEmpty(From_C_code))
                    return ("You have not specified Old A/c!");

                if (string.IsNullOrEmpty(To_C_code))
                    return ("You have not specified New A/c!");


                // The new cost center is looked up by code. If no row is returned, the code is
                // rejected as invalid.
                DataSet acc = (DataSet)cc.GetDataByCode(To_C_code).GetMaster();
                if (acc.Tables[0].Rows.Count == 0)
                    return ("You have specified an invalid New " + To_C_code + " code");
                String Valid;
                // This is always true here, because an empty result has already returned above.
                if (acc.Tables[0].Rows.Count > 0)
                {
                    // Only the value "0" is treated as inactive; any other value, including empty,
                    // passes.
                    Valid = acc.Tables[0].Rows[0]["CC_ACTIVE_TAG"].ToString();
                    if (Valid == "0")
                        return ("You have specified an inActive New A/c!");
                }


                string actype;
                if (acc.Tables[0].Rows.Count > 0)
                {
                    // An empty CC_TYPE or a CC_TYPE of "1" is rejected as invalid; every other
                    // type is accepted.
                    actype = acc.Tables[0].Rows[0]["CC_TYPE"].ToString();
                    if (string.IsNullOrEmpty(actype))
                        return ("You have specified an invalid New " + To_C_code + " code");
                    if (actype == "1")
                        return ("You have specified an invalid New " + To_C_code + " code");
                }

                // The codes are compared after hyphen stripping, so "01-002" and "01002" count as
                // the same.
                if (To_C_code == From_C_code)
                    return ("Old " + From_C_code + " &  New " + To_C_code + " cannot be same.!");

                // An unset picker has a null SelectedDate, and a null Nullable<DateTime> gives ""
                // from ToString, so this check fails.
                if (string.IsNullOrEmpty(this.fromDate.SelectedDate.ToString()))
                    return ("You have specified an invalid 'From date'!");
                if (string.IsNullOrEmpty(this.toDate.SelectedDate.ToString()))
                    return ("You have specified an invalid 'To date'!");

                // Both dates are set at this point, so the lifted comparison sees real values;
                // equal dates are allowed.
                if (this.fromDate.SelectedDate > this.toDate.SelectedDate)
                    return ("'From Date' cannot be greater than 'To Date'!");


                  return ("0");
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(this.lblMessage, Ex.Message, iSherp_Core.MessageType.Warning);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                imgsuccess.Visible = false;
                // OkPop_Click receives "error" as a non-"0" result and shows that string as the
                // warning, in place of the exception text set just above.
                return ("error");
            }

        }
        /// <summary>
        /// Only the lookup popups are switched here; UpdateACostCentre reads rdbAccSel itself to
        /// decide whether the account range applies.
        /// </summary>
        protected void rdbAccSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdbAccSel.SelectedValue == "0")
            {
                txtAccountCodeFrom.modalEnabled(false);
                txtAccountCodeTo.modalEnabled(false);
            }
            else if (rdbAccSel.SelectedValue == "1")
            {
                txtAccountCodeFrom.modalEnabled(true);
                txtAccountCodeTo.modalEnabled(true);
            }
        }
    }
}

/*
 * Lets a user view and change the calendar year and period stored for a user account. The first
 * load binds the year, month and user dropdowns, fills read-only boxes with the current year and
 * month, and locks the fields until the toolbar's Edit is clicked. Save writes the chosen year and
 * period for the selected user. When that user is the logged-in one, the session's current year,
 * period, active month dates and cached login data are refreshed too. The year format parameter
 * sets both the month order and whether the year is shown as a span such as 2023-24.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Login;
using System.Data;
using alroRex.UserControls.CustomDrivedControls;
using System.Web.UI.HtmlControls;
using alroRex;
using GLSetup;

namespace alroRex.GL
{
    public partial class IChangePeriod : System.Web.UI.Page
    {
        private string cocode = UXUtilities.CompanyCode;
        private string sitecode = UXUtilities.SiteCode;
        /// <summary>
        /// Source of calendar years, the user list and each user's stored year and period.
        /// </summary>
        private IBLChangeYear chng_yr = new GLSetup.ChangeYear();
        private IBLCalendar cl_bl = new GLSetup.Calendar();

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                HtmlGenericControl ctrl = (HtmlGenericControl)Master.FindControl("contenttitle");
                ctrl.InnerText = "Change Period";

                HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                contentcolumn.Visible = true;

                UXUtilities.ShowMenus(Master, 0, 0, 6);
                UXUtilities.ShowGroups(Master, 0);

                // Page_Load runs before postback event handlers, so this reset clears the previous
                // message and any handler that follows can set a new one.
                Utilities.SetMessage(lblMessage, "", MessageType.Info);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                imgerror.Visible = false;
                // Dropdown items and text box values are built only here and kept across postbacks
                // by view state; rebinding on postback would reset the selections before Save
                // reads them.
                if (!IsPostBack)
                {
                    DataSet dsChangeper = (DataSet)cl_bl.GetDataByCode(Utilities.Curr_Year).GetMaster();
                    // The toolbar starts with only Undo, Save and Edit visible, and Save and Undo
                    // stay disabled until Edit calls EnableFields.
                    TopControl.TopSaveEnabled = false;
                    TopControl.saveEnabled = false;
                    TopControl._saveEnabled = false;
                    TopControl.TopUndoEnabled = false;
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopClearVisible = false;
                    TopControl.TopUndoVisible = true;
                    TopControl.TopSaveVisible = true;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;
                    TopControl.TopDeleteVisible = false;
                    TopControl.TopEditVisible = true;
                    TopControl.TopNewVisible = false;

                    txtCurrPer.Enabled = false;
                    txtCurrYr.Enabled = false;
                    yearblock.Enabled = false;

                    // BindUser must run before the logged-in user is looked up in ddlUser below;
                    // the year and period lists are bound while txtCurrYr is still empty.
                    BindChangeYear();
                    BindChangePeriod();
                    BindUser();

                    
                    // Row 0 holds the logged-in user's stored year and period; its year is copied
                    // to Utilities.CalCurrYear first, and the else branch clears that copy again.
                    DataSet dataloginperiod = (DataSet)chng_yr.GetCalPerByUsrID(UXUtilities.User_ID).GetMaster();
                    Utilities.CalCurrYear = dataloginperiod.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString();
                    if (!string.IsNullOrEmpty(dataloginperiod.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString()) && !string.IsNullOrEmpty(dataloginperiod.Tables[0].Rows[0]["USR_CRNT_PER"].ToString()))
                    {

                        // ddlUser items use Usr_Id as their text, so the logged-in ID is found by
                        // text; when it is absent, the default selection stays.
                        int selectedIndex = ddlUser.Items.IndexOf(ddlUser.Items.FindByText(UXUtilities.User_ID.ToString()));
                        if (selectedIndex > -1)
                        {
                            ddlUser.SelectedIndex = selectedIndex;
                        }

                        // The end date of the twelfth calendar row (index 11) supplies the second
                        // year of a split year: with Curr_Year "2023" and an end date in 2024, the
                        // box shows "2023-24".
                        DateTime endDate = Convert.ToDateTime(dsChangeper.Tables[0].Rows[11]["CL_END_DT"].ToString());
                        UXUtilities.GLParameters();
                        string sYear = Parameters.PAR_YEARFORMAT;
                        // A year format longer than four characters marks a year spanning two
                        // calendar years; otherwise the plain year is shown.
                        if (sYear.Length > 4)
                        {
                            txtCurrYr.Text = UXUtilities.Curr_Year + "-" + endDate.ToString("yy");
                            txtCurrPer.Text = UXUtilities.Curr_MonthTitle;
                        }
                        else
                        {
                            txtCurrYr.Text = UXUtilities.Curr_Year;
                            txtCurrPer.Text = UXUtilities.Curr_MonthTitle;
                        }

                    }
                    else
                    {
                        // Same display as above, but the user has no stored year or period, so
                        // both Utilities copies are cleared and ddlUser keeps its default
                        // selection.
                        DateTime endDate = Convert.ToDateTime(dsChangeper.Tables[0].Rows[11]["CL_END_DT"].ToString());
                        UXUtilities.GLParameters();
                        string sYear = Parameters.PAR_YEARFORMAT;
                        if (sYear.Length > 4)
                        {
                            Utilities.CalCurrYear = "";
                            Utilities.CalCurrPeriod = "";
                            txtCurrYr.Text = UXUtilities.Curr_Year + "-" + endDate.ToString("yy");
                            txtCurrPer.Text = UXUtilities.Curr_MonthTitle;
                        }
                        else
                        {
                            Utilities.CalCurrYear = "";
                            Utilities.CalCurrPeriod = "";
                            txtCurrYr.Text = UXUtilities.Curr_Year;
                            txtCurrPer.Text = UXUtilities.Curr_MonthTitle;
                        }
                       
                       
                    }

                    

                 
                    DisableFields();
                    // ddlUser.Text is the selected value; only when it is SUPER in any letter
                    // case, for example "super", is the user selector panel enabled for choosing
                    // another user.
                    if (ddlUser.Text.ToUpper() == "SUPER")
                        userblock.Enabled = true;
                    else
                        userblock.Enabled = false;

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            
        }
        #region Private Functions

        /// <summary>
        /// Toolbar events are attached on every request, since handlers are not kept between
        /// requests and must be in place before ASP.NET raises postback events after Load.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopSaveClicked += TopSave_Click;
            TopControl.TopUndoClicked += TopUndo_Click;
            TopControl.TopEditClicked += TopEdit_Click;
        }

        private void EnableFields()
        {
            ddlUser.Enabled = true;
            ddlChangeyr.Enabled = true;
            ddlChangepr.Enabled = true;
            TopControl.TopSaveEnabled = true;
            TopControl.TopUndoEnabled = true;

        }

        private void DisableFields()
        {
            ddlUser.Enabled = false;
            ddlChangeyr.Enabled = false;
            ddlChangepr.Enabled = false;
            TopControl.TopSaveEnabled = false;
            TopControl.TopUndoEnabled = false;

        }

        /// <summary>
        /// Fills ddlChangeyr with Cl_Year as both text and value; with no rows the list stays empty
        /// and nothing is selected.
        /// </summary>
        private void BindChangeYear()
        {
            string sFinanYear = string.Empty;

            DataSet dsBind = (DataSet)chng_yr.GetCalendarYear().GetMaster();

            if (dsBind.Tables[0] != null && dsBind.Tables[0].Rows.Count > 0)
            {
                ddlChangeyr.DataSource = dsBind.Tables[0];
                ddlChangeyr.DataTextField = dsBind.Tables[0].Columns["Cl_Year"].ToString();
                ddlChangeyr.DataValueField = dsBind.Tables[0].Columns["Cl_Year"].ToString();
                ddlChangeyr.DataBind();

                // This test holds for every text, since no string is both null and empty, so the
                // current year is preselected whenever it is one of the list's values.
                if (txtCurrYr.Text != null || txtCurrYr.Text !="")
                {
                    ListItem selectYear = ddlChangeyr.Items.FindByValue(UXUtilities.Curr_Year);
                    if (selectYear != null)
                    {
                        selectYear.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the twelve month names with lowercase values, ordered by the year format, then
        /// preselects the current month by its lowercase title, e.g. "March" matches the value
        /// "march".
        /// </summary>
        private void BindChangePeriod()
        {
            UXUtilities.GLParameters();

            string sYear = Parameters.PAR_YEARFORMAT;

            // A split-year format lists July first and June last; otherwise the list runs January
            // to December. Save and ClearControls look months up by these texts and values.
            if (sYear.Length > 4)
            {
                ddlChangepr.Items.Insert(0, new ListItem("July", "july"));
                ddlChangepr.Items.Insert(1, new ListItem("August", "august"));
                ddlChangepr.Items.Insert(2, new ListItem("September", "september"));
                ddlChangepr.Items.Insert(3, new ListItem("October", "october"));
                ddlChangepr.Items.Insert(4, new ListItem("November", "november"));
                ddlChangepr.Items.Insert(5, new ListItem("December", "december"));
                ddlChangepr.Items.Insert(6, new ListItem("January", "january"));
                ddlChangepr.Items.Insert(7, new ListItem("February", "february"));
                ddlChangepr.Items.Insert(8, new ListItem("March", "march"));
                ddlChangepr.Items.Insert(9, new ListItem("April", "april"));
                ddlChangepr.Items.Insert(10, new ListItem("May", "may"));
                ddlChangepr.Items.Insert(11, new ListItem("June", "june"));


            }
            else
            {
                ddlChangepr.Items.Insert(0, new ListItem("January", "january"));
                ddlChangepr.Items.Insert(1, new ListItem("February", "february"));
                ddlChangepr.Items.Insert(2, new ListItem("March", "march"));
                ddlChangepr.Items.Insert(3, new ListItem("April", "april"));
                ddlChangepr.Items.Insert(4, new ListItem("May", "may"));
                ddlChangepr.Items.Insert(5, new ListItem("June", "june"));
                ddlChangepr.Items.Insert(6, new ListItem("July", "july"));
                ddlChangepr.Items.Insert(7, new ListItem("August", "august"));
                ddlChangepr.Items.Insert(8, new ListItem("September", "september"));
                ddlChangepr.Items.Insert(9, new ListItem("October", "october"));
                ddlChangepr.Items.Insert(10, new ListItem("November", "november"));
                ddlChangepr.Items.Insert(11, new ListItem("December", "december"));

            }
           
            if (txtCurrYr.Text != null || txtCurrYr.Text != "")
            {
                ListItem selectMonth = ddlChangepr.Items.FindByValue(UXUtilities.Curr_MonthTitle.ToLower());
                if (selectMonth != null)
                {
                    selectMonth.Selected = true;
                }
            }

            
        }
       
        /// <summary>
        /// Fills ddlUser with Usr_Id as both text and value, which lets other methods compare
        /// ddlUser.Text with UXUtilities.User_ID and search by either.
        /// </summary>
        private void BindUser()
        {
            string sFinanYear = string.Empty;

            DataSet dsBinduser = (DataSet)chng_yr.GetUsers().GetMaster();

            if (dsBinduser.Tables[0] != null && dsBinduser.Tables[0].Rows.Count > 0)
            {
                ddlUser.DataSource = dsBinduser.Tables[0];
                ddlUser.DataTextField = dsBinduser.Tables[0].Columns["Usr_Id"].ToString();
                ddlUser.DataValueField = dsBinduser.Tables[0].Columns["Usr_Id"].ToString();
                ddlUser.DataBind();
            }
        }


        /// <summary>
        /// Reverts the dropdowns to the logged-in user, the current month and the current year, and
        /// the period box to the current month title; txtCurrYr is left unchanged.
        /// </summary>
        private void ClearControls()
        {
            // Each list is cleared before a new item is marked Selected, because a DropDownList
            // with two selected items fails when rendered.
            ddlUser.ClearSelection();           
            ddlUser.Items.FindByValue(UXUtilities.User_ID).Selected = true;
            lblMessage.Text = string.Empty;
            txtCurrPer.Text = UXUtilities.Curr_MonthTitle;
            ddlChangeyr.ClearSelection();
            ddlChangepr.ClearSelection();
            ddlChangepr.Items.FindByValue(UXUtilities.Curr_MonthTitle.ToLower()).Selected=true;
            ddlChangeyr.Items.FindByText(UXUtilities.Curr_Year).Selected = true; ;
        }
        
        private void EnableDisableTopControl()
        {
           
        }
        #endregion

        #region Overrider Functions
        /// <summary>
        /// Wires the toolbar handlers during Init, before any postback event is raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }


        #endregion


        #region Event Handlers


        /// <summary>
        /// Save reports its own errors and returns false for them, so this handler only decides the
        /// toolbar state: locked after success, Save and Undo re-enabled after failure.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save())
                {
                    Utilities.SetMessage(lblMessage, "Changes Saved Successfully ", MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    DisableFields();
                    // When the saved user is the logged-in one, PanelCancel is shown; its OK
                    // button, btn_oky_Click, loads the module page in the parent window.
                    if (ddlUser.Text == UXUtilities.User_ID)
                        PanelCancel.Visible = true;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                }
                else
                {
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Restores the selections from the logged-in user's current year and month, then locks the
        /// fields again.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            ClearControls();
            UXUtilities.DisableSave_UndoTopControl(TopControl);
            DisableFields();
        }

        private void TopEdit_Click(object sender, EventArgs e)
        {
            EnableFields();
        }
        #endregion

        /// <summary>
        /// Shows the newly selected user's stored year and period and selects the matching year and
        /// month; with no row, or an empty year or period, both display boxes are blanked.
        /// </summary>
        protected void ddlUser_SelectedIndexChanged(object sender, EventArgs e)
        {

            DataSet dataloginperiod = (DataSet)chng_yr.GetCalPerByUsrID(ddlUser.SelectedItem.Text).GetMaster();
            if (dataloginperiod != null && dataloginperiod.Tables.Count > 0 && dataloginperiod.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(dataloginperiod.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString()) && !string.IsNullOrEmpty(dataloginperiod.Tables[0].Rows[0]["USR_CRNT_PER"].ToString()))
                {
                    string year = dataloginperiod.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString();
                    if (dataloginperiod.Tables[0].Rows[0]["USR_CRNT_PER"].ToString() != "0")
                    {
                        var month = new DateTime(Convert.ToInt32(dataloginperiod.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString()), Convert.ToInt32(dataloginperiod.Tables[0].Rows[0]["USR_CRNT_PER"]), 1);
                        var monthtitle = month.ToString("MMMM");
                    }
                    // Unlike the first load, the year is shown as stored, without a two-digit
                    // end-year suffix.
                    txtCurrYr.Text = year;
                    ddlChangeyr.ClearSelection();
                    if(ddlChangeyr.Items.FindByValue(year) != null)
                        ddlChangeyr.Items.FindByValue(year).Selected = true;
                    // The period display uses the calendar title CL_TITLE, and the month list is
                    // matched by its lowercase form, e.g. "July" to "july".
                    txtCurrPer.Text = dataloginperiod.Tables[0].Rows[0]["CL_TITLE"].ToString();
                    ddlChangepr.ClearSelection();
                    if (ddlChangepr.Items.FindByValue(dataloginperiod.Tables[0].Rows[0]["CL_TITLE"].ToString().ToLower()) != null)
                        ddlChangepr.Items.FindByValue(dataloginperiod.Tables[0].Rows[0]["CL_TITLE"].ToString().ToLower()).Selected = true;
                }
                else
                {
                    txtCurrYr.Text = "";
                    txtCurrPer.Text = "";
                }
            }
            else
            {
                txtCurrYr.Text = "";
                txtCurrPer.Text = "";
            }
        }

        /// <summary>
        /// Writes the selected year and period to the selected user's record; returns true only
        /// after Edit reports 1, and false for a blank current-year box, no selected year or any
        /// other result.
        /// </summary>
        protected bool Save()
        {
            bool bResult = false;
            try
            {
                // The current-year box is blank after choosing a user with no stored year or
                // period, and the save is refused.
                if (string.IsNullOrWhiteSpace(txtCurrYr.Text))
                {
                    Utilities.SetMessage(lblMessage, "Cannot Change Period. Current Year not set.", iSherp_Core.MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return false;
                }
                IEnvelope inputInfoChange = (IEnvelope)new Envelope();

                IBLLogin data = (IBLLogin)new Login_BL();
                iSherp_Core.Schema_Classes.GI_USERS assign = new iSherp_Core.Schema_Classes.GI_USERS();
                // A non-empty year selection is required; otherwise the else branch reports that
                // the calendar year is not set.
                if (ddlChangeyr.SelectedItem != null && ddlChangeyr.SelectedItem.Text != string.Empty)
                {
                    assign.USR_CRNT_YEAR = ddlChangeyr.SelectedItem.Text;

                    if (ddlChangeyr.SelectedItem.Text != "" || ddlChangeyr.SelectedItem.Text != null)
                    {
                        // The period stored comes from UXUtilities.Curr_Per, which is read only
                        // after setPeriodbyMonth is given the selected month's text.
                        UXUtilities.setPeriodbyMonth(ddlChangepr.SelectedItem.Text.ToString());
                        if (ddlUser.SelectedItem.Text != null)
                        {
                            assign.USR_ID = ddlUser.SelectedItem.Text;
                        }

                        if (ddlChangeyr.SelectedItem.Text != null)
                        {
                            assign.USR_CRNT_YEAR = ddlChangeyr.SelectedItem.Text;
                        }
                        assign.USR_CRNT_PER = UXUtilities.Curr_Per;
                      

                    }

                    inputInfoChange.SetMaster(assign);

                    // An Edit result of 1 counts as success; any other value leaves bResult false
                    // without a message.
                    int iResult = cl_bl.Edit(inputInfoChange);

                    if (iResult == 1)
                    {

                        Utilities.SetMessage(lblMessage, "Record Saved Successfully ", MessageType.Success);
                        // bResult is set before the session refresh below, so an exception raised
                        // there is logged by the catch yet Save still returns true.
                        bResult = true;
                        // Only when the saved user is the logged-in one are the session-wide
                        // current year, month and period replaced with the new choice.
                        if (ddlUser.Text == UXUtilities.User_ID)
                        {
                            UXUtilities.Curr_Year = ddlChangeyr.SelectedItem.Text;
                            UXUtilities.Curr_MonthTitle = ddlChangepr.SelectedItem.Text;
                            UXUtilities.setPeriodbyMonth(UXUtilities.Curr_MonthTitle);
                            DataSet dsChangeper = (DataSet)cl_bl.GetDataByCode(UXUtilities.Curr_Year.ToString()).GetMaster();
                            DateTime endDate = Convert.ToDateTime(dsChangeper.Tables[0].Rows[11]["CL_END_DT"].ToString());
                            UXUtilities.GLParameters();
                            string sYear = Parameters.PAR_YEARFORMAT;
                            if (sYear.Length > 4)
                            {
                                txtCurrYr.Text = UXUtilities.Curr_Year + "-" + endDate.ToString("yy");
                                txtCurrPer.Text = UXUtilities.Curr_MonthTitle;
                            }
                            else
                            {
                                txtCurrYr.Text = UXUtilities.Curr_Year;
                                txtCurrPer.Text = UXUtilities.Curr_MonthTitle;
                            }


                            IBLLogin dataget = (IBLLogin)new Login_BL();
                            IBLCalendar calcur = (IBLCalendar)new GLSetup.Calendar();
                            DataSet dsmasterlogin = new DataSet();
                            // Login data for the user and the calendar row for the new year and
                            // period are fetched to replace the session copies.
                            dsmasterlogin = (DataSet)dataget.GetDataByCode(ddlUser.SelectedItem.Text).GetMaster();
                            DataSet dssmastercal = new DataSet();
                            dssmastercal = (DataSet)calcur.GetCalenderInfoYearAndPerWise(UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                            if (dssmastercal.Tables[0].Rows.Count > 0)
                            {
                                // Active month start and end come from that calendar row's
                                // CL_ST_DT and CL_END_DT; if no row exists, these dates and the
                                // session entries keep their old values.
                                UXUtilities.ActiveMonthStartDate = dssmastercal != null && dssmastercal.Tables[0].Rows.Count > 0 ? Convert.ToDateTime(dssmastercal.Tables[0].Rows[0]["CL_ST_DT"].ToString()) : DateTime.Now.Date;
                                UXUtilities.ActiveMonthEndDate = dssmastercal != null && dssmastercal.Tables[0].Rows.Count > 0 ? Convert.ToDateTime(dssmastercal.Tables[0].Rows[0]["CL_END_DT"].ToString()) : DateTime.Now.Date;

                                HttpContext.Current.Session["LoginUserTitles"] = null;
                                HttpContext.Current.Session["LoginUserData"] = null;
                                HttpContext.Current.Session["LoginUserTitles"] = dssmastercal;
                                HttpContext.Current.Session["LoginUserData"] = dsmasterlogin;
                            }
                        }
                        // For every saved user, the boxes end up showing the plain selected texts,
                        // replacing the split-year text set above for the logged-in user.
                        txtCurrPer.Text = ddlChangepr.SelectedItem.Text;
                        txtCurrYr.Text = ddlChangeyr.SelectedItem.Text;
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                    }

                }
                else
                {
                    // With no year chosen, general toolbar functions are switched off while Save
                    // and Undo stay enabled, so another attempt can be made.
                    Utilities.SetMessage(lblMessage, "Calendar Year is not set", MessageType.Error);
                    EnableDisableTopControl();
                    TopControl.EnableGenralFuncation = false;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and the error image is shown; the label keeps whatever
                // text it already had.
                ErrorLogger.AddError(ex);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                EnableDisableTopControl();
            }
            return bResult;
        }

        /// <summary>
        /// Sends the parent window to the home page of the module named by the app query value, GL,
        /// AP or AR; any other value registers no script, but the panel is still hidden.
        /// </summary>
        protected void btn_oky_Click(object sender, EventArgs e)
        {
            string app = Request.QueryString["app"].ToString();
            if (app == "GL")
                ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "window.parent.location.href = '../ISHerp_GL.aspx';", true);
            else if (app == "AP")
                ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "window.parent.location.href = '../ISHerp_AP.aspx';", true);
            else if (app == "AR")
                ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "window.parent.location.href = '../ISHerp_AR.aspx';", true);

            PanelCancel.Visible = false;
        }
    }
}

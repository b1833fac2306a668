/*
 * Lets a user see and change the fiscal year and month stored for a user, and lets the SUPER user
 * do this for any user. The first load fills the year list from the calendar, a fixed July-to-June
 * month list and the user list, and shows the current year and month read-only. It also locks the
 * inputs until Edit is pressed. Choosing a user reloads that user's stored year and period. Save
 * writes the chosen year and the period number from UXUtilities.setPeriodbyMonth through the
 * calendar business object. When the saved user is the logged-in one, the session-wide year,
 * month, active month dates and login session data are refreshed, and a panel offers to reload the
 * parent application page.
 */
using iSherp_Core;
using iSherp_Core.Login;
using iSherp_Core.GL;
using alroRex.UserControls.CustomDrivedControls;
using AjaxControlToolkit;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GLSetup;
using GLDataLayer;
using System.Transactions;
using iSherp_Core.Schema_Classes;
using iSherp_Core.Utility_function;

namespace alroRex.GL
{
    public partial class ChangeYear : System.Web.UI.Page
    {
        #region Declarations
        /// <summary>
        /// Company and site codes are read from UXUtilities each time a page object is built, which
        /// ASP.NET does once per request.
        /// </summary>
        string cocode = UXUtilities.CompanyCode;
        string sitecode = UXUtilities.SiteCode;
        /// <summary>
        /// Business objects for user year/period data (chng_yr) and for the calendar (cl_bl). Both
        /// are created with each page instance and shared by all handlers below.
        /// </summary>
        IBLChangeYear chng_yr = new GLSetup.ChangeYear();
        IBLCalendar cl_bl = new GLSetup.Calendar();
        
        #endregion



        #region Event Handlers
        /// <summary>
        /// The master page title, menus and message are reset on every request. Toolbar setup, list
        /// binding and the current-value display run only on the first load, because the dropdowns
        /// keep their items and selections in view state across postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                System.Web.UI.HtmlControls.HtmlGenericControl page_header = (System.Web.UI.HtmlControls.HtmlGenericControl)this.Master.FindControl("contenttitle");
                page_header.InnerText = "Change Year";
                System.Web.UI.HtmlControls.HtmlGenericControl contentcolumn = (System.Web.UI.HtmlControls.HtmlGenericControl)this.Master.FindControl("contentcolumn");
                contentcolumn.Visible = true;
                UXUtilities.ShowMenus(this.Master, 0, 0, 1);
                UXUtilities.ShowGroups(Master, 0);
                Utilities.SetMessage(lblMessage, "", MessageType.Info);

                imgsuccess.Visible = false;
                imgerror.Visible = false;
                imgerror.Visible = false;
                if (!IsPostBack)
                {
                    // Calendar rows for Utilities.Curr_Year. Below, only row index 11, the twelfth
                    // period, is used, for its end date.
                    DataSet ds_PeriodDets = (DataSet)cl_bl.GetDataByCode(Utilities.Curr_Year).GetMaster();

                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopClearVisible = false;

                    // Only Undo, Save and Edit stay visible. DisableFields further disables Save
                    // and Undo until Edit is clicked.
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
                    // The year and month lists are bound before the user's stored row is read, so
                    // they preselect the current UXUtilities year and month.
                    BindChangeYear();
                    BindChangePeriod();
                    BindUser();


                    #region MyRegion
                    // Reads the logged-in user's stored year and period. Rows[0] is read with no
                    // count check, so at least one row is expected.
                    DataSet _ds = (DataSet)chng_yr.GetCalPerByUsrID(UXUtilities.User_ID).GetMaster();

                    Utilities.CalCurrYear = _ds.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString();

                    // A user counts as having a stored period only when both USR_CRNT_YEAR and
                    // USR_CRNT_PER are non-empty. In both branches the boxes show UXUtilities
                    // values, not the row's.
                    if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString()) && !string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["USR_CRNT_PER"].ToString()))
                    {
                        // Selects the logged-in user by matching item text. IndexOf returns -1
                        // when FindByText finds nothing, and the selection is then left as it is.
                        int res = ddlUser.Items.IndexOf(ddlUser.Items.FindByText(UXUtilities.User_ID.ToString()));
                        if (res > -1)
                        {
                            ddlUser.SelectedIndex = res;
                        }

                        // End date of the twelfth calendar period. Its two-digit year becomes the
                        // suffix of the split-year display.
                        DateTime START_DATE = Convert.ToDateTime(ds_PeriodDets.Tables[0].Rows[11]["CL_END_DT"].ToString());

                        UXUtilities.GLParameters();
                        string blnCheckYear = Parameters.PAR_YEARFORMAT;

                        // A PAR_YEARFORMAT longer than four characters selects the split form.
                        // With Curr_Year 2023 and a twelfth period ending in a year whose last two
                        // digits are 24, the box shows 2023-24; otherwise it shows just 2023.
                        if (blnCheckYear.Length > 4)
                        {
                            txtCurrYr.Text = UXUtilities.Curr_Year + "-" + START_DATE.ToString("yy");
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
                        DateTime START_DATE = Convert.ToDateTime(ds_PeriodDets.Tables[0].Rows[11]["CL_END_DT"].ToString());

                        UXUtilities.GLParameters();
                        string blnCheckYear = Parameters.PAR_YEARFORMAT;
                        if (blnCheckYear.Length > 4)
                        {
                            // With no stored period, the cached year and period are cleared,
                            // including the year copied from the row above.
                            Utilities.CalCurrYear = "";
                            Utilities.CalCurrPeriod = "";

                            txtCurrYr.Text = UXUtilities.Curr_Year + "-" + START_DATE.ToString("yy");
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
                    #endregion
                    // The page opens read-only. TopEdit_Click unlocks the inputs.
                    DisableFields();

                    // The user panel is enabled only for the user named SUPER (compared
                    // upper-cased).
                    if (Utilities.User.ToUpper() == "SUPER")
                        userblock.Enabled = true;
                    else
                        userblock.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }
        #endregion
        #region Event handler Method Section
        /// <summary>
        /// Hooks the toolbar's Save, Undo and Edit events to this page. It is called from OnInit so
        /// the handlers exist before postback events are raised.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopSaveClicked += new EventHandler(this.TopSave_Click);
            TopControl.TopUndoClicked += new EventHandler(this.TopUndo_Click);
            TopControl.TopEditClicked += new EventHandler(this.TopEdit_Click);
        }
        #endregion
        #region Other Method Section
        /// <summary>
        /// Unlocks the three dropdowns and the Save/Undo buttons. TopEdit_Click then restricts the
        /// user list to the SUPER user.
        /// </summary>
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
        /// Fills the year list with Cl_Year as both text and value, then selects
        /// UXUtilities.Curr_Year if it is in the list. An empty result leaves the list unbound.
        /// </summary>
        private void BindChangeYear()
        {
            DataSet ds_ChangeYear = (DataSet)chng_yr.GetCalendarYear().GetMaster();

            if (ds_ChangeYear.Tables[0] != null && ds_ChangeYear.Tables[0].Rows.Count > 0)
            {

                ddlChangeyr.DataSource = ds_ChangeYear.Tables[0];
                ddlChangeyr.DataTextField = ds_ChangeYear.Tables[0].Columns["Cl_Year"].ToString();
                ddlChangeyr.DataValueField = ds_ChangeYear.Tables[0].Columns["Cl_Year"].ToString();
                ddlChangeyr.DataBind();
                if (txtCurrYr.Text != null || txtCurrYr.Text != "")
                {
                    ListItem li = ddlChangeyr.Items.FindByValue(UXUtilities.Curr_Year);
                    if (li != null)
                    {
                        li.Selected = true;
                    }
                }

            }
        }
        /// <summary>
        /// Builds the twelve months in July-to-June order with lower-case values, matching the
        /// ToLower lookups elsewhere. The visible month text is what Save passes to
        /// setPeriodbyMonth.
        /// </summary>
        private void BindChangePeriod()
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
            if (txtCurrYr.Text != null || txtCurrYr.Text != "")
            {
                // Lower-cases the current month title to match the item values. A title that is
                // not one of the twelve names selects nothing.
                ListItem li = ddlChangepr.Items.FindByValue(UXUtilities.Curr_MonthTitle.ToLower());
                if (li != null)
                {
                    li.Selected = true;
                }
            }
        }
        /// <summary>
        /// Uses Usr_Id as both text and value, so text lookups and ddlUser.Text comparisons both
        /// see the user ID.
        /// </summary>
        private void BindUser()
        {
            DataSet ds_User = (DataSet)chng_yr.GetUsers().GetMaster();

            if (ds_User.Tables[0] != null && ds_User.Tables[0].Rows.Count > 0)
            {

                ddlUser.DataSource = ds_User.Tables[0];
                ddlUser.DataTextField = ds_User.Tables[0].Columns["Usr_Id"].ToString();
                ddlUser.DataValueField = ds_User.Tables[0].Columns["Usr_Id"].ToString();
                ddlUser.DataBind();

            }
        }
        /// <summary>
        /// Undo target: returns the user, year and month selections to the logged-in session
        /// values. The Find results are used directly, so each value must exist in its list.
        /// </summary>
        private void ClearControls()
        {
            ddlUser.ClearSelection();
            ddlUser.Items.FindByValue(UXUtilities.User_ID).Selected = true;

            lblMessage.Text = string.Empty;
            txtCurrPer.Text = UXUtilities.Curr_MonthTitle;



            ddlChangeyr.ClearSelection();
            ddlChangepr.ClearSelection();
            ddlChangepr.Items.FindByValue(UXUtilities.Curr_MonthTitle.ToLower()).Selected = true;
            ddlChangeyr.Items.FindByText(UXUtilities.Curr_Year).Selected = true;

        }
        #endregion
        private void EnableDisableTopControl()
        {

        }
        /// <summary>
        /// Toolbar handlers are registered during Init on every request, which TopControl's
        /// postback events need.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {

            addEventHandlers();
        }
        /// <summary>
        /// On success the form is locked again. When the saved user is the logged-in one,
        /// PanelCancel is shown, and its button reloads the parent application page.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save() == true)
                {
                    Utilities.SetMessage(lblMessage, "Changes Saved Successfully ", MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    DisableFields();
                    // DropDownList.Text returns the selected value, which here is the Usr_Id.
                    if (ddlUser.Text == UXUtilities.User_ID)
                        PanelCancel.Visible = true;
                    UXUtilities.DisableSave_UndoTopControl(this.TopControl);

                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        private void TopUndo_Click(object sender, EventArgs e)
        {
            ClearControls();
            UXUtilities.DisableSave_UndoTopControl(this.TopControl);
            DisableFields();

            UXUtilities.DisableSave_UndoTopControl(this.TopControl);
        }
        /// <summary>
        /// Enables all inputs, then leaves the user list enabled only for SUPER, so other users
        /// stay on their own record.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            EnableFields();
            if (Utilities.User.ToUpper() == "SUPER")
                ddlUser.Enabled = true;
            else
                ddlUser.Enabled = false;
        }
        
        /// <summary>
        /// Shows the chosen user's stored year and period and moves the dropdowns to match. With no
        /// row, or an empty year or period, both boxes are blanked and the dropdowns keep their
        /// selection.
        /// </summary>
        protected void ddlUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet _ds = (DataSet)chng_yr.GetCalPerByUsrID(ddlUser.SelectedItem.Text).GetMaster();

            if (_ds != null && _ds.Tables.Count > 0 && _ds.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString()) && !string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["USR_CRNT_PER"].ToString()))
                {
                    // The stored year is shown as stored, without the split-year suffix used on
                    // load.
                    txtCurrYr.Text = _ds.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString();

                    // CL_TITLE holds the month name. It is lower-cased below to find the matching
                    // month item.
                    txtCurrPer.Text = _ds.Tables[0].Rows[0]["CL_TITLE"].ToString();

                    ddlChangepr.ClearSelection();
                    if (ddlChangepr.Items.FindByValue(txtCurrPer.Text.ToLower()) != null)
                        ddlChangepr.Items.FindByValue(txtCurrPer.Text.ToLower()).Selected = true;

                    ddlChangeyr.ClearSelection();
                    if (ddlChangeyr.Items.FindByText(txtCurrYr.Text) != null)
                        ddlChangeyr.Items.FindByText(txtCurrYr.Text).Selected = true;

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
        /// Writes the chosen year and period for the selected user. Returns true only when Edit
        /// returns 1. Exceptions are shown on the page and yield false.
        /// </summary>
        protected bool Save()
        {
            bool IsFalg = false;
            try
            {
                IEnvelope Schema_Obj = new Envelope();
                IBLLogin objUserSetup = new GLSetup.Login_BL();

                GI_USERS PeriodYear = new GI_USERS();
                 

                PeriodYear.USR_CRNT_YEAR = ddlChangeyr.SelectedItem.Text;
                if (ddlChangeyr.SelectedItem.Text != "" || ddlChangeyr.SelectedItem.Text != null)
                {
                    // setPeriodbyMonth derives the period number from the month name and leaves it
                    // in UXUtilities.Curr_Per, so this call must come before Curr_Per is read
                    // below.
                    UXUtilities.setPeriodbyMonth(ddlChangepr.SelectedItem.Text.ToString());
                    if (ddlUser.SelectedItem.Text != null)
                    {
                        PeriodYear.USR_ID = ddlUser.SelectedItem.Text;
                    }
                    if (ddlChangeyr.SelectedItem.Text != null)
                    {
                        PeriodYear.USR_CRNT_YEAR = ddlChangeyr.SelectedItem.Text;
                    }
                    PeriodYear.USR_CRNT_PER = UXUtilities.Curr_Per;
                  
                }

                Schema_Obj.SetMaster(PeriodYear);

                // A result of 1 counts as success. Any other value leaves IsFalg false and shows
                // no message.
                int result = cl_bl.Edit(Schema_Obj);

                if (result  == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully ", MessageType.Success);
                    IsFalg = true;

                    // Only when the edited user is the logged-in one are the session-wide year,
                    // month and period moved to the new choice.
                    if (ddlUser.Text == UXUtilities.User_ID)
                    {
                        UXUtilities.Curr_Year = ddlChangeyr.SelectedItem.Text;
                        UXUtilities.Curr_MonthTitle = ddlChangepr.SelectedItem.Text;
                        // Recomputes Curr_Per from the new month title, so the calendar lookup
                        // below uses the new period.
                        UXUtilities.setPeriodbyMonth(UXUtilities.Curr_MonthTitle);

                        DataSet ds_PeriodDets = (DataSet)cl_bl.GetDataByCode(UXUtilities.Curr_Year.ToString()).GetMaster();

                        DateTime START_DATE = Convert.ToDateTime(ds_PeriodDets.Tables[0].Rows[11]["CL_END_DT"].ToString());

                        UXUtilities.GLParameters();
                        string blnCheckYear = Parameters.PAR_YEARFORMAT;
                        // Same split-year display rule as in Page_Load, using the new year's
                        // twelfth period.
                        if (blnCheckYear.Length > 4)
                        {
                            txtCurrYr.Text = UXUtilities.Curr_Year + "-" + START_DATE.ToString("yy");
                            txtCurrPer.Text = UXUtilities.Curr_MonthTitle;
                        }
                        else
                        {
                            txtCurrYr.Text = UXUtilities.Curr_Year;
                            txtCurrPer.Text = UXUtilities.Curr_MonthTitle;
                        }

                        IBLLogin objBL = new GLSetup.Login_BL();
                        IBLCalendar objCalbl = new GLSetup.Calendar();
                        DataSet dsCalData = new DataSet();
                        dsCalData = (DataSet)objBL.GetDataByCode(ddlUser.SelectedItem.Text).GetMaster();
                        DataSet dsCalenderdata = new DataSet();

                        dsCalenderdata = (DataSet)objCalbl.GetCalenderInfoYearAndPerWise(UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();

                        // With a matching calendar row, the active month start and end dates and
                        // both login session entries are replaced. With none, they keep their
                        // earlier values.
                        if (dsCalenderdata.Tables[0].Rows.Count > 0)
                        {
                            UXUtilities.ActiveMonthStartDate = dsCalenderdata != null ? Convert.ToDateTime(dsCalenderdata.Tables[0].Rows[0]["CL_ST_DT"].ToString()) : DateTime.Now.Date;
                            UXUtilities.ActiveMonthEndDate = dsCalenderdata != null ? Convert.ToDateTime(dsCalenderdata.Tables[0].Rows[0]["CL_END_DT"].ToString()) : DateTime.Now.Date;
                            HttpContext.Current.Session["LoginUserTitles"] = null;
                            HttpContext.Current.Session["LoginUserData"] = null;
                            HttpContext.Current.Session["LoginUserTitles"] = dsCalenderdata;
                            HttpContext.Current.Session["LoginUserData"] = dsCalData;
                        }
                      
                    }
                    // For any saved user, the boxes end with the selected month text and year
                    // text, replacing the text set in the block above.
                    txtCurrPer.Text = ddlChangepr.SelectedItem.Text;
                    txtCurrYr.Text=ddlChangeyr.SelectedItem.Text;
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                EnableDisableTopControl();
            }
            return IsFalg;
        }
        
        /// <summary>
        /// Reloads the parent window on the GL, AP or AR main page according to the app query
        /// value, then hides the panel. Any other app value only hides the panel.
        /// </summary>
        protected void btn_oky_Click(object sender, EventArgs e)
        {
            string AppName = Request.QueryString["app"].ToString();
            if (AppName == "GL")
                ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "window.parent.location.href = '../ISHerp_GL.aspx';", true);
            else if(AppName=="AP")
                ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "window.parent.location.href = '../ISHerp_AP.aspx';", true);
            else if (AppName == "AR")
                ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "window.parent.location.href = '../ISHerp_AR.aspx';", true);
            PanelCancel.Visible = false;
        }
        
    }
}

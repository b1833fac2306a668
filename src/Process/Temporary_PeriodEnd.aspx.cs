using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Processes;
using iSherp_Core.Login;
using iSherp_Core.Schema_Classes;
using System;
using System.Configuration;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace alroRex.Process
{
    public partial class Temporary_PeriodEnd : System.Web.UI.Page
    {
        /// <summary>
        /// Each page keeps its own. Page_Load fills them only on the first, non-postback request;
        /// the calendar, voucher preference, year-end set and voucher type are read again on later
        /// postbacks, so those are kept in the page's view state.
        /// </summary>
        public DataSet _dsprefrence, _dsprefrenceParam;
        /// <summary>
        /// Plain fields: Page_Load assigns them only on the first request, so on every postback
        /// they are null. Code that runs in a postback handler must not read them without loading
        /// them again.
        /// </summary>
        public DataSet _dscoinfo, _dscoinfoParam;
        public DataSet _dstrackprocess, _dstrackprocessParam;
        public DataSet _dsparameters, _dsparametersParam;
        /// <summary>
        /// Holds the calendar row for the session's year and period as loaded in Page_Load.
        /// validate and btnOKValidate read CL_YEAR and CL_PER from its first row.
        /// </summary>
        public DataSet _dscalender { get { return (DataSet)ViewState["_dscalender"]; } set { ViewState["_dscalender"] = value; } }
        /// <summary>
        /// Loaded from a preference lookup. btnOKValidate requires PD_USERVALUE in its first row to
        /// be "0".
        /// </summary>
        public DataSet _dsparamNormalVchr { get { return (DataSet)ViewState["_dsparamNormalVchr"]; } set { ViewState["_dsparamNormalVchr"] = value; } }
        /// <summary>
        /// Loaded in Page_Load and loaded again by validate. btn_ok_Click reads YR_EXECUTED from
        /// it, and insertion reads YR_YEARFORMAT from it, both from the first row.
        /// </summary>
        public DataSet _dsyearEnd { get { return (DataSet)ViewState["_dsyearEnd"]; } set { ViewState["_dsyearEnd"] = value; } }
        /// <summary>
        /// Voucher type code taken from company info. insertVoucher and insertVoucherPermanent
        /// stamp it on every voucher master and detail they build, and Page_Load passes it to
        /// GetTrackProcess.
        /// </summary>
        public string _DefaultVchrType { get { return (string)ViewState["_DefaultVchrType"]; } set { ViewState["_DefaultVchrType"] = value; } }
        /// <summary>
        /// Set by btn_ok_Click to "A" when rdo_AllVouchers is checked or "P" when rdo_PostedVoucher
        /// is, and left null when neither is. As a plain field it starts out null on every request.
        /// </summary>
        public string _rdoVchrchk;

        /// <summary>
        /// Sets the master page's title, content column and menus on every request, then fills the
        /// page's data sets on the first request only.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The master page must contain a control with this ID that is an HtmlGenericControl.
            // FindControl returns null when no control has the ID, and the next line would then
            // throw.
            var content = (HtmlGenericControl)Master.FindControl("contenttitle");
            content.InnerText = "Year End";

            var contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentColumn.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 3, 2);
            UXUtilities.ShowGroups(Master, 0);
            // Postbacks skip all loading. The view-state properties keep their first-request
            // values, and the plain DataSet fields stay null.
            if (!IsPostBack)
            {
                // The process panel stays disabled until btn_start_Click gets "0" from validate.
                EndProcessPanel.Enabled = false;
                IBLTemporaryYearEnd _icbl = new GLSetup.Processes.TemporaryYearEnd_BL();
                _dsprefrence = (DataSet)_icbl.GetAllPreference().GetMaster();

                _dsparameters = (DataSet)_icbl.GetAllParameters().GetMaster();

                _dstrackprocess = (DataSet)_icbl.GetAllTrackProcess().GetMaster();

                _dscoinfo = (DataSet)_icbl.GetAllCoInfo().GetMaster();

                // Only the table count is checked; the first table must also hold a row, or
                // Rows[0] throws.
                if (_dscoinfo.Tables.Count > 0)
                {
                    _DefaultVchrType = _dscoinfo.Tables[0].Rows[0]["CI_VT_CODE"].ToString();
                }
                // The same company-info query, filtered by the session's company. When it returns
                // a table, its voucher type replaces the one read above, so the company-specific
                // value wins.
                _dscoinfoParam = (DataSet)_icbl.GetAllCoInfo(UXUtilities.CompanyCode).GetMaster();

                if (_dscoinfoParam.Tables.Count > 0)
                {
                    _DefaultVchrType = _dscoinfoParam.Tables[0].Rows[0]["CI_VT_CODE"].ToString();
                }

                _dsprefrenceParam = (DataSet)_icbl.GetPreference("GLSY", "0000001200", UXUtilities.CompanyCode, UXUtilities.SiteCode).GetMaster();

                _dsparametersParam = (DataSet)_icbl.GetParameters(UXUtilities.CompanyCode, UXUtilities.SiteCode).GetMaster();

                // This is the preference row that btnOKValidate tests for PD_USERVALUE "0".
                _dsparamNormalVchr = (DataSet)_icbl.GetPreference("GLSY", "0000000900", UXUtilities.CompanyCode, UXUtilities.SiteCode).GetMaster();

                // Must run after both company-info lookups, because it passes the _DefaultVchrType
                // they set, together with the session's year and period as a string.
                _dstrackprocessParam = (DataSet)_icbl.GetTrackProcess(UXUtilities.CompanyCode, UXUtilities.SiteCode, _DefaultVchrType, UXUtilities.Curr_Year, UXUtilities.Curr_Per.ToString()).GetMaster();

                // Kept in view state. btn_ok_Click reads YR_EXECUTED from this set unless validate
                // has loaded it again first.
                _dsyearEnd = (DataSet)_icbl.GetYearEnd().GetMaster();

                IBLCalendar _dblcal = new GLSetup.Calendar();
                // The calendar row for the session's current year and period, which validate
                // checks on the Start click.
                _dscalender = (DataSet)_dblcal.GetCalenderInfoYearAndPerWise(UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();

            }

        }

        /// <summary>
        /// Returns "0" when year end may go ahead, a user-facing message when a check fails, or
        /// "Error" after an exception, whose text has already been put in lblMessage. It loads the
        /// year-end set again, then checks the stored calendar row: the calendar year must equal
        /// the session year, and the period must come out as 12. An empty year-end set or an empty
        /// calendar set both yield "0".
        /// </summary>
        public string validate()
        {

            try
            {
                // Copies the session's year and company into Utilities before the business-layer
                // call. btn_ok_Click does the same before YearEndUpdate.
                Utilities.Curr_Year = UXUtilities.Curr_Year;
                Utilities.CompanyCode = UXUtilities.CompanyCode;
                IBLTemporaryYearEnd _icbl = new GLSetup.Processes.TemporaryYearEnd_BL();
                // Loaded again here, not taken from Page_Load, so btn_ok_Click later sees the
                // YR_EXECUTED value as of the Start click.
                _dsyearEnd = (DataSet)_icbl.GetYearEnd().GetMaster();
                if (_dsyearEnd.Tables.Count > 0)
                {
                    // Only the value "2" in the first row stops the process with the
                    // permanently-closed message; any other value goes on to the calendar checks.
                    if (_dsyearEnd.Tables[0].Rows[0]["YR_EXECUTED"].ToString() == "2")
                    {
                        return "Year Already Permanent Closed";
                    }

                    // This is used only as a switch. When the SYVEVIAEntities connection string is
                    // configured, the period check below uses CL_PER rounded to a whole number, so
                    // "12.00" matches. Otherwise CL_PER is compared to "12" as it stands.
                    string decimalVal = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;

                    // Read as stored. With no connection string, "12" passes the period check and
                    // "12.00" does not.
                    string CurrentPeriodValue = _dscalender.Tables[0].Rows[0]["CL_PER"].ToString();

                    if (decimalVal != null)
                    {
                        // Math.Round on a decimal rounds halves to the nearest even number: "11.5"
                        // becomes 12 and passes, while "12.5" also becomes 12. Convert.ToDecimal
                        // throws on text it cannot parse, which lands in the catch below.
                        CurrentPeriodValue = Math.Round(Convert.ToDecimal(_dscalender.Tables[0].Rows[0]["CL_PER"].ToString())).ToString();
                    }

                    if (_dscalender.Tables.Count > 0)
                    {
                        // The year is checked before the period, so a row that is wrong on both
                        // reports only the year mismatch.
                        if (_dscalender.Tables[0].Rows[0]["CL_YEAR"].ToString() != UXUtilities.Curr_Year)
                        {
                            return "Application Year Not Matched";
                        }
                        else if (CurrentPeriodValue != "12")
                        {
                            return "Please Goto Last Period Before Executing Year End";
                        }
                        else
                        {
                            return "0";
                        }

                    }
                    else
                    {
                        return "0";
                    }
                }
                else
                {
                    return "0";
                }
            }
            catch (Exception ex)
            {


                // The exception text goes to lblMessage. The caller gets "Error", which
                // btn_start_Click handles like any other result that is not "0".
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
                return "Error";

            }



        }

        /// <summary>
        /// Runs the same year and period checks as validate, plus the preference check, but reports
        /// by throwing and catching inside itself. The first failing check's message goes to
        /// lblMessage. It returns nothing, so a caller can tell pass from fail only by the label
        /// and images.
        /// </summary>
        public void btnOKValidate()
        {

            try
            {

                // The preference check runs first. A missing preference table fails with its own
                // message before the calendar is looked at.
                if (_dsparamNormalVchr.Tables.Count > 0)
                {
                    if (_dsparamNormalVchr.Tables[0].Rows[0]["PD_USERVALUE"].ToString() != "0")
                        throw new Exception("Not a Normal Voucher Type ");
                }
                else
                {
                    throw new Exception("No Record in Year End Table");
                }


                if (_dscalender.Tables.Count > 0)
                {
                    if (_dscalender.Tables[0].Rows[0]["CL_YEAR"].ToString() != UXUtilities.Curr_Year)
                        throw new Exception("Application Year Not Matched");
                    // Compares CL_PER exactly as stored, without the rounding that validate may
                    // apply.
                    if (_dscalender.Tables[0].Rows[0]["CL_PER"].ToString() != "12")
                        throw new Exception("Please Goto Last Period Before Executing Year End");
                }
                else
                {
                    throw new Exception("Calendar Period Not Defined");
                }

            }
            catch (Exception ex)
            {

                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }



        }

        /// <summary>
        /// Handles the Start click. One close type must be chosen; old messages are cleared;
        /// validate runs; on "0" the process panel opens and the close-type choice is locked.
        /// </summary>
        protected void btn_start_Click(object sender, EventArgs e)
        {
            try
            {
                // Throwing here sends control straight to the catch below, so the choice message
                // is shown and validate does not run.
                if (!_rdoPermanentEnd.Checked && !_rdoTemporaryEnd.Checked)
                {
                    throw new Exception("Please Select Year Close Type");
                }

                // Clears any earlier message before validate can set a new one. A failing validate
                // sets its own message after this call.
                clearfields();

                string Retrn = validate();
                if (Retrn == "0")
                {
                    EndProcessPanel.Visible = true;
                    EndProcessPanel.Enabled = true;

                    // Locks the chosen close type for the rest of the process. No handler in this
                    // page enables these radio buttons again.
                    _rdoPermanentEnd.Enabled = false;

                    _rdoTemporaryEnd.Enabled = false;

                }

                else
                {

                    if (Retrn != null) Utilities.SetMessage(lblMessage, Retrn, MessageType.Failure);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }

            }
            catch (Exception ex)
            {
                if (ex.Message != null) Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);

                imgsuccess.Visible = false;
                imgerror.Visible = true;

            }

        }

        /// <summary>
        /// Leaves the panel visible but disabled, so its controls still show but cannot be used.
        /// </summary>
        protected void btn_cancel_Click(object sender, EventArgs e)
        {
            EndProcessPanel.Visible = true;
            EndProcessPanel.Enabled = false;
        }

        /// <summary>
        /// Handles the process panel's OK click. It looks up the calendar for the year after the
        /// session year and branches on its row count. With no rows, it generates the calendar and
        /// year-end row and moves the user to the new year. With thirteen rows and YR_EXECUTED "1",
        /// it can post year-end vouchers. With any other count, it reports that the calendar
        /// already exists. When the lookup returns no tables at all, nothing happens and no message
        /// is set.
        /// </summary>
        protected void btn_ok_Click(object sender, EventArgs e)
        {
            clearfields();

            if (rdo_AllVouchers.Checked)
            {
                _rdoVchrchk = "A";
            }
            else if (rdo_PostedVoucher.Checked)
            {
                _rdoVchrchk = "P";
            }
            string a = "";
            // Despite its name, this is the year after the session year: for example, Curr_Year
            // "2023" gives 2024. Convert.ToInt32 throws on a non-numeric year, and this method has
            // no outer try block.
            int lastyear = 1 + Convert.ToInt32(UXUtilities.Curr_Year);
            int status;

            DataSet ds = new DataSet();
            IBLCalendar dblcal = new GLSetup.Calendar();
            // Uses GetDetail of the result, where the other calendar lookups on this page use
            // GetMaster.
            ds = (DataSet)dblcal.GetCalenderInfoYearAndPerWise(lastyear.ToString(), UXUtilities.Curr_Per).GetDetail();
            if (ds.Tables.Count > 0)
            {


                // No rows means the next year's calendar does not exist yet, so it is generated.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    // insertion returns 1 on success and 0 if anything inside it threw; a 0 ends
                    // this branch with no message.
                    status = insertion(lastyear.ToString());

                    if (status == 1)
                    {
                        // Builds the year-end row for the new year, with YR_EXECUTED and YR_STATUS
                        // set to "0". The envelope carries it to YearEndUpdate.
                        GL_YEAREND _gl_yearend = new GL_YEAREND();
                        IEnvelope env = new Envelope();

                        IBLTemporaryYearEnd _icbl = new GLSetup.Processes.TemporaryYearEnd_BL();

                        _gl_yearend.YR_YEAR = lastyear.ToString();
                        _gl_yearend.YR_DESC = "";
                        _gl_yearend.YR_DESC_ARB = "";
                        _gl_yearend.YR_STATUS = "0";
                        _gl_yearend.YR_EXECUTED = "0";
                        _gl_yearend.YR_CREATEDBY = UXUtilities.User_ID;
                        _gl_yearend.YR_MODIFIEDBY = UXUtilities.User_ID;
                        _gl_yearend.YR_CREATEDWHEN = DateTime.Now;
                        _gl_yearend.YR_MODIFIEDWHEN = DateTime.Now;
                        _gl_yearend.YR_CLOSED_PKG = "0";
                        // Twelve periods, matching the months that insertion generated.
                        _gl_yearend.YR_NO_OF_PER = Convert.ToDecimal("12");
                        _gl_yearend.YR_YEARFORMAT = "####-##";
                        _gl_yearend.YR_CO_CODE = UXUtilities.CompanyCode;
                        env.SetMaster(_gl_yearend);
                        Utilities.Curr_Year = UXUtilities.Curr_Year;
                        Utilities.CompanyCode = UXUtilities.CompanyCode;
                        // Any result other than 1 throws "Year Insertion Failed". Only the voucher
                        // branch below has its own try, so this exception leaves the handler.
                        int teststatus = _icbl.YearEndUpdate(env);

                        if (teststatus != 1)
                        {
                            throw new Exception("Year Insertion Failed");

                        }
                    }

                    // Reached with status 1 only when YearEndUpdate succeeded, because a failure
                    // has already thrown.
                    if (status == 1)
                    {
                        string _message = "Calendar Has Been Generated";
                        if (_message != null) Utilities.SetMessage(lblMessage, _message, MessageType.Success);

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        // Moves the session to the new year, starting at July. setPeriodbyMonth is
                        // given the month title, and the user record and calendar lookup below
                        // read Curr_Per after it, so this order matters.
                        UXUtilities.Curr_Year = lastyear.ToString();
                        UXUtilities.Curr_MonthTitle = "JULY";
                        UXUtilities.setPeriodbyMonth(UXUtilities.Curr_MonthTitle);

                        IBLLogin _lbl = new GLSetup.Login_BL();

                        IBLCalendar dbl = new GLSetup.Calendar();
                        IEnvelope senv = new Envelope();
                        IBLLogin _lbl2 = new GLSetup.Login_BL();

                        IBLCalendar dbl3 = new GLSetup.Calendar();

                        // Saves the user's new current year and period so the user record matches
                        // the session.
                        GI_USERS _gi_user = new GI_USERS();
                        _gi_user.USR_ID = UXUtilities.User_ID;
                        _gi_user.USR_CRNT_YEAR = lastyear.ToString();
                        _gi_user.USR_CRNT_PER = (decimal)(UXUtilities.Curr_Per);
                        senv.SetMaster(_gi_user);
                        int status2 = dbl3.Edit(senv);

                        DataSet ds1 = new DataSet();
                        // Loads the user's data again, along with the new year's calendar row for
                        // the session period, so the session entries below can be replaced.
                        ds1 = (DataSet)_lbl.GetDataByCode(UXUtilities.User_ID).GetMaster();

                        DataSet ds2 = new DataSet();
                        ds2 = (DataSet)dbl.GetCalenderInfoYearAndPerWise(UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();

                        // The active month dates and the two session entries change only when the
                        // new calendar row is found; otherwise the earlier values stay.
                        if (ds2.Tables[0].Rows.Count > 0)
                        {
                            // The period's start and end dates, from CL_ST_DT and CL_END_DT,
                            // become the session's active month range.
                            UXUtilities.ActiveMonthStartDate = ds2 != null ? Convert.ToDateTime(ds2.Tables[0].Rows[0]["CL_ST_DT"].ToString()) : DateTime.Now.Date;
                            UXUtilities.ActiveMonthEndDate = ds2 != null ? Convert.ToDateTime(ds2.Tables[0].Rows[0]["CL_END_DT"].ToString()) : DateTime.Now.Date;

                            System.Web.HttpContext.Current.Session["LoginUserTitles"] = ds2;
                            System.Web.HttpContext.Current.Session["LoginUserData"] = ds1;
                        }


                        // Disables the panel so the process cannot be started again here, then
                        // shows the popup whose OK button runs OkPop_Click.
                        EndProcessPanel.Visible = true;
                        EndProcessPanel.Enabled = false;
                        ModalPopUp.Show();
                    }
                }
                else if (ds.Tables[0].Rows.Count == 13 && _dsyearEnd.Tables[0].Rows[0]["YR_EXECUTED"].ToString() == "1")
                {
                    try
                    {

                        // With the box unchecked this branch does nothing and shows no message.
                        if (chk_year_end_vouchr.Checked)
                        {
                            // The session year has not moved yet at this point, so insertVoucher,
                            // which uses Curr_Year minus 1, targets the year before the session
                            // year. For example, with Curr_Year "2024", the vouchers go to 2023
                            // period 12.
                            int voucherstatus = insertVoucher(UXUtilities.Curr_Year);

                            if (voucherstatus == 1)
                            {
                                string _message = "Vouchers Has Been Generated";
                                if (_message != null) Utilities.SetMessage(lblMessage, _message, MessageType.Success);

                                imgsuccess.Visible = true;
                                imgerror.Visible = false;

                                // On success the session moves to the next year in the same steps
                                // as the calendar branch above.
                                UXUtilities.Curr_Year = lastyear.ToString();
                                UXUtilities.Curr_MonthTitle = "JULY";
                                UXUtilities.setPeriodbyMonth(UXUtilities.Curr_MonthTitle);

                                IBLLogin _lbl = new GLSetup.Login_BL();

                                IBLCalendar dbl = new GLSetup.Calendar();
                                IEnvelope senv = new Envelope();
                                IBLLogin _lbl2 = new GLSetup.Login_BL();

                                IBLCalendar dbl3 = new GLSetup.Calendar();

                                GI_USERS _gi_user = new GI_USERS();
                                _gi_user.USR_ID = UXUtilities.User_ID;
                                _gi_user.USR_CRNT_YEAR = lastyear.ToString();
                                _gi_user.USR_CRNT_PER = (decimal)(UXUtilities.Curr_Per);
                                senv.SetMaster(_gi_user);
                                int status2 = dbl3.Edit(senv);

                                DataSet ds1 = new DataSet();
                                ds1 = (DataSet)_lbl.GetDataByCode(UXUtilities.User_ID).GetMaster();

                                DataSet ds2 = new DataSet();
                                ds2 = (DataSet)dbl.GetCalenderInfoYearAndPerWise(UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();

                                if (ds2.Tables[0].Rows.Count > 0)
                                {
                                    UXUtilities.ActiveMonthStartDate = ds2 != null ? Convert.ToDateTime(ds2.Tables[0].Rows[0]["CL_ST_DT"].ToString()) : DateTime.Now.Date;
                                    UXUtilities.ActiveMonthEndDate = ds2 != null ? Convert.ToDateTime(ds2.Tables[0].Rows[0]["CL_END_DT"].ToString()) : DateTime.Now.Date;

                                    System.Web.HttpContext.Current.Session["LoginUserTitles"] = ds2;
                                    System.Web.HttpContext.Current.Session["LoginUserData"] = ds1;
                                }

                            }

                        }


                    }
                    catch (Exception ex)
                    {
                        if (ex.Message != null) Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                    }
                }
                else
                {

                    // Reached for any other row count, or for thirteen rows when YR_EXECUTED is
                    // not "1", for example after a calendar was generated but the year-end row was
                    // not yet marked "1".
                    a = ds.Tables[0].Rows.Count.ToString();
                    string _message1 = "Calendar Already Generated";
                    if (_message1 != null) Utilities.SetMessage(lblMessage, _message1, MessageType.Failure);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }

        }

        /// <summary>
        /// Hides the first grid row, which is the period 0 opening row that insertion puts first.
        /// Rows[0] needs at least one bound row; insertion always binds thirteen.
        /// </summary>
        protected void grd_calender_DataBound(object sender, EventArgs e)
        {
            grd_calender.Rows[0].Visible = false;
        }

        protected void grd_calender_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }

        /// <summary>
        /// Handles OK in the popup that btn_ok_Click shows after generating the calendar. By then
        /// Curr_Year already holds the new year, so insertVoucher's Curr_Year minus 1 is the year
        /// just closed. For example, after closing 2023, Curr_Year is "2024" and the vouchers are
        /// dated 2023 period 12.
        /// </summary>
        protected void OkPop_Click(object sender, EventArgs e)
        {
            if (chk_year_end_vouchr.Checked)
            {
                // A result of 0 means insertVoucher has already shown its error, so nothing more
                // is done here.
                int voucherstatus = insertVoucher(UXUtilities.Curr_Year);

                if (voucherstatus == 1)
                {
                    string _message = "Vouchers Has Been Generated";
                    if (_message != null) Utilities.SetMessage(lblMessage, _message, MessageType.Success);

                    imgsuccess.Visible = true;
                    imgerror.Visible = false;


                    // The redirect runs only after vouchers were created successfully. It replaces
                    // the parent window's location with the GL page once the response loads.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "window.parent.location.href = '../ISHerp_GL.aspx';", true);
                }

            }
            else
            {
                // With the box unchecked, the success message is shown and no vouchers are
                // created.
                string _message = "Vouchers Has Been Generated";
                if (_message != null) Utilities.SetMessage(lblMessage, _message, MessageType.Success);

                imgsuccess.Visible = true;
                imgerror.Visible = false;
            }

        }

        /// <summary>
        /// Enables the panel again, unlike btn_cancel_Click, which leaves it disabled.
        /// </summary>
        protected void cancel_Click(object sender, EventArgs e)
        {
            EndProcessPanel.Visible = true;
            EndProcessPanel.Enabled = true;
        }

        /// <summary>
        /// Builds the thirteen calendar rows for the year after the session year, shows that year,
        /// the period count and the year format in the text boxes, saves the rows through
        /// InsertionGLCalendar, then binds them to the grid. It returns 1, or 0 if any step throws;
        /// the exception message is not shown.
        /// </summary>
        public int insertion(string year)
        {
            try
            {
                int newYear = 1 + Convert.ToInt32(UXUtilities.Curr_Year);
                current_year.Text = (newYear).ToString();
                numberof_periods.Text = "12";
                // Copies the year format from the first row of the year-end set loaded earlier.
                yearformat.Text = _dsyearEnd.Tables[0].Rows[0]["YR_YEARFORMAT"].ToString();
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                DataRow dr = null;
                dt.Columns.Add("CL_TITLE");
                dt.Columns.Add("CL_ST_DT");
                dt.Columns.Add("CL_END_DT");
                dt.Columns.Add("CL_PER");
                dr = dt.NewRow();

                // Captured before the loop, because newYear is advanced when the months wrap past
                // December.
                string nextYear = newYear.ToString();

                // The fiscal year starts in July. Period 1 is July of newYear, and period 7 is
                // January of the following year.
                int monthNumber = 7;
                // i runs from 0 to 12, giving thirteen rows: the opening period 0 and twelve
                // monthly periods.
                for (int i = 0; i <= 12; i++)
                {
                    if (i == 0)
                    {
                        dr = dt.NewRow();
                        // Period 0 has an empty title, and its start date is 1 July of the new
                        // year.
                        dr["CL_PER"] = "0";
                        dr["CL_TITLE"] = "";

                        DateTime d1 = new DateTime(newYear, monthNumber, 1);
                        DateTime d2 = d1.Date;

                        dr["CL_ST_DT"] = d2;

                        DateTime dd2 = Convert.ToDateTime(d2);
                        dd2 = dd2.Date;
                        dd2 = dd2.AddMonths(1);
                        DateTime dd3 = dd2.AddDays(-1);


                        // Period 0 gets the same date for its start and its end.
                        dr["CL_END_DT"] = d2;
                        dt.Rows.Add(dr);
                    }
                    else
                    {
                        dr = dt.NewRow();
                        dr["CL_PER"] = i.ToString();
                        // MonthNameReturn maps the period number to its month title, for example
                        // "1" to JULY and "7" to JANUARY.
                        dr["CL_TITLE"] = MonthNameReturn(i.ToString());

                        DateTime d1 = new DateTime(newYear, monthNumber, 1);
                        d1 = d1.Date;
                        string MyDatestring;

                        // Dates are stored as short-date strings in the current culture.
                        // InsertionGLCalendar parses them back with DateTime.Parse, so both steps
                        // must run under the same culture.
                        MyDatestring = d1.ToShortDateString();
                        dr["CL_ST_DT"] = MyDatestring;

                        DateTime dd2 = Convert.ToDateTime(MyDatestring);
                        dd2 = dd2.Date;
                        // The end date is one month after the start minus one day. For example, a
                        // start of 1 February 2025 gives an end of 28 February 2025, and 1 July
                        // 2024 gives 31 July 2024.
                        dd2 = dd2.AddMonths(1);
                        DateTime dd3 = dd2.AddDays(-1);


                        dr["CL_END_DT"] = dd3.Date.ToShortDateString();
                        dt.Rows.Add(dr);

                        monthNumber++;
                        // After December (month 12), the month wraps to 1 and the year advances.
                        // For example, period 6 is December 2024 and period 7 is January 2025.
                        if (monthNumber > 12)
                        {
                            monthNumber = 1;
                            newYear++;
                        }
                    }
                }

                ds.Tables.Add(dt);

                // Rows are saved before the grid is bound. An exception thrown while saving is
                // caught below, and the method returns 0 without binding.
                InsertionGLCalendar(ds, nextYear);

                // grd_calender_DataBound hides the period 0 row after this bind.
                grd_calender.DataSource = ds;
                grd_calender.DataBind();
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Maps a fiscal period number, given as text, to its month title, counting from July as
        /// "1". The input must match exactly, so "01" or " 1" falls to the default and returns an
        /// empty string.
        /// </summary>
        public string MonthNameReturn(string month)
        {
            switch (month)
            {
                case "1":
                    return "JULY";
                case "2":
                    return "AUGUST";
                case "3":
                    return "SEPTEMBER";
                case "4":
                    return "OCTOBER";
                case "5":
                    return "NOVEMBER";
                case "6":
                    return "DECEMBER";
                case "7":
                    return "JANUARY";
                case "8":
                    return "FEBRUARY";
                case "9":
                    return "MARCH";
                case "10":
                    return "APRIL";
                case "11":
                    return "MAY";
                case "12":
                    return "JUNE";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The reverse of MonthNameReturn: it turns a month title into its fiscal period, with JULY
        /// as 1 and JUNE as 12. ToUpper makes the match case-insensitive, a null title throws, and
        /// an unknown title returns 0.
        /// </summary>
        public int MonthNumberReturn(string CurrentPeriodTitle)
        {
            switch (CurrentPeriodTitle.ToUpper())
            {
                case "JULY":
                    return 1;
                case "AUGUST":
                    return 2;
                case "SEPTEMBER":
                    return 3;
                case "OCTOBER":
                    return 4;
                case "NOVEMBER":
                    return 5;
                case "DECEMBER":
                    return 6;
                case "JANUARY":
                    return 7;
                case "FEBRUARY":
                    return 8;
                case "MARCH":
                    return 9;
                case "APRIL":
                    return 10;
                case "MAY":
                    return 11;
                case "JUNE":
                    return 12;
                default:
                    return 0;
            }
        }

        protected void CalendarExtender1_DataBinding(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves each row of the first table as a GL_CALENDAR record through calendar.Insert.
        /// CL_YEAR is set to NextYear, and CL_DISPLAY_YEAR to the session's current year. The same
        /// record and envelope objects are reused for every row, and every field is set again on
        /// each pass, so no values carry over from one row to the next.
        /// </summary>
        public void InsertionGLCalendar(DataSet _ds, string NextYear)
        {
            IBLCalendar calendar = new GLSetup.Calendar();

            iSherp_Core.IEnvelope env = new Envelope();

            GL_CALENDAR _gl_calendar = new GL_CALENDAR();
            if (_ds.Tables.Count > 0)
            {
                foreach (DataRow dr in _ds.Tables[0].Select())
                {
                    _gl_calendar.CL_DISPLAY_YEAR = UXUtilities.Curr_Year;
                    _gl_calendar.CL_CO_CODE = UXUtilities.CompanyCode;
                    _gl_calendar.CL_SITE_CODE = UXUtilities.SiteCode;
                    _gl_calendar.CL_YEAR = NextYear;
                    _gl_calendar.CL_CREATEDBY = UXUtilities.User_ID.ToString();
                    _gl_calendar.CL_CREATEDWHEN = DateTime.Now;
                    _gl_calendar.CL_MODIFIEDBY = UXUtilities.User_ID.ToString();
                    _gl_calendar.CL_MODIFIEDWHEN = DateTime.Now;
                    // DateTime.Parse turns the stored date strings back into dates and throws on
                    // text it cannot read. insertion catches that exception and returns 0.
                    _gl_calendar.CL_ST_DT = DateTime.Parse(dr["CL_ST_DT"].ToString());
                    _gl_calendar.CL_END_DT = DateTime.Parse(dr["CL_END_DT"].ToString());
                    // Periods arrive as "0" to "12" and are stored as whole numbers.
                    _gl_calendar.CL_PER = Convert.ToInt32(dr["CL_PER"].ToString());
                    _gl_calendar.CL_TITLE = dr["CL_TITLE"].ToString();
                    _gl_calendar.CL_CLOSED_PKG = "0";
                    _gl_calendar.CL_CLOSED_PF = "0";

                    env.SetMaster(_gl_calendar);

                    int status = calendar.Insert(env);
                }
            }
            else
            {
                // With no tables, nothing is inserted and only the label text changes.
                lblMessage.Text = "No Data In Data Set";
            }
        }

        /// <summary>
        /// Clears both labels and hides both status images, so no message from an earlier step
        /// remains.
        /// </summary>
        public void clearfields()
        {
            lblMessage.Text = "";
            lblAlert.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
        }

        /// <summary>
        /// Posts one year-end voucher per non-blank currency code in the rate-type list. Each
        /// voucher goes to period 12 of Curr_Year minus 1 and gets the next voucher number. For
        /// every account-sum row returned for that currency, a detail line is written with debit or
        /// credit chosen by the sign of the sum. It returns 1 unless something throws; on an
        /// exception it shows the message and returns 0, and currencies after the failing one are
        /// not processed.
        /// </summary>
        public int insertVoucher(string year)
        {
            try
            {
                // One master object and one detail object are reused for every currency and every
                // line. Each field is assigned again before each save.
                GL_VCHRMASTER _GL_VCHRMASTER = new GL_VCHRMASTER();
                GL_VCHRDETAIL _GL_VCHRDETAIL = new GL_VCHRDETAIL();

                IDBVoucherEntry voucherEntry = new GLSetup.VoucherEntry();

                IBLForeignCurrencyType foreignCurr = new GLSetup.ForeginCurrencyType();

                IBLTemporaryYearEnd objline = new GLSetup.Processes.TemporaryYearEnd_BL();
                IEnvelope envrow = new Envelope();


                DataSet fCRateTypeInfo = (DataSet)foreignCurr.GetAllFcRateType().GetMaster();

                if (fCRateTypeInfo.Tables.Count > 0)
                {
                    // Every currency is processed in turn. Blank currency codes are skipped.
                    for (int i = 0; i < fCRateTypeInfo.Tables[0].Rows.Count; i++)
                    {
                        string currencyCode = fCRateTypeInfo.Tables[0].Rows[i]["CR_CODE"].ToString();
                        if (!string.IsNullOrWhiteSpace(currencyCode))
                        {
                            GL_TRACK_LOG _GL_TRACK_LOG = new GL_TRACK_LOG();
                            _GL_TRACK_LOG.TL_SEQNO = Convert.ToDecimal(voucherEntry.GetMaxLog(1, ""));
                            _GL_TRACK_LOG.TL_DOCTYPE = (Request.QueryString["VchrType"]);
                            _GL_TRACK_LOG.TL_DATE = DateTime.Now.Date;
                            _GL_TRACK_LOG.TL_CO_CODE = UXUtilities.CompanyCode;
                            _GL_TRACK_LOG.TL_SITE_CODE = UXUtilities.SiteCode;
                            _GL_TRACK_LOG.TL_YEAR = UXUtilities.Curr_Year;
                            _GL_TRACK_LOG.TL_PERIOD = UXUtilities.Curr_Per;
                            _GL_TRACK_LOG.TL_NO = (Request.QueryString["Vchrno"]);

                            _GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
                            _GL_VCHRMASTER.VM_VCHR_TYPE = _DefaultVchrType;
                            // The voucher year is one less than the session year. For example,
                            // "2024" gives "2023", so the caller's session year decides which year
                            // the vouchers land in.
                            int CurrenYear = Convert.ToInt32(UXUtilities.Curr_Year) - 1;
                            _GL_VCHRMASTER.VM_YEAR = (CurrenYear).ToString();
                            _GL_VCHRMASTER.VM_PER = 12;
                            // Next number for this type, year and period 12. For example, a
                            // maximum of 57 gives "58". Each currency's master is created before
                            // the next currency's lookup, so each one gets a fresh number.
                            // Convert.ToInt64 throws on a non-numeric maximum, which is caught
                            // below.
                            _GL_VCHRMASTER.VM_NO = (Convert.ToString(
                                Convert.ToInt64(UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode.ToString(), _DefaultVchrType, CurrenYear.ToString(), 12)) + 1));
                            _GL_VCHRMASTER.VM_DT_HIJ = "";
                            _GL_VCHRMASTER.VM_DESC = "Year end voucher";
                            _GL_VCHRMASTER.VM_DESC_ARB = "";
                            _GL_VCHRMASTER.VM_ACCRU_TAG = "0";
                            _GL_VCHRMASTER.VM_PST_TAG = "1";
                            _GL_VCHRMASTER.VM_DELETED = "0";
                            _GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;
                            _GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
                            _GL_VCHRMASTER.VM_CREATEDWHEN = DateTime.Now;
                            _GL_VCHRMASTER.VM_MODIFIEDWHEN = DateTime.Now;
                            _GL_VCHRMASTER.VM_DT = DateTime.Now;
                            _GL_VCHRMASTER.VM_VERIFIED = "1";
                            _GL_VCHRMASTER.VM_DUALCURR_TAG = "0";
                            _GL_VCHRMASTER.VM_TRANSFERTAG = "0";
                            _GL_VCHRMASTER.VM_SITE_CODE = UXUtilities.SiteCode;
                            _GL_VCHRMASTER.VM_PACKET_RECVD = 0;
                            _GL_VCHRMASTER.VM_PACKET_SENT = 0;
                            _GL_VCHRMASTER.VM_VERLVL_HIST = "";
                            _GL_VCHRMASTER.VM_VERUSR_HIST = "";
                            _GL_VCHRMASTER.VM_CREDIT_PER = 0;
                            _GL_VCHRMASTER.VM_POSTDCHQ = "";
                            _GL_VCHRMASTER.VM_PAYEE = "";
                            _GL_VCHRMASTER.VM_POSTDCHQ_DATE = DateTime.Now;
                            _GL_VCHRMASTER.VM_FIN_EFFECT = "1";
                            _GL_VCHRMASTER.VM_PERMNT_CREATD = "";
                            _GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
                            _GL_VCHRMASTER.VM_POSTEDWHEN = DateTime.Now;

                            envrow.SetMaster(_GL_VCHRMASTER);
                            // Detail lines are written only when CreateVoucherMaster returns 1.
                            // Any other result moves on to the next currency without a message.
                            int test = objline.CreateVoucherMaster(envrow);


                            IDBVoucherEntry objproc = new GLSetup.VoucherEntry();
                            IEnvelope enproc = new Envelope();
                            if (test == 1)
                            {
                                // Line numbers within this voucher start at 1 and go up by one for
                                // each detail row written.
                                int transaction = 1;



                                // Yearly sums for the voucher year and this currency. Each row
                                // must carry VD_ACC_CODE, SUM, VD_COSTCNTR_CODE and
                                // SUM_VD_DR_REPCURR1 to SUM_VD_DR_REPCURR5; a missing column
                                // throws.
                                DataSet yearlyvoucherdataset = (DataSet)objline.YearlyVoucherSumReturn(UXUtilities.CompanyCode, UXUtilities.SiteCode, "0", "3", "4", _GL_VCHRMASTER.VM_YEAR.ToString(), currencyCode).GetMaster();
                                if (yearlyvoucherdataset.Tables[0].Rows.Count > 0)
                                {

                                    foreach (DataRow dr in yearlyvoucherdataset.Tables[0].Select())
                                    {
                                        _GL_VCHRDETAIL.VD_CO_CODE = UXUtilities.CompanyCode;
                                        _GL_VCHRDETAIL.VD_VCHR_TYPE = _DefaultVchrType;
                                        _GL_VCHRDETAIL.VD_YEAR = _GL_VCHRMASTER.VM_YEAR;
                                        _GL_VCHRDETAIL.VD_VCHR_PER = 12;
                                        _GL_VCHRDETAIL.VD_VCHR_NO = _GL_VCHRMASTER.VM_NO;
                                        _GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(transaction);
                                        _GL_VCHRDETAIL.VD_ACC_CODE = dr["VD_ACC_CODE"].ToString();
                                        _GL_VCHRDETAIL.VD_DT_HIJ = "";
                                        _GL_VCHRDETAIL.VD_DESC = "Year end Voucher";
                                        _GL_VCHRDETAIL.VD_DESC_ARB = "";

                                        _GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(dr["SUM"].ToString());


                                        // The sign of the sum chooses the side. SUM -250 gives
                                        // debit 250 and credit 0. SUM 400 gives credit 400 and
                                        // debit 0. A sum of exactly 0 goes to the credit branch,
                                        // with both amounts 0.
                                        if (_GL_VCHRDETAIL.VD_DR_AMT < 0)
                                        {
                                            _GL_VCHRDETAIL.VD_DR_AMT = Math.Abs(_GL_VCHRDETAIL.VD_DR_AMT.Value);
                                            _GL_VCHRDETAIL.VD_CR_AMT = 0;
                                        }
                                        else
                                        {
                                            _GL_VCHRDETAIL.VD_CR_AMT = Math.Abs(_GL_VCHRDETAIL.VD_DR_AMT.Value);
                                            _GL_VCHRDETAIL.VD_DR_AMT = 0;
                                        }

                                        _GL_VCHRDETAIL.VD_REF = "";
                                        _GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                        _GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                        _GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                        _GL_VCHRDETAIL.VD_PST_TAG = "1";
                                        _GL_VCHRDETAIL.VD_BANK_STNO = "";
                                        // The cost centre comes from the sum row, so each line
                                        // keeps the account and cost-centre pair that was summed.
                                        _GL_VCHRDETAIL.VD_COSTCNTR_CODE = dr["VD_COSTCNTR_CODE"].ToString();
                                        _GL_VCHRDETAIL.VD_QUANTITY = 0;
                                        _GL_VCHRDETAIL.VD_PARTY_CODE = null;
                                        _GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                                        _GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                                        _GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                                        _GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                                        _GL_VCHRDETAIL.VD_DT = DateTime.Now;
                                        _GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                                        _GL_VCHRDETAIL.VD_VERIFIED = "1";
                                        _GL_VCHRDETAIL.VD_CURR_CODE = currencyCode;
                                        _GL_VCHRDETAIL.VD_CUSTSUPP_CODE = "";
                                        _GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = "";
                                        _GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                        _GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                        _GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(dr["SUM_VD_DR_REPCURR1"].ToString());
                                        _GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(dr["SUM_VD_DR_REPCURR2"].ToString());
                                        _GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(dr["SUM_VD_DR_REPCURR3"].ToString());
                                        _GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(dr["SUM_VD_DR_REPCURR4"].ToString());
                                        _GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(dr["SUM_VD_DR_REPCURR5"].ToString());
                                        _GL_VCHRDETAIL.VD_REF1 = "";
                                        _GL_VCHRDETAIL.VD_REF2 = "";
                                        _GL_VCHRDETAIL.VD_REF3 = "";
                                        _GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                        _GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                        _GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                        _GL_VCHRDETAIL.VD_ANALYSIS1 = "";
                                        _GL_VCHRDETAIL.VD_ANALYSIS2 = "";
                                        _GL_VCHRDETAIL.VD_ANALYSIS3 = "";
                                        _GL_VCHRDETAIL.VD_ANALYSIS4 = "";
                                        _GL_VCHRDETAIL.VD_ANALYSIS5 = "";
                                        _GL_VCHRDETAIL.VD_CUSTSUPP_CODE = "";
                                        _GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                                        _GL_VCHRDETAIL.VD_REF_11 = "";
                                        _GL_VCHRDETAIL.VD_REF_12 = "";
                                        _GL_VCHRDETAIL.VD_REF_13 = "";
                                        _GL_VCHRDETAIL.VD_REF_14 = 0;
                                        _GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                        _GL_VCHRDETAIL.VD_ISSUED = "0";
                                        _GL_VCHRDETAIL.VD_ISSUED_DATE = DateTime.Now;
                                        _GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                        _GL_VCHRDETAIL.VD_ISSUED_WHEN = DateTime.Now;
                                        _GL_VCHRDETAIL.VD_YEAREND_TAG = "1";
                                        _GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;

                                        enproc.SetMaster(_GL_VCHRDETAIL);
                                        // Each line is sent in the same envelope, and the line
                                        // number then advances for the next row.
                                        test = objline.CreateVoucher(enproc);
                                        transaction++;
                                    }
                                }
                                else
                                {
                                    // With no sums for this currency, the master just created is
                                    // removed and an exception is thrown. The catch then shows the
                                    // message with the voucher number and returns 0, and later
                                    // currencies are skipped.
                                    if (yearlyvoucherdataset.Tables[0].Rows.Count == 0)
                                    {
                                        int status3 = objline.RemoveMaster(_GL_VCHRMASTER.VM_NO, UXUtilities.CompanyCode, _GL_VCHRMASTER.VM_YEAR.ToString(), _DefaultVchrType, _GL_VCHRMASTER.VM_PER.ToString(), UXUtilities.SiteCode);
                                        throw new Exception("Insertion Failed in Detail against vchno:'" + _GL_VCHRMASTER.VM_NO + "'");
                                    }

                                    int status = objline.RemoveMaster(_GL_VCHRMASTER.VM_NO, UXUtilities.CompanyCode, UXUtilities.Curr_Year, _DefaultVchrType, _GL_VCHRMASTER.VM_NO.ToString(), UXUtilities.SiteCode);

                                    if (transaction > 1)
                                    {
                                        string _message = "Vouchers Has Been Generated";
                                        if (_message != null) Utilities.SetMessage(lblMessage, _message, MessageType.Success);

                                        imgsuccess.Visible = true;
                                        imgerror.Visible = false;
                                    }
                                }
                            }
                        }
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                if (ex.Message != null) Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                return 0;

            }
        }

        /// <summary>
        /// Creates the same voucher masters and detail lines as insertVoucher, step for step and
        /// value for value. The notes there on voucher year, numbering, line signs and the no-sums
        /// case apply here too.
        /// </summary>
        public int insertVoucherPermanent(string year)
        {

            try
            {
                GL_VCHRMASTER _GL_VCHRMASTER = new GL_VCHRMASTER();
                GL_VCHRDETAIL _GL_VCHRDETAIL = new GL_VCHRDETAIL();

                IDBVoucherEntry voucherEntry = new GLSetup.VoucherEntry();

                IBLForeignCurrencyType foreignCurr = new GLSetup.ForeginCurrencyType();

                IBLTemporaryYearEnd objline = new GLSetup.Processes.TemporaryYearEnd_BL();
                IEnvelope envrow = new Envelope();


                DataSet fCRateTypeInfo = (DataSet)foreignCurr.GetAllFcRateType().GetMaster();

                if (fCRateTypeInfo.Tables.Count > 0)
                {
                    for (int i = 0; i < fCRateTypeInfo.Tables[0].Rows.Count; i++)
                    {
                        string currencyCode = fCRateTypeInfo.Tables[0].Rows[i]["CR_CODE"].ToString();
                        if (!string.IsNullOrWhiteSpace(currencyCode))
                        {
                            GL_TRACK_LOG _GL_TRACK_LOG = new GL_TRACK_LOG();
                            _GL_TRACK_LOG.TL_SEQNO = Convert.ToDecimal(voucherEntry.GetMaxLog(1, ""));
                            _GL_TRACK_LOG.TL_DOCTYPE = (Request.QueryString["VchrType"]);
                            _GL_TRACK_LOG.TL_DATE = DateTime.Now.Date;
                            _GL_TRACK_LOG.TL_CO_CODE = UXUtilities.CompanyCode;
                            _GL_TRACK_LOG.TL_SITE_CODE = UXUtilities.SiteCode;
                            _GL_TRACK_LOG.TL_YEAR = UXUtilities.Curr_Year;
                            _GL_TRACK_LOG.TL_PERIOD = UXUtilities.Curr_Per;
                            _GL_TRACK_LOG.TL_NO = (Request.QueryString["Vchrno"]);

                            _GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
                            _GL_VCHRMASTER.VM_VCHR_TYPE = _DefaultVchrType;

                            // The year is one less than the session year. For example, "2024"
                            // gives vouchers in "2023" period 12.
                            int CurrenYear = Convert.ToInt32(UXUtilities.Curr_Year) - 1;
                            _GL_VCHRMASTER.VM_YEAR = (CurrenYear).ToString();
                            _GL_VCHRMASTER.VM_PER = 12;
                            _GL_VCHRMASTER.VM_NO = (Convert.ToString(
                                Convert.ToInt64(UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode.ToString(), _DefaultVchrType, CurrenYear.ToString(), 12)) + 1));
                            _GL_VCHRMASTER.VM_DT_HIJ = "";
                            _GL_VCHRMASTER.VM_DESC = "Year end voucher";
                            _GL_VCHRMASTER.VM_DESC_ARB = "";
                            _GL_VCHRMASTER.VM_ACCRU_TAG = "0";
                            _GL_VCHRMASTER.VM_PST_TAG = "1";
                            _GL_VCHRMASTER.VM_DELETED = "0";
                            _GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;
                            _GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
                            _GL_VCHRMASTER.VM_CREATEDWHEN = DateTime.Now;
                            _GL_VCHRMASTER.VM_MODIFIEDWHEN = DateTime.Now;
                            _GL_VCHRMASTER.VM_DT = DateTime.Now;
                            _GL_VCHRMASTER.VM_VERIFIED = "1";
                            _GL_VCHRMASTER.VM_DUALCURR_TAG = "0";
                            _GL_VCHRMASTER.VM_TRANSFERTAG = "0";
                            _GL_VCHRMASTER.VM_SITE_CODE = UXUtilities.SiteCode;
                            _GL_VCHRMASTER.VM_PACKET_RECVD = 0;
                            _GL_VCHRMASTER.VM_PACKET_SENT = 0;
                            _GL_VCHRMASTER.VM_VERLVL_HIST = "";
                            _GL_VCHRMASTER.VM_VERUSR_HIST = "";
                            _GL_VCHRMASTER.VM_CREDIT_PER = 0;
                            _GL_VCHRMASTER.VM_POSTDCHQ = "";
                            _GL_VCHRMASTER.VM_PAYEE = "";
                            _GL_VCHRMASTER.VM_POSTDCHQ_DATE = DateTime.Now;
                            _GL_VCHRMASTER.VM_FIN_EFFECT = "1";
                            _GL_VCHRMASTER.VM_PERMNT_CREATD = "";
                            _GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
                            _GL_VCHRMASTER.VM_POSTEDWHEN = DateTime.Now;

                            envrow.SetMaster(_GL_VCHRMASTER);
                            int test = objline.CreateVoucherMaster(envrow);

                            IDBVoucherEntry objproc = new GLSetup.VoucherEntry();
                            IEnvelope enproc = new Envelope();
                            if (test == 1)
                            {
                                int transaction = 1;

                                // The same yearly sums as insertVoucher, fetched per currency for
                                // the voucher year.
                                DataSet yearlyvoucherdataset = (DataSet)objline.YearlyVoucherSumReturn(UXUtilities.CompanyCode, UXUtilities.SiteCode, "0", "3", "4", _GL_VCHRMASTER.VM_YEAR.ToString(), currencyCode).GetMaster();
                                if (yearlyvoucherdataset.Tables[0].Rows.Count > 0)
                                {

                                    foreach (DataRow dr in yearlyvoucherdataset.Tables[0].Select())
                                    {
                                        _GL_VCHRDETAIL.VD_CO_CODE = UXUtilities.CompanyCode;
                                        _GL_VCHRDETAIL.VD_VCHR_TYPE = _DefaultVchrType;
                                        _GL_VCHRDETAIL.VD_YEAR = _GL_VCHRMASTER.VM_YEAR;
                                        _GL_VCHRDETAIL.VD_VCHR_PER = 12 ;
                                        _GL_VCHRDETAIL.VD_VCHR_NO = _GL_VCHRMASTER.VM_NO;
                                        _GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(transaction);
                                        _GL_VCHRDETAIL.VD_ACC_CODE = dr["VD_ACC_CODE"].ToString();
                                        _GL_VCHRDETAIL.VD_DT_HIJ = "";
                                        _GL_VCHRDETAIL.VD_DESC = "Year end Voucher";
                                        _GL_VCHRDETAIL.VD_DESC_ARB = "";

                                        _GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(dr["SUM"].ToString());


                                        // Negative sums become debits and zero or positive sums
                                        // become credits, each stored as an absolute value. For
                                        // example, -80 gives debit 80, and 80 gives credit 80.
                                        if (_GL_VCHRDETAIL.VD_DR_AMT < 0)
                                        {
                                            _GL_VCHRDETAIL.VD_DR_AMT = Math.Abs(_GL_VCHRDETAIL.VD_DR_AMT.Value);
                                            _GL_VCHRDETAIL.VD_CR_AMT = 0;
                                        }
                                        else
                                        {
                                            _GL_VCHRDETAIL.VD_CR_AMT = Math.Abs(_GL_VCHRDETAIL.VD_DR_AMT.Value);
                                            _GL_VCHRDETAIL.VD_DR_AMT = 0;
                                        }

                                        _GL_VCHRDETAIL.VD_REF = "";
                                        _GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                        _GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                        _GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                        _GL_VCHRDETAIL.VD_PST_TAG = "1";
                                        _GL_VCHRDETAIL.VD_BANK_STNO = "";
                                        _GL_VCHRDETAIL.VD_COSTCNTR_CODE = dr["VD_COSTCNTR_CODE"].ToString();
                                        _GL_VCHRDETAIL.VD_QUANTITY = 0;
                                        _GL_VCHRDETAIL.VD_PARTY_CODE = null;
                                        _GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                                        _GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                                        _GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                                        _GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                                        _GL_VCHRDETAIL.VD_DT = DateTime.Now;
                                        _GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                                        _GL_VCHRDETAIL.VD_VERIFIED = "1";
                                        _GL_VCHRDETAIL.VD_CURR_CODE = currencyCode;
                                        _GL_VCHRDETAIL.VD_CUSTSUPP_CODE = "";
                                        _GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = "";
                                        _GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                        _GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                        _GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(dr["SUM_VD_DR_REPCURR1"].ToString());
                                        _GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(dr["SUM_VD_DR_REPCURR2"].ToString());
                                        _GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(dr["SUM_VD_DR_REPCURR3"].ToString());
                                        _GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(dr["SUM_VD_DR_REPCURR4"].ToString());
                                        _GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(dr["SUM_VD_DR_REPCURR5"].ToString());
                                        _GL_VCHRDETAIL.VD_REF1 = "";
                                        _GL_VCHRDETAIL.VD_REF2 = "";
                                        _GL_VCHRDETAIL.VD_REF3 = "";
                                        _GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                        _GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                        _GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                        _GL_VCHRDETAIL.VD_ANALYSIS1 = "";
                                        _GL_VCHRDETAIL.VD_ANALYSIS2 = "";
                                        _GL_VCHRDETAIL.VD_ANALYSIS3 = "";
                                        _GL_VCHRDETAIL.VD_ANALYSIS4 = "";
                                        _GL_VCHRDETAIL.VD_ANALYSIS5 = "";
                                        _GL_VCHRDETAIL.VD_CUSTSUPP_CODE = "";
                                        _GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                                        _GL_VCHRDETAIL.VD_REF_11 = "";
                                        _GL_VCHRDETAIL.VD_REF_12 = "";
                                        _GL_VCHRDETAIL.VD_REF_13 = "";
                                        _GL_VCHRDETAIL.VD_REF_14 = 0;
                                        _GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                        _GL_VCHRDETAIL.VD_ISSUED = "0";
                                        _GL_VCHRDETAIL.VD_ISSUED_DATE = DateTime.Now;
                                        _GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                        _GL_VCHRDETAIL.VD_ISSUED_WHEN = DateTime.Now;
                                        _GL_VCHRDETAIL.VD_YEAREND_TAG = "1";
                                        _GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;

                                        enproc.SetMaster(_GL_VCHRDETAIL);
                                        test = objline.CreateVoucher(enproc);
                                        transaction++;
                                    }
                                }
                                else
                                {
                                    // No sums removes the new master and throws, so the method
                                    // returns 0 and skips the remaining currencies.
                                    if (yearlyvoucherdataset.Tables[0].Rows.Count == 0)
                                    {
                                        int status3 = objline.RemoveMaster(_GL_VCHRMASTER.VM_NO, UXUtilities.CompanyCode, _GL_VCHRMASTER.VM_YEAR.ToString(), _DefaultVchrType, _GL_VCHRMASTER.VM_PER.ToString(), UXUtilities.SiteCode);
                                        throw new Exception("Insertion Failed in Detail against vchno:'" + _GL_VCHRMASTER.VM_NO + "'");
                                    }

                                    int status = objline.RemoveMaster(_GL_VCHRMASTER.VM_NO, UXUtilities.CompanyCode, UXUtilities.Curr_Year, _DefaultVchrType, _GL_VCHRMASTER.VM_NO.ToString(), UXUtilities.SiteCode);

                                    if (transaction > 1)
                                    {
                                        string _message = "Vouchers Has Been Generated";
                                        if (_message != null) Utilities.SetMessage(lblMessage, _message, MessageType.Success);

                                        imgsuccess.Visible = true;
                                        imgerror.Visible = false;
                                    }
                                }
                            }
                        }
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {

                if (ex.Message != null) Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                return 0;

            }
        }

        /// <summary>
        /// No action. The postback still runs Page_Load, which skips loading because IsPostBack is
        /// true.
        /// </summary>
        protected void chk_wht_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {

        }
    }

}

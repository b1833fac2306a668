/*
 * Runs the general-ledger period-end workflow for one company: a temporary close, a permanent
 * close, or cancelling a temporary close of the current period. Page_Load picks the company,
 * either from the dropdown when more than one company record exists or from the session company.
 * btnok_Click runs the checks for the chosen option and, if they pass, registers the Alert1 client
 * script. btnYes_Click then branches again on the same radio value and performs the database
 * updates. After a period moves forward, successupdatePeriod or updateDateandPeriod saves the
 * user's new year and period through GI_USERS and refreshes the session calendar and login data.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using iSherp_Core;
using iSherp_Core.Schema_Classes;

namespace alroRex.GL
{
    public partial class PeriodEnd : System.Web.UI.Page
    {
        #region Memebers

        /// <summary>
        /// Next period number, period + 1, set in btnYes_Click and read by successupdatePeriod for
        /// the month title. Like every field here it lives for one request only, because ASP.NET
        /// builds a new page instance for each postback.
        /// </summary>
        private int month;
        /// <summary>
        /// Set in RBPermanent to period - 1; its value chooses between the previous-period check
        /// and the voucher checks.
        /// </summary>
        private int PreviousPer;
        /// <summary>
        /// Return value of cl_bl.Edit; both update helpers refresh session data only when it equals
        /// 1.
        /// </summary>
        private int successupdate;
        private int getCount;
        private int updateyear;
        /// <summary>
        /// Business object behind every period-end query and update on this page; most calls
        /// receive year, period and compnay.
        /// </summary>
        private iSherp_Core.GL.Reports.Main_Reports.IBLPeriodEnd pe = new GLSetup.Reports.Main_Reports.PeriodEnd();
        private string Status = "";
        /// <summary>
        /// Year, period, user, site and company are copied from UXUtilities when the page instance
        /// is built. For the rest of the request they keep those values, even after btnYes_Click
        /// writes new ones back to UXUtilities.
        /// </summary>
        string year = UXUtilities.Curr_Year;
        int period = UXUtilities.Curr_Per;
        string userid = UXUtilities.User_ID;
        string sitecode = UXUtilities.SiteCode;
        string CompanyCode = UXUtilities.CompanyCode;
        /// <summary>
        /// Company code passed to the period-end calls. It is filled in Page_Load, which runs
        /// before the click handlers.
        /// </summary>
        string compnay = "";
       
        /// <summary>
        /// These three codes are passed together to pe.PrefDetail in the temporary-close branch of
        /// btnYes_Click.
        /// </summary>
        string appcode = "00";
        string prgcode = "PEPR";
        string propertycode = "0000000100";
        /// <summary>
        /// Calendar business object; its Edit method saves the GI_USERS record in both update
        /// helpers.
        /// </summary>
        iSherp_Core.GL.IBLCalendar cl_bl = new GLSetup.Calendar();
        string PerName = "";
        #region Envelop Objects

        IEnvelope _env = new Envelope();
        /// <summary>
        /// Envelope that carries GI_USERS into cl_bl.Edit.
        /// </summary>
        IEnvelope SetData = new Envelope();

        #endregion

        #region DataMember Objects

        /// <summary>
        /// User record. btnYes_Click fills its user ID, year, period and company just before one of
        /// the update helpers saves it.
        /// </summary>
        private GI_USERS GI_USERS = new GI_USERS();

        #endregion

        #region BlObjects

        /// <summary>
        /// Supplies the company list that is bound to ddlCompany on the first request.
        /// </summary>
        iSherp_Core.GL.IBLSecChartOfAccount Sec_BL = new GLSetup.SecChartOfAccount_BL();

        #endregion
        #endregion

        #region EventHandler

        protected void Page_Load(object sender, EventArgs e)
        {
            // The master page must contain controls with the IDs contenttitle and contentcolumn.
            // FindControl returns null otherwise, and the line after each lookup would throw.
            HtmlGenericControl pTitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");

            pTitle.InnerText = "Period End";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 3, 1);
            UXUtilities.ShowGroups(Master, 0);
            // The list is bound only on the first request, so the user's selection is kept through
            // view state on postbacks and is not reset.
            if (!IsPostBack)
            {

                DataSet ds1 = (DataSet)Sec_BL.GetallSiteCode().GetMaster();
                ddlCompany.DataSource = ds1;
                ddlCompany.DataValueField = "CI_CODE";
                ddlCompany.DataTextField = "CI_NAME";
                ddlCompany.DataBind();
                // Preselects the session company. A DropDownList throws
                // ArgumentOutOfRangeException if that code is not among the bound values.
                ddlCompany.SelectedValue = UXUtilities.CompanyCode;
            }
            // This runs on every request, postbacks included, so compnay is set before any click
            // handler reads it. With two or more company records the dropdown choice is used; with
            // one or none, the session company is used.
            int CountCompInfo = pe.CompInfoCount();
            if (CountCompInfo > 1)
            {
                ddlCompany.Enabled = true;
            }
            else
            {
                ddlCompany.Enabled = false;
            }
            if (ddlCompany.Enabled)
            {
                compnay = ddlCompany.SelectedValue.ToString();
            }
            else
            {
                compnay = CompanyCode;
            }

            

        }  
            #endregion

        #region Method
            /// <summary>
            /// Calls the check for the selected option: "0" temporary, "1" permanent, "2" cancel.
            /// The checks only set alerts or register Alert1; the period itself changes later in
            /// btnYes_Click. Any other value, or no selection, does nothing.
            /// </summary>
            protected void btnok_Click(object sender, EventArgs e)
            {

                if (RbPeriodEnd.SelectedValue == "0")
                {
                    RBTemporary();  // Temporary 
                }
                if (RbPeriodEnd.SelectedValue == "1")
                {
                    RBPermanent(); //Permanent 
                }

                if (RbPeriodEnd.SelectedValue == "2")
                {
                    RBCancel(); // Cancel
                }
            }

            /// <summary>
            /// The calendar status codes used across this page are "0" = open, "1" = temporarily
            /// closed, "2" = permanently closed. Confirmation is offered only for an open period.
            /// </summary>
            private void RBTemporary()
            {
                // Only the first returned row's CL_CLOSED is examined. An empty result is reported
                // as database corruption instead of being treated as an open period.
                DataSet ds = (DataSet)pe.CheckProcess(year, period, sitecode, compnay).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Status = ds.Tables[0].Rows[0]["CL_CLOSED"].ToString();
                    if (Status == "2")
                    {
                        lblAlert.Text = "Current period is already permanently closed";
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                    }
                    if (Status == "1")
                    {
                        lblAlert.Text = "Current period is already temporary closed";
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                    }
                    if (Status == "0")
                    {
                        lblAlert1.Text = "Do you want to start period end process";
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Alert1", "Alert1();", true);
                    }
                }
                else
                {
                    lblAlert.Text = "Database is perhaps corrupted";
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                }

            }

            /// <summary>
            /// Year-end save. It persists GI_USERS through cl_bl.Edit and, on a return of 1, sets
            /// the month title to "1" and reloads the session calendar and login datasets. Errors
            /// are logged and shown in lblMessage, not rethrown to the caller.
            /// </summary>
            private void updateDateandPeriod()
            {
                try
                {
                   
                    SetData.SetMaster(this.GI_USERS);
                    successupdate = cl_bl.Edit(SetData);
                    // Any return other than 1 skips the refresh. UXUtilities then keeps the year
                    // and period that btnYes_Click set before the call.
                    if (successupdate == 1)
                    {
                        #region Get Current Active Month And Year Info

                        UXUtilities.Curr_MonthTitle = Convert.ToString("1");

                        UXUtilities.ChangePeriodbyMonth(UXUtilities.Curr_MonthTitle);

                        #endregion

                        #region Get Current Active Month And Year Info

                        iSherp_Core.Login.IBLLogin Login_Bl = new GLSetup.Login_BL();
                        iSherp_Core.GL.IBLCalendar Calendar_Bl = new GLSetup.Calendar();
                        DataSet LoginAndCompInfo = new DataSet();

                        LoginAndCompInfo = (DataSet)Login_Bl.GetDataByCode(UXUtilities.User).GetMaster();

                        DataSet DS_CalendarInfo = new DataSet();
                        // By this point btnYes_Click has already moved Curr_Year and Curr_Per, for
                        // example to period 1 of the next year. The start and end dates loaded
                        // here therefore belong to the new active period.
                        DS_CalendarInfo = (DataSet)Calendar_Bl.GetCalenderInfoYearAndPerWise(UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();

                        // With no calendar row, the active dates and both session entries keep
                        // their previous values.
                        if (DS_CalendarInfo.Tables[0].Rows.Count > 0)
                        {
                            UXUtilities.ActiveMonthStartDate = DS_CalendarInfo != null ? Convert.ToDateTime(DS_CalendarInfo.Tables[0].Rows[0]["CL_ST_DT"].ToString()) : System.DateTime.Now.Date;
                            UXUtilities.ActiveMonthEndDate = DS_CalendarInfo != null ? Convert.ToDateTime(DS_CalendarInfo.Tables[0].Rows[0]["CL_END_DT"].ToString()) : System.DateTime.Now.Date;

                            // Both session entries are replaced together, only after both datasets
                            // have loaded.
                            Session["LoginUserTitles"] = DS_CalendarInfo;
                            Session["LoginUserData"] = LoginAndCompInfo;
                        }

                        #endregion
                    }

                }
                catch (Exception ex)
                {
                    // The exception is logged and shown on the page, so a failed save or lookup
                    // leaves the request running without a rethrow.
                    ErrorLogger.AddError(ex);
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.ERR);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            /// <summary>
            /// Mid-year save. On success it sets Curr_Year to the year field, which is unchanged,
            /// and sets the month title to month. For example, closing period 5 gives title "6". It
            /// then reloads session data the same way as updateDateandPeriod.
            /// </summary>
            private void successupdatePeriod()
            {
                try
                {
                    SetData.SetMaster(this.GI_USERS);
                    successupdate = cl_bl.Edit(SetData);



                    if (successupdate == 1)
                    {
                        #region Get Current Active Month And Year Info

                        UXUtilities.Curr_Year = year;
                        UXUtilities.Curr_MonthTitle = Convert.ToString(month);

                        UXUtilities.ChangePeriodbyMonth(UXUtilities.Curr_MonthTitle);

                        #endregion

                        #region Get Current Active Month And Year Info

                        iSherp_Core.Login.IBLLogin Login_Bl = new GLSetup.Login_BL();
                        iSherp_Core.GL.IBLCalendar Calendar_Bl = new GLSetup.Calendar();
                        DataSet LoginAndCompInfo = new DataSet();

                        // Login data here is looked up by UXUtilities.User_ID.
                        LoginAndCompInfo = (DataSet)Login_Bl.GetDataByCode(UXUtilities.User_ID).GetMaster();

                        DataSet DS_CalendarInfo = new DataSet();
                        DS_CalendarInfo = (DataSet)Calendar_Bl.GetCalenderInfoYearAndPerWise(UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();

                        if (DS_CalendarInfo.Tables[0].Rows.Count > 0)
                        {
                            UXUtilities.ActiveMonthStartDate = DS_CalendarInfo != null ? Convert.ToDateTime(DS_CalendarInfo.Tables[0].Rows[0]["CL_ST_DT"].ToString()) : System.DateTime.Now.Date;
                            UXUtilities.ActiveMonthEndDate = DS_CalendarInfo != null ? Convert.ToDateTime(DS_CalendarInfo.Tables[0].Rows[0]["CL_END_DT"].ToString()) : System.DateTime.Now.Date;

                            Session["LoginUserTitles"] = DS_CalendarInfo;
                            Session["LoginUserData"] = LoginAndCompInfo;
                        }

                        #endregion
                    }

                }
                catch (Exception ex)
                {
                    // As in updateDateandPeriod, errors end up only in the log and in lblMessage.
                    ErrorLogger.AddError(ex);
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.ERR);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            /// <summary>
            /// Carries out the confirmed action and branches again on RbPeriodEnd, because the
            /// selection is posted back with this click. The branches are separate ifs, but a radio
            /// list posts one value, so at most one branch runs.
            /// </summary>
            protected void btnYes_Click(object sender, EventArgs e)
            {
                if (RbPeriodEnd.SelectedValue == "0")
                {
                    // A temporary close goes ahead only if PrefDetail returns "0" and PrefUpdate
                    // returns 1. Otherwise the handler ends without any message.
                    string DetailExists = pe.PrefDetail(appcode, prgcode, propertycode);
                    if (DetailExists == "0")
                    {
                        int sucessPrfUpdate = pe.PrefUpdate(year, period);
                        if (sucessPrfUpdate == 1)
                        {
                            // For periods 1 to 11 the user moves to the next period of the same
                            // year; for example, period 5 becomes 6.
                            if (period < 12)
                            {
                                PerName = Convert.ToString(period);
                                UXUtilities.ChangePeriodbyMonth(UXUtilities.Curr_MonthTitle);
                                lblAlert.Text = " Period " + UXUtilities.Curr_MonthTitle + "   " + year + " has been closed ";
                                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);

                                // USR_CRNT_PER is assigned before Curr_Per is advanced on the
                                // lines below, so it takes the value Curr_Per has at this moment.
                                GI_USERS.USR_CRNT_PER = UXUtilities.Curr_Per;
                                month = period + 1;
                                UXUtilities.Curr_Per = month;
                                GI_USERS.USR_ID = userid;
                                GI_USERS.USR_CRNT_YEAR = year;
                                GI_USERS.USR_CRNT_CO_CODE = compnay;
                                successupdatePeriod();
                            }
                            // Period 12 closes the year. The year string is parsed and
                            // incremented, and the move to period 1 goes ahead only if PrefCount
                            // finds entries for that next year. A non-numeric year makes
                            // Convert.ToInt32 throw, and this handler has no catch of its own.
                            if (period == 12)
                            {
                                int a = Convert.ToInt32(year);
                                updateyear = a + 1;
                                getCount = pe.PrefCount(updateyear.ToString());
                                if (getCount > 0)
                                {
                                    PerName = Convert.ToString(period);
                                    UXUtilities.ChangePeriodbyMonth(UXUtilities.Curr_MonthTitle);
                                    lblAlert.Text = " Period " + UXUtilities.Curr_MonthTitle + "   " + year + " has been closed ";
                                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);

                                    // UXUtilities is updated before updateDateandPeriod runs, so
                                    // its calendar lookup reads the new year and period. The year
                                    // and period fields still hold the old values.
                                    UXUtilities.Curr_Per = 1;
                                    GI_USERS.USR_CRNT_PER = UXUtilities.Curr_Per;
                                    GI_USERS.USR_ID = userid;
                                    UXUtilities.Curr_Year = Convert.ToString(updateyear);
                                    GI_USERS.USR_CRNT_YEAR = UXUtilities.Curr_Year;
                                    GI_USERS.USR_CRNT_CO_CODE = compnay;
                                    updateDateandPeriod();
                                }
                                else
                                {
                                    // Without a calendar for the next year, the user stays on
                                    // period 12 and nothing is saved.
                                    lblAlert.Text = "Calender for next year is not open - cannot proceed  ";
                                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                                }
                            }
                        }

                    }
                }
                if (RbPeriodEnd.SelectedValue == "2")
                {
                    // Cancel branch. When transaction-processing rows exist for this period and
                    // company, their vouchers are deleted first; the period is then reopened
                    // through CancelUpdate.
                    int rtrndetail = pe.RetrieveCount(year, period, compnay);

                    if (rtrndetail > 0)
                    {
                        ///--------------------  Retrieve TRANSACTION PROCESS  -------------
                        DataSet ds = (DataSet)pe.RetrieveData(year, period, compnay).GetMaster();
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // For each row, the voucher detail, its tracking row and the voucher
                            // master are deleted in that order. Each delete uses that row's own
                            // company, year, period, voucher type, number and site.
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                ///--------------------  DELETE VOUCHER DETAIL  -------------
                                string coCode = dr["TP_CO_CODE"].ToString();
                                string Tran_year = dr["TP_YEAR"].ToString();
                                string Tran_period = dr["TP_PERIOD"].ToString();
                                // A non-numeric TP_PERIOD makes Convert.ToInt32 throw here.
                                int Tran_per = Convert.ToInt32(Tran_period);
                                string Tran_vchrtype = dr["TP_VCHRTYPE"].ToString();
                                string Tran_vchrno = dr["TP_VCHRNO"].ToString();
                                string Tran_sitecode = dr["TP_SITE_CODE"].ToString();
                                int sucessdelpfdetails = pe.DeleteVchrDetail(coCode, Tran_year, Tran_per, Tran_vchrtype, Tran_vchrno,Tran_sitecode);
                                // A result other than 1 only sets the corruption alert. The
                                // remaining deletes and rows are still processed.
                                if (sucessdelpfdetails == 1)
                                {

                                }
                                else
                                {
                                    lblAlert.Text = "Database is perhaps corrupted";
                                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                                }

                                ///--------------------  DELETE TRACK PROCESS --------------
                                int sucesspfprocess = pe.DeleteTrackProcess(coCode, Tran_year, Tran_per, Tran_vchrtype, Tran_vchrno,Tran_sitecode);
                                if (sucesspfprocess == 1)
                                {

                                }
                                else
                                {
                                    lblAlert.Text = "Database is perhaps corrupted";
                                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                                }

                                ///--------------------  DELETE VOUCHER MASTER  -------------
                                int sucessdelpfmaster = pe.DeleteVchrMaster(coCode, Tran_year, Tran_per, Tran_vchrtype, Tran_vchrno, Tran_sitecode);
                                if (sucessdelpfmaster == 1)
                                {

                                }
                                else
                                {
                                    lblAlert.Text = "Database is perhaps corrupted";
                                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                                }
                             
                            }

                        }
                    }

                    // CancelUpdate runs whether or not the deletes above succeeded or any rows
                    // existed. The cancelled message appears only when it returns 1.
                    int sucessCancelupdate = pe.CancelUpdate(year, period, userid, compnay);
                    if (sucessCancelupdate == 1)
                    {
                        PerName = Convert.ToString(period);
                        UXUtilities.ChangePeriodbyMonth(UXUtilities.Curr_MonthTitle);
                        lblAlert.Text = " Period end Processing for " + UXUtilities.Curr_MonthTitle + "   " + year + " has been canceled ";
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                    }
                }
                // Permanent close. UpdateSecondFunctionb is called only for periods 1 to 11.
                // Period 12 goes straight to the year-end check, which follows the same steps as
                // in the temporary branch.
                if (RbPeriodEnd.SelectedValue == "1")
                {
                  
                    if (period < 12)
                    {
                        int secondfunUpdate = pe.UpdateSecondFunctionb(year, period, userid, compnay);
                        if (secondfunUpdate == 0)
                        {
                            lblAlert.Text = "Database is corrupted ";
                            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                        }
                        PerName = Convert.ToString(UXUtilities.Curr_Per);
                        UXUtilities.ChangePeriodbyMonth(UXUtilities.Curr_MonthTitle);
                        lblAlert.Text = " Period " + UXUtilities.Curr_MonthTitle + "   " + year + " has been closed ";
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);

                        // Here Curr_Per is advanced before it is copied, so USR_CRNT_PER receives
                        // the new period; for example, period 11 becomes 12.
                        month = period + 1;
                        UXUtilities.Curr_Per = month;
                        GI_USERS.USR_CRNT_PER = UXUtilities.Curr_Per;
                        GI_USERS.USR_ID = userid;
                        GI_USERS.USR_CRNT_YEAR = year;
                        GI_USERS.USR_CRNT_CO_CODE = compnay;
                        successupdatePeriod();

                    }
                        // A period above 12 matches neither branch, so nothing changes.
                        if (period == 12)
                        {
                            int a = Convert.ToInt32(year);
                            updateyear = a + 1;
                            getCount = pe.PrefCount(updateyear.ToString());
                            if (getCount > 0)
                            {
                                PerName = Convert.ToString(period);
                                UXUtilities.ChangePeriodbyMonth(UXUtilities.Curr_MonthTitle);
                                lblAlert.Text = " Period " + UXUtilities.Curr_MonthTitle + "   " + year + " has been closed ";
                                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);

                                UXUtilities.Curr_Per = 1;
                                GI_USERS.USR_CRNT_PER = UXUtilities.Curr_Per;
                                GI_USERS.USR_ID = userid;
                                UXUtilities.Curr_Year = Convert.ToString(updateyear);
                                GI_USERS.USR_CRNT_YEAR = UXUtilities.Curr_Year;
                                GI_USERS.USR_CRNT_CO_CODE = compnay;
                                updateDateandPeriod();
                            }
                            else
                            {
                                lblAlert.Text = "Calender for next year is not open - cannot proceed  ";
                                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                            }
                        }
                   
                }
            }

            /// <summary>
            /// Only a temporarily closed period ("1") can be cancelled, so only that status opens
            /// the confirmation dialog.
            /// </summary>
            private void RBCancel()
            {

                // Only the first calendar row's status is used. If no row comes back, the calendar
                // is reported as corrupted and no dialog opens.
                DataSet ds = (DataSet)pe.CheckCancelPer(year, period, sitecode, compnay).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Status = ds.Tables[0].Rows[0]["CL_CLOSED"].ToString();
                    if (Status == "2")
                    {
                        lblAlert.Text = "You cannot cancel a permanently closed period";
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                    }
                    if (Status == "1")
                    {
                        lblAlert1.Text = "Do you want to cancel temporary period end processing?";
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Alert1", "Alert1();", true);
                    }
                    if (Status == "0")
                    {
                        lblAlert.Text = "Period is already opened";
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                    }
                }
                else
                {
                    lblAlert.Text = "Calendar table corrupted";
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                }
            }

            /// <summary>
            /// Checks that must pass before a permanent close is confirmed. The current period must
            /// not already be "2". For period 2 and later, the previous period must not still be
            /// "0". For period 1, there must be no unposted vouchers, and the old
            /// transaction-processing rows are cleared.
            /// </summary>
            private void RBPermanent()
            {
                try
                {
                    

                    #region check for current period

                    // A blank CL_CLOSED sets the corruption alert. Because blank is not "2", the
                    // code still goes on to the previous-period checks.
                    DataSet ds1 = (DataSet)pe.Permanent(year, period, sitecode, compnay).GetMaster();
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        Status = ds1.Tables[0].Rows[0]["CL_CLOSED"].ToString();
                        if (Status == null || Status == "")
                        {
                            lblAlert.Text = "Calender table corrupted";
                            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                        }
                        if (Status == "2")
                        {
                            lblAlert.Text = "Current period is already closed";
                            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                        }
                        else
                        {
                            // For example, period 4 checks period 3, and period 1 gives 0, which
                            // leads to the voucher checks. Only an open previous period ("0")
                            // stops the close; "1", "2" or no row lets it continue.
                            PreviousPer = period - 1;
                            if (PreviousPer > 0)
                            {
                                DataSet ds = (DataSet)pe.Permanent(year, PreviousPer, sitecode, compnay).GetMaster();
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    Status = ds.Tables[0].Rows[0]["CL_CLOSED"].ToString();
                                    if (Status == "0")
                                    {
                                        lblAlert.Text = "Previous period is not closed";
                                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                                        return;
                                    }
                                }
                            }
                            else if (PreviousPer == 0)
                            {
                               // The result of CheckVM decides the outcome. Above zero blocks the
                               // close. Below zero sets the corruption alert but does not return,
                               // so the count check below still runs.
                               int CheckVM = pe.CheckVM(year, period, compnay);
                               if (CheckVM > 0)
                               {
                                   lblAlert.Text = "Unposted vouchers exists for the current period";
                                   this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                                   return;
                               }
                               else if (CheckVM < 0)
                               {
                                   lblAlert.Text = "Database is perhaps corrupted";
                                   this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                               }
                               else
                               {
                                   // DeleteTP works on year and period only, while CheckDeletionTP
                                   // also receives the company. A 0 from either sets an alert but
                                   // does not stop the method.
                                   int delesecFun = pe.DeleteTP(year, period);
                                   if (delesecFun == 0)
                                   {
                                       lblAlert.Text = "Database is perhaps corrupted";
                                       this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                                   }
                                   int dele2 = pe.CheckDeletionTP(year, period,compnay);
                                   if (dele2 == 0)
                                   {
                                       lblAlert.Text = "Database is perhaps corrupted";
                                       this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                                   }

                               }

                            }
                        }
                    }
                    #endregion
                    #region Check for second function

                    // This runs unless the previous period is open or unposted vouchers exist.
                    // When the count is zero, the confirmation dialog is registered even if an
                    // alert was also set above.
                    int countSecFun = pe.CountSecondFunction(year, period, compnay);
                    if (countSecFun == 0)
                    {
                        lblAlert1.Text = "Do you want to start period end process?";
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Alert1", "Alert1();", true);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // The error is logged and shown in lblMessage. No confirmation script is
                    // registered, because the exception skips the count check.
                    ErrorLogger.AddError(ex);
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.ERR);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }

            /// <summary>
            /// Registers client script under the key "redirect" that changes the parent window's
            /// location to reload the GL pages.
            /// </summary>
            protected void Button1_Click(object sender, EventArgs e)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "window.parent.location.href = '../ISHerp_GL.aspx';", true);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "window.parent.location.href = '../GL/PeriodEnd.aspx';", true);
            }

            #endregion
        
    }
}

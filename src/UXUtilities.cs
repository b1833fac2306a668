/*
 * Static helpers for the web pages of a general-ledger application. They cover per-user sign-in
 * values, the state of the Telerik top toolbar and side menus, form clearing, voucher-number and
 * voucher-existence queries, period and month conversion, parameter loading, and tab-separated
 * export and import. After login, SetinitialValues reads the LoginUserData, LoginUserTitles and
 * Parameter_BL session datasets into the user values and copies them into iSherp_Core.Utilities;
 * GLParameters separately copies Parameter_BL into iSherp_Core.Parameters. The voucher queries
 * read GL_VCHRMASTER and GL_VCHRTYPE through a context opened and disposed on each call, and
 * several take company, year and period from the values set at login. Menu permission checks read
 * the MenusItem session dataset and ask the user service which actions a dialogue allows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GLDataLayer;
using iSherp_Core.GL;
using GLSetup;
using iSherp_Core;
using alroRex.AuthService;

namespace alroRex
{
    /// <summary>
    /// The class is static, so every plain field below holds one value for the whole application
    /// domain and is shared by every request. The properties built on UserValue/SetUserValue follow
    /// the rule given in the comment at the end of the Properties region.
    /// </summary>
    public static class UXUtilities
    {
        public static string AnalysisLedger1;
        #region Varibles
        //declare the varible for select the Analysis report by level == 1
        private static int _AnalysisWiseReportNo = 0;
        /// <summary>
        /// Backing store for isDateExpired. Because it is a plain static, one value serves all
        /// users.
        /// </summary>
        private static bool _isDateExpired = false;
        /// <summary>
        /// Public backing field of edays. A write through either name changes the same value.
        /// </summary>
        public static double _edays = 0;

        public static readonly string DateTimeObjectFormat;
        #region Login Data Object
        public static DataSet LoginSession; //This dataset will be used to handle user data in the session
        public static DataSet LoginSessionTitle; //This dataset will be used to handle user data in the session
        /// <summary>
        /// Both SetinitialValues and GLParameters assign this from the Parameter_BL session entry.
        /// As a static field it holds whichever user's dataset was read last.
        /// </summary>
        public static DataSet GL_Parameter; // saving Paramenter_Bl dataset;
        public static DataSet ValidateMenus;
        public static string NoOfSitesAllow;
        public static string NoOfSites;
        /// <summary>
        /// Read by VoucherValidation and Companyname. SetinitialValues fills it from
        /// USR_CRNT_CO_CODE and falls back to 0001.
        /// </summary>
        public static string CompanyCode { get { return iSherp_Core.Utilities.UserValue<string>("UXUtilities"); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        public static string SiteCode { get { return iSherp_Core.Utilities.UserValue<string>("UXUtilities"); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        public static string Curr_Year { get { return iSherp_Core.Utilities.UserValue<string>("UXUtilities"); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        public static string Curr_MonthTitle { get { return iSherp_Core.Utilities.UserValue<string>("UXUtilities"); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        /// <summary>
        /// Period number counted from July (see setPeriodbyMonth), so 1 is July and 12 is June.
        /// Conversion overwrites it from USR_CRNT_PER.
        /// </summary>
        public static int Curr_Per { get { return iSherp_Core.Utilities.UserValue("UXUtilities", 0); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        public static string User_ID { get { return iSherp_Core.Utilities.UserValue<string>("UXUtilities"); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        /// <summary>
        /// A plain static, unlike User_ID. SetinitialValues writes the same USR_ID value to both,
        /// but this one is shared by every user.
        /// </summary>
        public static string User_Sherp_ID;
        public static string lvl;
        /// <summary>
        /// SetinitialValues sets these dates from the calendar row (CL_ST_DT, CL_END_DT). When
        /// there is no such row, it computes them from Curr_Year and Curr_Per.
        /// </summary>
        public static DateTime ActiveMonthStartDate { get { return iSherp_Core.Utilities.UserValue<DateTime>("UXUtilities"); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        public static DateTime ActiveMonthEndDate { get { return iSherp_Core.Utilities.UserValue<DateTime>("UXUtilities"); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        /// <summary>
        /// Holds CL_CLOSED from the calendar row, or "2" when LoginUserTitles is absent from the
        /// session.
        /// </summary>
        public static string TagStatusCalendar { get { return iSherp_Core.Utilities.UserValue<string>("UXUtilities"); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        public static int readyToUpdatedScriptNumber = 0;
        public static int runedScriptNumberFromDatabase = 0;
        public static bool COA_Screen_Status { get { return iSherp_Core.Utilities.UserValue("UXUtilities", false); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        #endregion
        //PARAMETERS
        public static string Company_Name { get { return iSherp_Core.Utilities.UserValue("UXUtilities", ""); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        /// <summary>
        /// Holds USR_NAME. The user identity passed on to iSherp_Core comes from User_ID instead.
        /// </summary>
        public static string User { get { return iSherp_Core.Utilities.UserValue<string>("UXUtilities"); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        /// <summary>
        /// SetinitialValues resets this to 001 on each login. It is a plain static shared by all
        /// users.
        /// </summary>
        public static string AnalysisCode = "001";
        public static int RoundTo = 4;
        /// <summary>
        /// SetinitialValues puts this text at the start of RptFooter, followed by " User: " and the
        /// user id.
        /// </summary>
        public static string version = "iSHerp - Ver.13.02_010219";
        public static string RptFooter { get { return iSherp_Core.Utilities.UserValue("UXUtilities", ""); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        public static string RptYearEndFooter = "iSHerp - Ver. 10.04_010416 ";
        public static string RptCurrencyFooter = " Ver. 13.02_010219 Rel Build 0";
        public static string strTest = "testc";

        #endregion

        #region Properties
        //Declare the custom objects (Variables)
        public static int ReportTypeAnalysisWise
        {
            // Wraps _AnalysisWiseReportNo, which is a plain static. Unlike LedgerTypeAnalysisWise,
            // the value is shared by all users.
            get { return _AnalysisWiseReportNo; }
            set { _AnalysisWiseReportNo = value; }
        }

        /// <summary>
        /// Plain get and set over _isDateExpired with no checks; the value is process-wide.
        /// </summary>
        public static bool isDateExpired
        {
            get
            {

                return _isDateExpired;
            }
            set
            {
                _isDateExpired = value;
            }
        }

        /// <summary>
        /// Reads and writes the same storage as the public _edays field.
        /// </summary>
        public static double edays
        {
            get
            { return _edays; }
            set
            { _edays = value; }
        }

        public static string popup_COA_Title { get { return iSherp_Core.Utilities.UserValue<string>("UXUtilities"); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }
        /// <summary>
        /// SetCOACode copies this per-user value into a text box.
        /// </summary>
        public static string popup_COA_CODE { get { return iSherp_Core.Utilities.UserValue<string>("UXUtilities"); } set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); } }

        // The values of the signed-in user above (company, site, year, period, user, ...) are kept
        // in that user's session (iSherp_Core.Utilities.UserValue), so one user's sign-in or change
        // of period leaves another's as it is. Without a session (no request, or before the request
        // has read its session) the last value set is used, as when these were shared fields; each
        // value starts as it did then.
        #endregion

        #region Functions

        public static int DaysInMonth(this DateTime value)
        {
            // Extension over DateTime.DaysInMonth, which accounts for leap years. A date in
            // February 2020 gives 29, and one in February 2019 gives 28.
            return DateTime.DaysInMonth(value.Year, value.Month);
        }

        /// <summary>
        /// Returns midnight of the month's last day and drops the time of day. For example, 10 Feb
        /// 2019 15:30 gives 28 Feb 2019 00:00.
        /// </summary>
        public static DateTime LastDayOfMonth(this DateTime value)
        {
            return new DateTime(value.Year, value.Month, DateTime.DaysInMonth(value.Year, value.Month));
        }


        /// <summary>
        /// Kept directly in Session under CurrentUserMenuCode rather than through UserValue. The
        /// getter redirects to Login.aspx when the entry is absent. Response.Redirect(string) ends
        /// the request by throwing ThreadAbortException, so the ToString line runs only when a
        /// value is stored.
        /// </summary>
        public static string CurrentUserMenuCode
        {
            get
            {

                if (HttpContext.Current == null || HttpContext.Current.Session == null || HttpContext.Current.Session["CurrentUserMenuCode"] == null)
                    HttpContext.Current.Response.Redirect("~/Login.aspx");
                return HttpContext.Current.Session["CurrentUserMenuCode"].ToString();
            }
            set
            {
                // Writing requires HttpContext.Current and its Session to exist.
                HttpContext.Current.Session["CurrentUserMenuCode"] = value;
            }
        }

        /// <summary>
        /// A per-user integer held through UserValue, with 0 passed as the default.
        /// ReportTypeAnalysisWise, by contrast, is a plain static.
        /// </summary>
        public static int LedgerTypeAnalysisWise
        {
            get { return iSherp_Core.Utilities.UserValue("UXUtilities", 0); }
            set { iSherp_Core.Utilities.SetUserValue("UXUtilities", value); }
        }


        /// <summary>
        /// Finds the level at which an account code of this length ends. levelWidth is read from
        /// index 1 up to the maximum level count from the chart of accounts, so the array must have
        /// more entries than that count; index 0 is never read. The running sum of widths is
        /// compared with the code length, and the last matching level wins. Example: widths
        /// {_,2,2,3} and code "1234" give sums 2, 4 and 7, so the level is 2. A code of length 5
        /// matches nothing and gives 0.
        /// </summary>
        public static decimal GetlevelAccordingtoWidth(string AccountCode, int[] levelWidth)
        {
            IDBChartOfAccount idbChartOfAccount = new GLDataLayer.ChartOfAccount();
            // The loop's upper bound is fetched from the database on every call.
            int iResult = idbChartOfAccount.GetMaxLevelWidth();
            int iDisplayedLength = AccountCode.Length;
            int iDisplayedLevel = 0;
            int iSum = 0;
            for (int i = 1; i <= iResult; i++)
            {
                iSum = (iSum + levelWidth[i]);
                if (iDisplayedLength == iSum)
                {
                    iDisplayedLevel = i;
                }
            }
            // Converts the int to decimal through its string form; the value stays the same whole
            // number.
            return decimal.Parse(iDisplayedLevel.ToString());
        }
        /// <summary>
        /// Uses the same running-sum level match as GetlevelAccordingtoWidth. Here the level count
        /// comes from the cost-center table through GetMaxLevelWidthCC.
        /// </summary>
        public static decimal GetlevelAccordingtoWidthCC(string AccountCode, int[] levelWidth)
        {
            IDBCostOfCenters idbChartOfAccount = new GLDataLayer.CostCenters();
            int iResult = idbChartOfAccount.GetMaxLevelWidthCC();
            int iDisplayedLength = AccountCode.Length;
            int iDisplayedLevel = 0;
            int iSum = 0;
            for (int i = 1; i <= iResult; i++)
            {
                iSum = (iSum + levelWidth[i]);
                if (iDisplayedLength == iSum)
                {
                    iDisplayedLevel = i;
                }
            }
            return decimal.Parse(iDisplayedLevel.ToString());
        }

        /// <summary>
        /// Acts only when iModule and iTab are both 0. It then marks GroupLink1 as active and turns
        /// the first child entry into a Chart Of Account link. Each control is found by ID on the
        /// master page and cast directly, so a master page without GroupLink1, ChildLink1,
        /// liChildLink1 or imgChildLink1 makes the call throw.
        /// </summary>
        public static void ShowMenus(MasterPage Master, int iModule, int iTab)
        {
            HtmlAnchor oLink = default(HtmlAnchor);
            HtmlGenericControl oLI = default(HtmlGenericControl);

            // Builds the application root as an absolute path with exactly one trailing slash.
            // Appending a page name then yields a path such as /app/ChartOfAccount.aspx, whether
            // the app runs at the site root or in a virtual directory.
            string rootPath = System.Web.VirtualPathUtility.ToAbsolute("~");
            if (!rootPath.EndsWith("/"))
                rootPath += "/";

            //Page Starting
            if (iModule == 0)
            {
                if (iTab == 0)
                {
                    System.Web.UI.WebControls.HyperLink oGroup1 = new System.Web.UI.WebControls.HyperLink();
                    oGroup1 = (System.Web.UI.WebControls.HyperLink)Master.FindControl("GroupLink1");
                    oGroup1.Attributes.Add("class", "activeLeftMenu");

                    oLink = (HtmlAnchor)Master.FindControl("ChildLink1");
                    oLink.HRef = rootPath + "ChartOfAccount.aspx";
                    oLink.InnerHtml = "Chart Of Account";
                    // The anchor is renamed after it was found under its old ID, so a later lookup
                    // of "ChildLink1" in the same request would look for an ID the control no
                    // longer has.
                    oLink.ID = "mnuChartOfAccount";

                    oLI = (HtmlGenericControl)Master.FindControl("liChildLink1");
                    // The list item controls whether the entry appears, so it is made visible
                    // here.
                    oLI.Visible = true;

                    System.Web.UI.WebControls.Image oIMG = (System.Web.UI.WebControls.Image)Master.FindControl("imgChildLink1");
                    oIMG.ImageUrl = "~/images/functional-area.png";
                 }
            }
        }

        public static void ShowMenus(MasterPage Master, int iModule, int iTab, int iLink)
        {
        }

        public static void ShowMenus(MasterPage Master, int iModule, int iTab, int iLink, DataSet dstMenu)
        {
            HtmlAnchor oLink = default(HtmlAnchor);
            HtmlGenericControl oLI = default(HtmlGenericControl);
            System.Web.UI.WebControls.Image ply = new System.Web.UI.WebControls.Image();

            string rootPath = System.Web.VirtualPathUtility.ToAbsolute("~");
            if (!rootPath.EndsWith("/"))
                rootPath += "/";
            if (dstMenu.Tables[0].Rows.Count > 0)
            {
                int ic = 0;
                for (int i = 0; i < dstMenu.Tables[0].DefaultView.Count; i++)
                {
                    if (Convert.ToInt32(dstMenu.Tables[0].DefaultView[i][6]) == 0)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Fills the side-panel group links from the first table of dsMenus. The default view is
        /// sorted by MNU_ISDIALOGUE, and each sorted row whose column 6 is 0 fills the controls
        /// suffixed with its position plus one. If rows 0 and 2 qualify, GroupLink1 and GroupLink3
        /// are set and GroupLink2 stays as it was. Every such link points to GL/Calendar.aspx,
        /// takes its label text from column 1 and shows the setups image. The master page must
        /// contain divsidepanelTitle and a GroupLinkN, lblGroupLinkN and imgGroupLinkN trio for
        /// each index used.
        /// </summary>
        public static void ShowGroups(MasterPage Master, int iModule, DataSet dsMenus)
        {

            string rootPath = System.Web.VirtualPathUtility.ToAbsolute("~");
            if (!rootPath.EndsWith("/"))
                rootPath += "/";

            HtmlAnchor oLink;
            HtmlGenericControl oLI;
            System.Web.UI.WebControls.HyperLink oGroup;
            System.Web.UI.WebControls.Label oGroupLabel;
            System.Web.UI.WebControls.Image oIMG, oIMG1;


            HtmlGenericControl oSidePanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");

            oSidePanelTitle.InnerText = "Module 0";

            // An empty first table leaves every group link untouched; only the side-panel title is
            // set.
            if (dsMenus.Tables[0].Rows.Count > 0)
            {
                int j = 0;
                DataTable res = dsMenus.Tables[0].Copy();

                // Sorting changes the table's own DefaultView, so the caller's table keeps this
                // order after the call.
                dsMenus.Tables[0].DefaultView.Sort = "MNU_ISDIALOGUE";
                for (int i = 0; i < dsMenus.Tables[0].DefaultView.Count; i++)
                {

                    // Column 6 is read by position, so the column order of the menu table must
                    // stay fixed.
                    if (Convert.ToInt32(dsMenus.Tables[0].DefaultView[i][6]) == 0)
                    {
                        j = i + 1;
                        oGroup = (System.Web.UI.WebControls.HyperLink)Master.FindControl("GroupLink" + j.ToString());
                        oGroup.NavigateUrl = rootPath + "GL/Calendar.aspx";
                        oGroupLabel = (Label)Master.FindControl("lblGroupLink" + j.ToString());
                        oGroupLabel.Text = dsMenus.Tables[0].DefaultView[i][1].ToString();
                        oIMG = (System.Web.UI.WebControls.Image)Master.FindControl("imgGroupLink" + j.ToString());
                        oIMG.ImageUrl = "~/Images/setups.png";
                        oIMG.Visible = true;
                        oGroup.Visible = true;
                        oGroupLabel.Visible = oGroup.Visible;
                    }
                }
            }
        }

        public static void ShowGroups(MasterPage Master, int iModule)
        {
        }

        /// <summary>
        /// Disables the five buttons with IDs Top_New, Top_Delete, Top_Edit, Top_Save and Top_Undo
        /// inside Panel1 of the top control. The local names do not match the IDs: TopSave holds
        /// Top_New, TopNew holds Top_Save, TopUndo holds Top_Delete and TopDelete holds Top_Undo.
        /// The sibling methods below use the same pairing, so read them by ID.
        /// </summary>
        public static void DisableAllTopControl(UserControls.TopControl Top)
        {
            Panel TopPanel = (Panel)Top.FindControl("Panel1");
            RadButton TopSave = (RadButton)TopPanel.FindControl("Top_New");
            RadButton TopUndo = (RadButton)TopPanel.FindControl("Top_Delete");
            RadButton TopEdit = (RadButton)TopPanel.FindControl("Top_Edit");
            RadButton TopNew = (RadButton)TopPanel.FindControl("Top_Save");
            RadButton TopDelete = (RadButton)TopPanel.FindControl("Top_Undo");

            TopNew.Enabled = false;
            TopUndo.Enabled = false;
            TopSave.Enabled = false;
            TopEdit.Enabled = false;
            TopDelete.Enabled = false;
        }

        /// <summary>
        /// By ID, this enables Top_Save and Top_Undo and disables Top_New, Top_Delete and Top_Edit.
        /// A missing Panel1 or button makes FindControl return null, and the next assignment then
        /// throws.
        /// </summary>
        public static void EnableSave_UndoTopControl(UserControls.TopControl Top)
        {
            Panel TopPanel = (Panel)Top.FindControl("Panel1");
            RadButton TopSave = (RadButton)TopPanel.FindControl("Top_New");
            RadButton TopUndo = (RadButton)TopPanel.FindControl("Top_Delete");
            RadButton TopEdit = (RadButton)TopPanel.FindControl("Top_Edit");
            RadButton TopNew = (RadButton)TopPanel.FindControl("Top_Save");
            RadButton TopDelete = (RadButton)TopPanel.FindControl("Top_Undo");

            TopNew.Enabled = true;
            TopDelete.Enabled = true;
            TopSave.Enabled = false;
            TopEdit.Enabled = false;
            TopUndo.Enabled = false;
        }

        /// <summary>
        /// Tag 0 hides and disables Top_Verify and Top_unVerify. Any other tag, not only 1, shows
        /// and enables both. Top_Edit and Top_New are enabled in either case, and the save, undo
        /// and delete buttons are not touched.
        /// </summary>
        public static void EnableDisableTopControl_Verification(UserControls.TopControl Top, int tag)
        {
            Panel TopPanel = (Panel)Top.FindControl("Panel1");
            RadButton TopSave = (RadButton)TopPanel.FindControl("Top_Verify");
            RadButton TopUndo = (RadButton)TopPanel.FindControl("Top_unVerify");
            RadButton TopEdit = (RadButton)TopPanel.FindControl("Top_Edit");
            RadButton TopNew = (RadButton)TopPanel.FindControl("Top_New");

            if (tag == 0)
            {
                TopSave.Visible = false;
                TopUndo.Visible = false;

                TopSave.Enabled = false;
                TopUndo.Enabled = false;
                TopEdit.Enabled = true;
                TopNew.Enabled = true;
            }
            else
            {
                TopSave.Visible = true;
                TopUndo.Visible = true;

                TopSave.Enabled = true;
                TopUndo.Enabled = true;
                TopEdit.Enabled = true;
                TopNew.Enabled = true;
            }
        }

        /// <summary>
        /// Enables Top_Process and Top_Reverse, hides Top_Post and disables Top_Undo. Post is shown
        /// or hidden, while the other three are enabled or disabled.
        /// </summary>
        public static void Enabel_forkncoff(UserControls.TopControl Top)
        {
            Panel TopPanel = (Panel)Top.FindControl("Panel1");
            RadButton TopProcess = (RadButton)TopPanel.FindControl("Top_Process");
            RadButton TopReverse = (RadButton)TopPanel.FindControl("Top_Reverse");
            RadButton TopPost = (RadButton)TopPanel.FindControl("Top_Post");
            RadButton TopUndo = (RadButton)TopPanel.FindControl("Top_Undo");

            TopProcess.Enabled = true;
            TopReverse.Enabled = true;
            TopPost.Visible = false;
            TopUndo.Enabled = false;
        }


        /// <summary>
        /// Compared with Enabel_forkncoff, this turns Process off, shows Post and turns Undo on.
        /// Reverse stays enabled in both.
        /// </summary>
        public static void Enabel_knockoff(UserControls.TopControl Top)
        {
            Panel TopPanel = (Panel)Top.FindControl("Panel1");
            RadButton TopProcess = (RadButton)TopPanel.FindControl("Top_Process");
            RadButton TopReverse = (RadButton)TopPanel.FindControl("Top_Reverse");
            RadButton TopPost = (RadButton)TopPanel.FindControl("Top_Post");
            RadButton TopUndo = (RadButton)TopPanel.FindControl("Top_Undo");

            TopProcess.Enabled = false;
            TopReverse.Enabled = true;
            TopPost.Visible = true;
            TopUndo.Enabled = true;
        }

        /// <summary>
        /// Turns Process and Undo on, Reverse off, and hides Post.
        /// </summary>
        public static void Enabel_knockoff_Process(UserControls.TopControl Top)
        {
            Panel TopPanel = (Panel)Top.FindControl("Panel1");
            RadButton TopProcess = (RadButton)TopPanel.FindControl("Top_Process");
            RadButton TopReverse = (RadButton)TopPanel.FindControl("Top_Reverse");
            RadButton TopPost = (RadButton)TopPanel.FindControl("Top_Post");
            RadButton TopUndo = (RadButton)TopPanel.FindControl("Top_Undo");

            TopProcess.Enabled = true;
            TopReverse.Enabled = false;
            TopPost.Visible = false;
            TopUndo.Enabled = true;
        }

        /// <summary>
        /// Produces the same state as EnableSave_UndoTopControl and Enable_SaveTopControl: Top_Save
        /// and Top_Undo enabled, Top_New, Top_Delete and Top_Edit disabled.
        /// </summary>
        public static void EnableSave_Undo(UserControls.TopControl Top)
        {
            Panel TopPanel = (Panel)Top.FindControl("Panel1");
            RadButton TopSave = (RadButton)TopPanel.FindControl("Top_New");
            RadButton TopUndo = (RadButton)TopPanel.FindControl("Top_Delete");
            RadButton TopEdit = (RadButton)TopPanel.FindControl("Top_Edit");
            RadButton TopNew = (RadButton)TopPanel.FindControl("Top_Save");
            RadButton TopDelete = (RadButton)TopPanel.FindControl("Top_Undo");
            TopNew.Enabled = true;
            TopDelete.Enabled = true;
            TopSave.Enabled = false;
            TopEdit.Enabled = false;
            TopUndo.Enabled = false;
        }

        /// <summary>
        /// Leaves only Top_Undo enabled. Top_Save is disabled too, unlike in EnableSave_Undo.
        /// </summary>
        public static void Enable_UndoTopControl(UserControls.TopControl Top)
        {
            Panel TopPanel = (Panel)Top.FindControl("Panel1");
            RadButton TopSave = (RadButton)TopPanel.FindControl("Top_New");
            RadButton TopUndo = (RadButton)TopPanel.FindControl("Top_Delete");
            RadButton TopEdit = (RadButton)TopPanel.FindControl("Top_Edit");
            RadButton TopNew = (RadButton)TopPanel.FindControl("Top_Save");
            RadButton TopDelete = (RadButton)TopPanel.FindControl("Top_Undo");

            TopNew.Enabled = false;
            TopDelete.Enabled = true;
            TopSave.Enabled = false;
            TopEdit.Enabled = false;
            TopUndo.Enabled = false;
        }

        /// <summary>
        /// Has the same effect as EnableSave_UndoTopControl.
        /// </summary>
        public static void Enable_SaveTopControl(UserControls.TopControl Top)
        {
            Panel TopPanel = (Panel)Top.FindControl("Panel1");
            RadButton TopSave = (RadButton)TopPanel.FindControl("Top_New");
            RadButton TopUndo = (RadButton)TopPanel.FindControl("Top_Delete");
            RadButton TopEdit = (RadButton)TopPanel.FindControl("Top_Edit");
            RadButton TopNew = (RadButton)TopPanel.FindControl("Top_Save");
            RadButton TopDelete = (RadButton)TopPanel.FindControl("Top_Undo");

            TopNew.Enabled = true;
            TopDelete.Enabled = true;
            TopSave.Enabled = false;
            TopEdit.Enabled = false;
            TopUndo.Enabled = false;
        }

        /// <summary>
        /// Changes visibility rather than enabled state: it shows Top_Save and Top_Undo and hides
        /// Top_New, Top_Delete and Top_Edit. Visable_NewTopControl is its exact reverse.
        /// </summary>
        public static void Visable_SaveTopControl(UserControls.TopControl Top)
        {
            Panel TopPanel = (Panel)Top.FindControl("Panel1");
            RadButton TopSave = (RadButton)TopPanel.FindControl("Top_New");
            RadButton TopUndo = (RadButton)TopPanel.FindControl("Top_Delete");
            RadButton TopEdit = (RadButton)TopPanel.FindControl("Top_Edit");
            RadButton TopNew = (RadButton)TopPanel.FindControl("Top_Save");
            RadButton TopDelete = (RadButton)TopPanel.FindControl("Top_Undo");

            TopNew.Visible = true;
            TopDelete.Visible = true;
            TopSave.Visible = false;
            TopEdit.Visible = false;
            TopUndo.Visible = false;
        }

        /// <summary>
        /// The reverse of EnableSave_UndoTopControl: Top_New, Top_Delete and Top_Edit are enabled,
        /// and Top_Save and Top_Undo are disabled.
        /// </summary>
        public static void DisableSave_UndoTopControl(UserControls.TopControl Top)
        {
            Panel TopPanel = (Panel)Top.FindControl("Panel1");
            RadButton TopSave = (RadButton)TopPanel.FindControl("Top_New");
            RadButton TopUndo = (RadButton)TopPanel.FindControl("Top_Delete");
            RadButton TopEdit = (RadButton)TopPanel.FindControl("Top_Edit");
            RadButton TopNew = (RadButton)TopPanel.FindControl("Top_Save");
            RadButton TopDelete = (RadButton)TopPanel.FindControl("Top_Undo");

            TopNew.Enabled = false;
            TopDelete.Enabled = false;
            TopSave.Enabled = true;
            TopEdit.Enabled = true;
            TopUndo.Enabled = true;
        }
        /// <summary>
        /// Shows Top_New, Top_Delete and Top_Edit and hides Top_Save and Top_Undo.
        /// </summary>
        public static void Visable_NewTopControl(UserControls.TopControl Top)
        {
            Panel TopPanel = (Panel)Top.FindControl("Panel1");
            RadButton TopSave = (RadButton)TopPanel.FindControl("Top_New");
            RadButton TopUndo = (RadButton)TopPanel.FindControl("Top_Delete");
            RadButton TopEdit = (RadButton)TopPanel.FindControl("Top_Edit");
            RadButton TopNew = (RadButton)TopPanel.FindControl("Top_Save");
            RadButton TopDelete = (RadButton)TopPanel.FindControl("Top_Undo");

            TopNew.Visible = false;
            TopDelete.Visible = false;
            TopSave.Visible = true;
            TopEdit.Visible = true;
            TopUndo.Visible = true;
        }
        #region  Input Forms Refrashing

        /// <summary>
        /// Resets every control in every array, skipping any array that is null, so callers pass
        /// null for control kinds they do not use. Combo boxes get SelectedValue "0" rather than an
        /// empty value. Text boxes, labels and text areas are emptied, and radio buttons and check
        /// boxes are unchecked.
        /// </summary>
        public static void ClearFields(RadMaskedTextBox[] RMTex, RadTextBox[] Text, HtmlTextArea[] Stxt, RadComboBox[] RCBX, Label[] LBL, RadioButton[] RDO, CheckBox[] Chk)
        {
            if (Text != null)
            {
                foreach (RadTextBox Tex in Text)
                {
                    Tex.Text = "";
                }
            }
            if (RMTex != null)
            {
                foreach (RadMaskedTextBox MTex in RMTex)
                {
                    MTex.Text = "";
                }
            }
            if (RCBX != null)
            {
                foreach (RadComboBox riTex in RCBX)
                {
                    riTex.SelectedValue = "0";
                }
            }
            if (LBL != null)
            {
                foreach (Label Lbl in LBL)
                {
                    Lbl.Text = "";
                }
            }
            if (Stxt != null)
            {
                foreach (HtmlTextArea Txt in Stxt)
                {
                    Txt.InnerText = "";
                }
            }
            if (RDO != null)
            {
                foreach (RadioButton rdo in RDO)
                {
                    rdo.Checked = false;
                }
            }
            if (Chk != null)
            {
                foreach (CheckBox rdo in Chk)
                {
                    rdo.Checked = false;
                }
            }
        }


        /// <summary>
        /// Uses the same null-skipping arrays as ClearFields and sets Enabled to State.
        /// HtmlTextArea has Disabled instead, so it gets the inverse: State true clears Disabled.
        /// </summary>
        public static void EnableDisableFields(RadMaskedTextBox[] RMTex, RadTextBox[] Text, HtmlTextArea[] Stxt, RadComboBox[] RCBX, Label[] LBL, RadioButton[] RDO, CheckBox[] Chk, bool State)
        {
            if (Text != null)
            {
                foreach (RadTextBox Tex in Text)
                {
                    Tex.Enabled = State;
                }
            }
            if (RMTex != null)
            {
                foreach (RadMaskedTextBox MTex in RMTex)
                {
                    MTex.Enabled = State;
                }
            }
            if (RCBX != null)
            {
                foreach (RadComboBox riTex in RCBX)
                {
                    riTex.Enabled = State;
                }
            }
            if (LBL != null)
            {
                foreach (Label Lbl in LBL)
                {
                    Lbl.Enabled = State;
                }
            }
            if (Stxt != null)
            {
                foreach (HtmlTextArea Txt in Stxt)
                {
                    Txt.Disabled = !State;
                }
            }
            if (RDO != null)
            {
                foreach (RadioButton rdo in RDO)
                {
                    rdo.Enabled = State;
                }
            }
            if (Chk != null)
            {
                foreach (CheckBox rdo in Chk)
                {
                    rdo.Enabled = State;
                }
            }
        }
        /// <summary>
        /// Copies the per-user popup_COA_CODE value into the given text box.
        /// </summary>
        public static void SetCOACode(RadMaskedTextBox RMTex, RadTextBox Text)
        {
            Text.Text = popup_COA_CODE;
        }


        #endregion


        #region New Methods again
        /// <summary>
        /// Loads the voucher type by code. When VT_AUTO_NO is "1", it looks up the highest voucher
        /// number so far in the scope chosen by VT_INIT_AT_PER_END: "1" per period, "0" per year
        /// and "3" per date. Company, year and period come from the signed-in user's values. Every
        /// branch returns the voucher-type DataSet.
        /// </summary>
        public static DataSet VoucherValidation(string voucherTypeCode, DateTime _dtDate)
        {
            string LastVoucherNumber = "0";

            IBLChequePaymentOthers _iBLChequePaymentOthers = new ChequePaymentOthers();
            // GetMaster returns an object, hence the cast. The type table must have at least one
            // row, because Rows[0] is read below without a check.
            DataSet ds = (System.Data.DataSet)_iBLChequePaymentOthers.GetVoucherTypeByCode(voucherTypeCode).GetMaster();

            // VT_AUTO_NO is compared as text, so its string form must be exactly "1".
            string VT_AUTO_NO = ds.Tables[0].Rows[0]["VT_AUTO_NO"].ToString();
            if (VT_AUTO_NO == "1")
            {
                string VT_INIT_AT_PER_END = ds.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                if (VT_INIT_AT_PER_END == "1")
                {
                    // The period scope reads Curr_Year and Curr_Per, so these must already be set,
                    // normally by SetinitialValues.
                    LastVoucherNumber = _iBLChequePaymentOthers.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode, voucherTypeCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
                }
                else if (VT_INIT_AT_PER_END == "0")
                {
                    LastVoucherNumber = _iBLChequePaymentOthers.GetMaximumVoucherNoByYear(UXUtilities.CompanyCode, voucherTypeCode, UXUtilities.Curr_Year);
                }
                else if (VT_INIT_AT_PER_END == "3")
                {
                    DateTime? date = new DateTime?(_dtDate.Equals("") ? DateTime.Now : _dtDate);
                    LastVoucherNumber = _iBLChequePaymentOthers.GetMaximumVoucherNoByDate(UXUtilities.CompanyCode, voucherTypeCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, date);
                }

                return ds;
            }
            else return ds;

        }
        #region  period methods
        /// <summary>
        /// Maps a month title to its period number, counting periods from July: JULY gives 1,
        /// DECEMBER 6, JANUARY 7 and JUNE 12. The title is upper-cased first, so "March" also gives
        /// 9. A title that matches none of the months leaves Curr_Per unchanged.
        /// </summary>
        public static void setPeriodbyMonth(string CurrentPeriodTitle)
        {
            string TagMonth = CurrentPeriodTitle.ToUpper();
            if (TagMonth == "JULY")
            {
                UXUtilities.Curr_Per = 01;

            }
            else if (TagMonth == "AUGUST")
            {
                UXUtilities.Curr_Per = 02;

            }
            else if (TagMonth == "SEPTEMBER")
            {
                UXUtilities.Curr_Per = 03;

            }
            else if (TagMonth == "OCTOBER")
            {
                UXUtilities.Curr_Per = 04;

            }
            else if (TagMonth == "NOVEMBER")
            {
                UXUtilities.Curr_Per = 05;

            }
            else if (TagMonth == "DECEMBER")
            {

                UXUtilities.Curr_Per = 06;

            }
            else if (TagMonth == "JANUARY")
            {

                UXUtilities.Curr_Per = 07;

            }
            else if (TagMonth == "FEBRUARY")
            {

                UXUtilities.Curr_Per = 08;

            }
            else if (TagMonth == "MARCH")
            {

                UXUtilities.Curr_Per = 09;

            }
            else if (TagMonth == "APRIL")
            {

                UXUtilities.Curr_Per = 10;

            }
            else if (TagMonth == "MAY")
            {

                UXUtilities.Curr_Per = 11;

            }
            else if (TagMonth == "JUNE")
            {

                UXUtilities.Curr_Per = 12;

            }
        }

        /// <summary>
        /// Goes the other way for the title: the period as a string from "1" to "12" selects the
        /// upper-case month title, "1" for JULY through "12" for JUNE. Strings must match exactly,
        /// so "01" or " 1" leave Curr_MonthTitle unchanged.
        /// </summary>
        public static void ChangePeriodbyMonth(string month)
        {
            string Change_months = month;
            if (Change_months == "1")
            {
                UXUtilities.Curr_MonthTitle = "JULY";

            }
            else if (Change_months == "2")
            {

                UXUtilities.Curr_MonthTitle = "AUGUST";

            }
            else if (Change_months == "3")
            {
                UXUtilities.Curr_MonthTitle = "SEPTEMBER";

            }
            else if (Change_months == "4")
            {
                UXUtilities.Curr_MonthTitle = "OCTOBER";

            }
            else if (Change_months == "5")
            {
                UXUtilities.Curr_MonthTitle = "NOVEMBER";

            }
            else if (Change_months == "6")
            {
                UXUtilities.Curr_MonthTitle = "DECEMBER";

            }
            else if (Change_months == "7")
            {

                UXUtilities.Curr_MonthTitle = "JANUARY";

            }
            else if (Change_months == "8")
            {

                UXUtilities.Curr_MonthTitle = "FEBRAURY";

            }
            else if (Change_months == "9")
            {

                UXUtilities.Curr_MonthTitle = "MARCH";

            }
            else if (Change_months == "10")
            {
                UXUtilities.Curr_MonthTitle = "APRIL";

            }
            else if (Change_months == "11")
            {

                UXUtilities.Curr_MonthTitle = "MAY";

            }
            else if (Change_months == "12")
            {

                UXUtilities.Curr_MonthTitle = "JUNE";

            }

        }
        /// <summary>
        /// Turns a period number into its calendar month. Periods 2 to 6 give 8 to 12, and periods
        /// 7 to 12 give 1 to 6, so period 9 gives 3 (March). Any value of 1 or below, including 0,
        /// gives 7, and values above 12 give -1. SetinitialValues passes the result to the DateTime
        /// constructor, which rejects -1.
        /// </summary>
        public static int ChangePeriodbyMonthDate(int month)
        {
            int Change_months = month;
            if (Change_months <= 1)
            {

                return 7;


            }
            else if (Change_months == 2)
            {

                return 8;


            }
            else if (Change_months == 3)
            {

                return 9;


            }
            else if (Change_months == 4)
            {

                return 10;


            }
            else if (Change_months == 5)
            {

                return 11;


            }
            else if (Change_months == 6)
            {

                return 12;
            }
            else if (Change_months == 7)
            {

                return 1;


            }
            else if (Change_months == 8)
            {

                return 2;


            }
            else if (Change_months == 9)
            {

                return 3;


            }
            else if (Change_months == 10)
            {

                return 4;


            }
            else if (Change_months == 11)
            {

                return 5;


            }
            else if (Change_months == 12)
            {
                return 6;
            }
            else return -1;
        }
        #endregion
        /// <summary>
        /// Returns the result of the voucher-entry layer's GetMaxCode as it is.
        /// </summary>
        public static string GetNextVoucherNumber()
        {
            var voucherNumber = "";
            IDBVoucherEntry iDBVoucherEntry = new GLSetup.VoucherEntry();
            voucherNumber = iDBVoucherEntry.GetMaxCode();
            return voucherNumber;
        }

        #region Methods for Logout
        /// <summary>
        /// this is the methods for logout of TopNavigation.master file
        /// </summary>
        public static void LogOut()
        {
            // The session entries are cleared before the sign-out call, so they are gone even if
            // the service call throws or returns false.
            HttpContext.Current.Session["AuthorizedItems"] = null;
            HttpContext.Current.Session["LoginUserData"] = null;
            HttpContext.Current.Session["LoginUserTitles"] = null;
            HttpContext.Current.Session["Parameter_BL"] = null;
            HttpContext.Current.Session["UserLogin"] = null;
            string token = DravoliaSecurity.Token; //get the session id from common class
            UserServiceSoapClient userServiceSoapClient = new UserServiceSoapClient(); //calling common service interface
            bool isSignOut = userServiceSoapClient.SignOut(token, "127.0.0.1", string.Empty, string.Empty);
            if (isSignOut == true)
            {
                HttpContext.Current.Session["AuthorizedItems"] = null;
                string cn = System.Environment.MachineName;
            }
        }

        #endregion

        /// <summary>
        /// This is the method for generate the Maximum voucher number according to the selected period
        /// </summary>
        /// <param name="company">first inputting in current company to retrieve</param>
        /// <param name="vchrtype">input the voucher type to filter the data</param>
        /// <param name="year">input the year to filter the data</param>
        /// <param name="period">input the relevant period for filter the data</param>
        /// <returns>Returns the string data to Maxinum Vouhcer Number</returns>
        #region Methods for Generate Maximum Voucher number according to the given period.
        public static string GetMaximumVoucherNoByPeriod(string company, string vchrtype, string year, int period)
        {
            // Counts the matching vouchers first and returns "0" when there are none, since Max
            // over an empty list would throw. Otherwise every matching row is loaded and VM_NO is
            // parsed as Int64 in memory, so numbers compare numerically: "9", "10" and "100" give
            // "100", where a string maximum would give "9". A VM_NO that is not a whole number
            // makes Convert.ToInt64 throw FormatException. The context is disposed when the using
            // block ends.
            using (GLDataLayer.iSherpDataSql.ISHERPEntities _dbcontext = iSherpDbContext.GetiSHerpDBContext())
            {
                var MaxVoucherNo = "";
                DataSet dataSet = new DataSet();
                IEnvelope envelope = new Envelope();
                var count = (from x in _dbcontext.GL_VCHRMASTER
                             where x.VM_CO_CODE == company && x.VM_VCHR_TYPE == vchrtype && x.VM_YEAR == year && x.VM_PER == period
                             select x).Count();
                if (count == 0)
                {
                    MaxVoucherNo = "0";
                }
                else
                {
                    var colllist = (from x in _dbcontext.GL_VCHRMASTER
                                    where x.VM_CO_CODE == company && x.VM_VCHR_TYPE == vchrtype && x.VM_YEAR == year && x.VM_PER == period
                                    select x).ToList();
                    MaxVoucherNo = colllist.Max(e => Convert.ToInt64(e.VM_NO)).ToString(); //Convert to Int64 bcs we use max value for the String
                }
                return MaxVoucherNo;
            }
        }
        #endregion

        /// <summary>
        /// This is the method for generate the Maximum voucher number according to the selected year
        /// </summary>
        /// <param name="company">sending the current company data to received</param>
        /// <param name="vchrtype">sending the current Voucher type to received</param>
        /// <param name="year">sending the current year to received</param>
        /// <returns></returns>
        #region Methods for Generate Maximum Voucher Number according to the selected year.
        public static string GetMaximumVoucherNoByYear(string company, string vchrtype, string year)
        {
            // Uses the same count-then-maximum steps as GetMaximumVoucherNoByPeriod but without
            // the period filter. It returns the highest number across all periods of the year, or
            // "0" if the year has no vouchers.
            using (GLDataLayer.iSherpDataSql.ISHERPEntities _dbcontext = iSherpDbContext.GetiSHerpDBContext())
            {
                var MaxVoucherNo = "";
                DataSet dataSet = new DataSet();
                IEnvelope envelope = new Envelope();
                var count = (from x in _dbcontext.GL_VCHRMASTER
                             where x.VM_CO_CODE == company && x.VM_VCHR_TYPE == vchrtype && x.VM_YEAR == year
                             select x).Count();
                if (count == 0)
                {
                    MaxVoucherNo = "0";
                }
                else
                {
                    var colllist = (from x in _dbcontext.GL_VCHRMASTER
                                    where x.VM_CO_CODE == company && x.VM_VCHR_TYPE == vchrtype && x.VM_YEAR == year
                                    select x).ToList();
                    MaxVoucherNo = colllist.Max(e => Convert.ToInt64(e.VM_NO)).ToString(); //Convert to Int64 bcs we use max value for the String
                }
                return MaxVoucherNo;
            }
        }
        #endregion

        /// <summary>
        /// This is the method for generate the Maximum voucher number according to the date what we have selected 
        /// </summary>
        /// <param name="company">Input the data to the current company to filter the data</param>
        /// <param name="vchrtype">Input the data to the current vocher type to filter the data</param>
        /// <param name="year">Input the data to the current year to filter the current data</param>
        /// <param name="period">Input the data to the current period to filter the data</param>
        /// <param name="date">Input the data for the current date to filter data</param>
        /// <returns>Return string Max Number</returns>
        #region Methods for Generate Maximum Voucher Number according to the selected date.
        public static string GetMaximumVoucherNoByDate(string company, string vchrtype, string year, int period, DateTime? date)
        {
            // Adds an exact VM_DT match to the period filter. A date that carries a time of day
            // matches only rows stored with that same time.
            using (GLDataLayer.iSherpDataSql.ISHERPEntities _dbcontext = iSherpDbContext.GetiSHerpDBContext())
            {
                var MaxVoucherNo = "";
                DataSet dataSet = new DataSet();
                IEnvelope envelope = new Envelope();
                var count = (from x in _dbcontext.GL_VCHRMASTER
                             where x.VM_CO_CODE == company && x.VM_VCHR_TYPE == vchrtype && x.VM_YEAR == year && x.VM_PER == period && x.VM_DT == date
                             select x).Count();
                if (count == 0)
                {
                    MaxVoucherNo = "0";
                }
                else
                {
                    var colllist = (from x in _dbcontext.GL_VCHRMASTER
                                    where x.VM_CO_CODE == company && x.VM_VCHR_TYPE == vchrtype && x.VM_YEAR == year && x.VM_PER == period && x.VM_DT == date
                                    select x).ToList();
                    MaxVoucherNo = colllist.Max(e => Convert.ToInt64(e.VM_NO)).ToString();
                }
                return MaxVoucherNo;
            }
        }
        #endregion

        /// <summary>
        /// when THE EVENT OCCOURED TO CHANGE ANY OF THE OTHER VOUCHER TYPES WITHOUT CHECKING CONDITIONS SUCH AS ERROR CHECKING CONDITIONS.
        /// </summary>
        /// <param name="company">Input the company for filter to data</param>
        /// <param name="vchrtype">Input the voucher type for filter the data</param>
        /// <returns>Returns the Max vlaue back for the function</returns>
        #region Methods which generate Max Voucher Number (FOR EVERY WHERE).
        public static string GetMaximumVoucherNoAnyway(string company, string vchrtype)
        {
            string MaxVoucherNo;
            // Applies no year, period or date filter. It returns the maximum over every voucher of
            // that company and type, or "0" when there are none.
            using (GLDataLayer.iSherpDataSql.ISHERPEntities _dbcontext = iSherpDbContext.GetiSHerpDBContext())
            {
                DataSet dataSet = new DataSet();
                IEnvelope envelope = new Envelope();
                var count = (from x in _dbcontext.GL_VCHRMASTER
                             where x.VM_CO_CODE == company && x.VM_VCHR_TYPE == vchrtype
                             select x).Count();
                if (count == 0)
                {
                    MaxVoucherNo = "0";
                }
                else
                {
                    var collection = (from x in _dbcontext.GL_VCHRMASTER
                                      where x.VM_CO_CODE == company && x.VM_VCHR_TYPE == vchrtype
                                      select x).ToList();
                    MaxVoucherNo = collection.Max(x => Convert.ToInt64(x.VM_NO)).ToString();
                }
                return MaxVoucherNo;
            }
        }
        #endregion

        /// <summary>
        /// This one if vch number field show as enable 
        /// </summary>
        #region Methods to check the Voucher Existance occured from DB.

        #region Methods to Check the Voucher exist if the Grid show was enable this type of events occoured
        public static bool CheckIfVoucherExist(string company, string site, string year, int period, string vchrtype, string vchrno)
        {
            // Returns true when at least one voucher matches company, site, year, period, type and
            // number. The database does the counting, so no rows are loaded. This is the only
            // overload that also filters on site.
            using (GLDataLayer.iSherpDataSql.ISHERPEntities _dbcontext = iSherpDbContext.GetiSHerpDBContext())
            {
                var rowcount = (from x in _dbcontext.GL_VCHRMASTER
                                where x.VM_CO_CODE == company && x.VM_SITE_CODE == site && x.VM_YEAR == year && x.VM_PER == period
                                      && x.VM_VCHR_TYPE == vchrtype && x.VM_NO == vchrno
                                select x).Count();
                if (rowcount < 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// This is the function for handle the voucher type with auto number and date validation
        /// </summary>
        /// <param name="vouchercode">Input the voucher type code for filter the data</param>
        /// <returns></returns>
        public static IEnvelope GetVoucherTypeByCode(String vouchercode)
        {
            // Projects only VT_AUTO_NO, VT_SHOW_VCHRNUMBER and VT_INIT_AT_PER_END into a table
            // named GL_VCHRTYPE and returns it as the envelope's master DataSet. ToList runs the
            // query before the using block disposes the context. An unknown code gives a table
            // with no rows, so a caller that reads Rows[0] has to check the count first.
            using (GLDataLayer.iSherpDataSql.ISHERPEntities _dbcontext = iSherpDbContext.GetiSHerpDBContext())
            {
                DataSet dataSet = new DataSet();
                IEnvelope envelope = new Envelope();
                var voucher = (from x in _dbcontext.GL_VCHRTYPE where x.VT_CODE == vouchercode select x);

                var vouchers = (from c in voucher
                                select new { c.VT_AUTO_NO, c.VT_SHOW_VCHRNUMBER, c.VT_INIT_AT_PER_END });
                dataSet.Tables.Add(vouchers.ToList().LinqToDataTable("GL_VCHRTYPE"));
                envelope.SetMaster(dataSet);
                vouchers = null;
                return envelope;
            }
        }
        /// <summary>
        /// The method for retreive the data according to the specific company year type
        /// </summary>
        /// <param name="company">Input the company for filter the data</param>
        /// <param name="vchrtype">Input the voucher type for filter the data</param>
        /// <param name="year">Input the year for the filter the data</param>
        /// <param name="period">Input the period for the filter the data</param>
        /// <param name="vchrno">Input teh voucher number for checking the voucher</param>
        /// <returns></returns>
        public static bool CheckIfVoucherExist(string company, string vchrtype, string year, int period, string vchrno)
        {
            // Works like the site overload but across all sites, matching company, year, period,
            // type and number.
            using (GLDataLayer.iSherpDataSql.ISHERPEntities _dbcontext = iSherpDbContext.GetiSHerpDBContext())
            {
                var rowcount = (from x in _dbcontext.GL_VCHRMASTER
                                where x.VM_CO_CODE == company && x.VM_YEAR == year && x.VM_PER == period && x.VM_VCHR_TYPE == vchrtype && x.VM_NO == vchrno
                                select x).Count();
                if (rowcount < 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// The method for retreive the data according to the specific company year type
        /// </summary>
        /// <param name="company">Input the company for filter the data</param>
        /// <param name="vchrtype">Input the voucher type for filter the data</param>
        /// <param name="year">Input the year for the filter the data</param>
        /// <param name="vchrno">Input the voucher number for checking the voucher</param>
        /// <returns></returns>
        public static bool CheckIfVoucherExist(string company, string vchrtype, string year, string vchrno)
        {
            // Also drops the period, so a number used in any period of the year counts as
            // existing.
            using (GLDataLayer.iSherpDataSql.ISHERPEntities _dbcontext = iSherpDbContext.GetiSHerpDBContext())
            {
                var rowcount = (from x in _dbcontext.GL_VCHRMASTER
                                where x.VM_CO_CODE == company && x.VM_YEAR == year && x.VM_VCHR_TYPE == vchrtype && x.VM_NO == vchrno
                                select x).Count();
                if (rowcount < 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// The method for retreive the data according to the specific company year type
        /// </summary>
        /// <param name="company">Input the company for filter the data</param>
        /// <param name="vchrtype">Input the voucher type for filter the data</param>
        /// <param name="year">Input the year for the filter the data</param>
        /// <param name="period">Input the period for the filter the data</param>
        /// <param name="date">Input the date for the filter the data</param>
        /// <param name="vchrno">Input the voucher number for checking the voucher</param>
        /// <returns></returns>
        public static bool CheckIfVoucherExist(string company, string vchrtype, string year, int period, DateTime? date, string vchrno)
        {
            // Filters on company, year, period, type and number, the same as the five-argument
            // overload.
            using (GLDataLayer.iSherpDataSql.ISHERPEntities _dbcontext = iSherpDbContext.GetiSHerpDBContext())
            {
                var rowcount = (from x in _dbcontext.GL_VCHRMASTER
                                where x.VM_CO_CODE == company && x.VM_YEAR == year && x.VM_PER == period && x.VM_VCHR_TYPE == vchrtype && x.VM_NO == vchrno
                                select x).Count();
                if (rowcount < 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// The method for retreive the data according to the specific company year type
        /// </summary>
        /// <param name="company">Input the company for filter the data</param>
        /// <param name="vchrtype">Input the voucher type for filter the data</param>
        /// <param name="vchrno">Input the voucher number for checking the voucher</param>
        /// <returns></returns>
        public static bool CheckIfVoucherExist(string company, string vchrtype, string vchrno)
        {
            // The broadest check: it matches company, type and number in any year, period or site.
            using (GLDataLayer.iSherpDataSql.ISHERPEntities _dbcontext = iSherpDbContext.GetiSHerpDBContext())
            {
                var rowcount = (from x in _dbcontext.GL_VCHRMASTER where x.VM_CO_CODE == company && x.VM_VCHR_TYPE == vchrtype && x.VM_NO == vchrno select x).Count();
                if (rowcount < 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion

        #region Methods to Check the Voucher exist if the Grid show was disabled this types of events occoured
        /// <summary>
        /// this function is used to check the account code validation
        /// </summary>
        /// <param name="code"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool AccountCode_Check(string code, ref string type)
        {
            // On every call, loads every chart-of-accounts row and every cost center into
            // dictionaries keyed by code. It then looks the code up in the dictionary chosen by
            // type: "0" for accounts and "1" for cost centers. An empty code, or any other type
            // value, gives false. Both tables are loaded whatever the type is.
            Dictionary<string, string> coa = new Dictionary<string, string>();
            Dictionary<string, string> cost_c = new Dictionary<string, string>();

            bool flag = false;

            IBLChartOfAccount _iBLChartOfAccount = new GLSetup.ChartOfAccount();
            IEnvelope evelop = new Envelope();
            evelop = _iBLChartOfAccount.GetAll("", "");
            DataSet dsChart = (System.Data.DataSet)evelop.GetMaster();

            foreach (DataRow mrow in dsChart.Tables[0].Rows)
            {
                // If the chart holds the same account code twice, Dictionary.Add throws
                // ArgumentException here, so the check ends with an exception instead of returning
                // false.
                coa.Add(mrow["CA_ACC_CODE"].ToString(), mrow["CA_TITLE"].ToString());
            }

            IBLCostOfCenters _iBLCostOfCenters = new GLSetup.CostCenters();
            IEnvelope evelop1 = new Envelope();
            DataSet dsCostOfCenters = (System.Data.DataSet)_iBLCostOfCenters.GetAll().GetMaster();

            foreach (DataRow mrow in dsCostOfCenters.Tables[0].Rows)
            {
                cost_c.Add(mrow["CC_COSTCNTR_CODE"].ToString(), mrow["CC_DESC"].ToString());
            }

            // An empty code skips both lookups and returns false, even though both dictionaries
            // were already filled.
            if (code != "" && type == "0") //if type is coa
            {
                if (coa.ContainsKey(code))
                {
                    flag = true;

                }
            }
            else if (code != "" && type == "1")// if type is costenter
            {
                if (cost_c.ContainsKey(code))
                {
                    flag = true;
                }

            }

            return flag;
        }

        #endregion
        #endregion

        #region Use for Freetext Value extract into Integers
        //used to convert string to int for year end processors
        public static int Conversion(Double dbl)
        {
            // Sets Curr_Per from USR_CRNT_PER in the first row of the LoginUserData session
            // dataset, or to 1 when that dataset is absent, and returns it. The assignment happens
            // only when the ISHERPEntities or iSherpOracleEntities connection string is
            // configured. Both branches compute the same number, and with neither configured
            // Curr_Per is returned as it was.
            DataSet LoginSessionData = (System.Data.DataSet)HttpContext.Current.Session["LoginUserData"];

            // The ?. operator gives null for a connection-string entry that is not configured
            // instead of throwing, which is how the configured database is detected.
            string mysqlConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
            string oraConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

            if (mysqlConnStr != null)
            {
                Curr_Per = LoginSessionData != null ? Convert.ToInt32(Convert.ToInt32(LoginSessionData.Tables[0].Rows[0]["USR_CRNT_PER"])) : 1;
            }
            if (oraConnStr != null)
            {
                //current period number as int
                Curr_Per = LoginSessionData != null ? Convert.ToInt32(Convert.ToInt32(LoginSessionData.Tables[0].Rows[0]["USR_CRNT_PER"]).ToString()) : 1;
            }
            return Curr_Per;
        }

        //used to convert string to decimal for voucher entry screen only
        public static string Conversion_DecimaltoString(string dbl)
        {
            // Null or empty input gives "0". With an ISHERPEntities connection string, the text is
            // parsed as a decimal in the current culture and rounded to a whole number with
            // banker's rounding, so "2.5" gives "2" and "3.5" gives "4". With iSherpOracleEntities
            // the input is returned as it is, and that branch wins when both are configured
            // because it runs second. With neither configured, the result is an empty string.
            string result = "";
            if (String.IsNullOrEmpty(dbl)) { return result = "0"; }
            else
            {
                string mysqlConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                string oraConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                if (mysqlConnStr != null)
                {
                    result = Math.Round(Convert.ToDecimal(dbl)).ToString();
                }
                if (oraConnStr != null)
                {
                    result = dbl.ToString();
                }

                return result;
            }
        }
        #endregion

        #region Initialize the session data

        /// <summary>
        /// Set Page default parameters
        /// </summary>
        public static void SetinitialValues()
        {
            // Fills the user values from the three session datasets written at login, then mirrors
            // them into iSherp_Core.Utilities, so it must run after login has stored
            // LoginUserData. ds is dereferenced for CompanyCode before any null test, so
            // LoginUserData has to be present. The later ds != null tests only choose fallbacks
            // for Curr_Year and User. Any exception, including the one for a company that is not
            // found, is rethrown unchanged.
            try
            {
                DataSet ds = (System.Data.DataSet)HttpContext.Current.Session["LoginUserData"];  //static object created for passing data
                DataSet ds_Title = (System.Data.DataSet)HttpContext.Current.Session["LoginUserTitles"];  //static object created for passing data
                GL_Parameter = (DataSet)HttpContext.Current.Session["Parameter_BL"];  //static object created for passing data
                #region Session data Setter
                // A DataRow cell is never null, because an empty cell holds DBNull and its
                // ToString is empty. It is therefore the empty-string test that selects the 0001
                // fallback.
                CompanyCode = (ds.Tables[0].Rows[0]["USR_CRNT_CO_CODE"] != null && ds.Tables[0].Rows[0]["USR_CRNT_CO_CODE"].ToString() != "") ? ds.Tables[0].Rows[0]["USR_CRNT_CO_CODE"].ToString() : "0001";
                SiteCode = (ds.Tables[0].Rows[0]["USR_DBSITE"] != null && ds.Tables[0].Rows[0]["USR_DBSITE"].ToString() != "") ? ds.Tables[0].Rows[0]["USR_DBSITE"].ToString() : "0001";
                
                    Curr_Year = ds != null ? ds.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString() : "2019";
                // LoginUserTitles is optional. Without it the title, dates and calendar status
                // fall back to JULY, the computed dates and "2".
                if (ds_Title != null)
                    Curr_MonthTitle = ds_Title.Tables[0].Rows[0]["CL_TITLE"].ToString();
                else
                    Curr_MonthTitle = "JULY";

                // Conversion refreshes Curr_Per from the session before the next lines use it.
                double COurrPer = Conversion(Curr_Per);
                int s_year = Convert.ToInt32(Curr_Year);
                // Worked fallback: Curr_Year "2019" and Curr_Per 8 give month 2, so the start is 1
                // Feb 2019 and the end is 1 Mar 2019 minus one day, 28 Feb 2019. Curr_Year is used
                // as the year for every period. A non-numeric Curr_Year makes Convert.ToInt32
                // throw.
                int s_month = ChangePeriodbyMonthDate(Curr_Per);
                DateTime CurrYearActiveMonthStartDate = new DateTime(s_year, s_month, 1);
                DateTime dy = CurrYearActiveMonthStartDate.Date;
                DateTime month = Convert.ToDateTime(dy);
                DateTime dd = month.Date;
                DateTime CurrYearActiveMonthEndDate = dd.AddMonths(1).AddDays(-1);
                //for convension puporse only
                ActiveMonthStartDate = ds_Title != null ? Convert.ToDateTime(ds_Title.Tables[0].Rows[0]["CL_ST_DT"].ToString()) : CurrYearActiveMonthStartDate.Date;
                ActiveMonthEndDate = ds_Title != null ? Convert.ToDateTime(ds_Title.Tables[0].Rows[0]["CL_END_DT"].ToString()) : CurrYearActiveMonthEndDate.Date;
                TagStatusCalendar = ds_Title != null ? ds_Title.Tables[0].Rows[0]["CL_CLOSED"].ToString() : "2";
                User = ds != null ? ds.Tables[0].Rows[0]["USR_NAME"].ToString() : "SUPER";
                AnalysisCode = "001";
                // User_ID and User_Sherp_ID both get the USR_ID value, with SUPER as the fallback.
                User_ID = (ds.Tables[0].Rows[0]["USR_ID"] != null && ds.Tables[0].Rows[0]["USR_ID"].ToString() != "") ? ds.Tables[0].Rows[0]["USR_ID"].ToString() : "SUPER";
                User_Sherp_ID = (ds.Tables[0].Rows[0]["USR_ID"] != null && ds.Tables[0].Rows[0]["USR_ID"].ToString() != "") ? ds.Tables[0].Rows[0]["USR_ID"].ToString() : "SUPER";
                #endregion

                // If Companyname returns "1", the method throws before any iSherp_Core value is
                // set.
                String company_name = Companyname();
                if (company_name == "1")
                    throw new Exception("No Company Found");
                else
                    Company_Name = company_name;

                //Assigning Values to iSHErp_Core variables
                iSherp_Core.Utilities.CompanyCode = CompanyCode;
                // iSherp_Core.Utilities receives the values as they are now. A later assignment to
                // CompanyCode or Curr_Per here reaches it only when this method runs again.
                iSherp_Core.Utilities.SiteCode = SiteCode;
                iSherp_Core.Utilities.Curr_Year = Curr_Year;
                iSherp_Core.Utilities.Curr_Per = Curr_Per;
                iSherp_Core.Utilities.User = User_ID;
                // The user id comes from iSherp_Core.Utilities.User, which was just set to
                // User_ID.
                RptFooter = version + " User: " + iSherp_Core.Utilities.User;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get company name
        /// </summary>
        public static string Companyname()
        {
            // Asks the change-company layer about the current CompanyCode and returns the
            // envelope's ID field, which carries the company name.
            IBLChangeCompany _iBLChangeCompany = new ChangeCompany_BL();
            IEnvelope evelop1 = new Envelope();
            evelop1 = _iBLChangeCompany.GetCoNameByCode(CompanyCode);
            string Company_Name = evelop1.ID;
            return Company_Name;
        }
        #endregion

        public static void GLParameters()
        {
            // Copies the named fields of the first Parameter_BL row into iSherp_Core.Parameters.
            // When the session has no Parameter_BL, each field gets the literal default written
            // beside it, such as 2 decimals for amounts, 4 for rates and "-" as the level
            // separator. A present dataset must have at least one row and every named column, or
            // the indexer throws. The method also refreshes GL_Parameter, which all users share.
            GL_Parameter = (DataSet)HttpContext.Current.Session["Parameter_BL"];
            iSherp_Core.Parameters.PAR_ISANALYSIS1 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_ISANALYSIS1"].ToString() : "0";
            iSherp_Core.Parameters.PAR_ISANALYSIS2 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_ISANALYSIS2"].ToString() : "0";
            iSherp_Core.Parameters.PAR_ISANALYSIS3 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_ISANALYSIS3"].ToString() : "0";
            iSherp_Core.Parameters.PAR_ISANALYSIS4 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_ISANALYSIS4"].ToString() : "0";
            iSherp_Core.Parameters.PAR_ISANALYSIS5 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_ISANALYSIS5"].ToString() : "0";
            iSherp_Core.Parameters.PAR_COSTCNTR = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_COSTCNTR"].ToString() : "0";
            iSherp_Core.Parameters.PAR_QUANTITY = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_QUANTITY"].ToString() : "0";
            iSherp_Core.Parameters.PAR_BASE_CURR_CODE = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_BASE_CURR_CODE"].ToString() : "0001";
            iSherp_Core.Parameters.PAR_REF1 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_REF1"].ToString() : "0";
            iSherp_Core.Parameters.PAR_REF2 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_REF2"].ToString() : "0";
            iSherp_Core.Parameters.PAR_REF3 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_REF3"].ToString() : "0";
            // The decimal-place settings go through Convert.ToDecimal, so a DBNull cell throws
            // instead of using the fallback.
            iSherp_Core.Parameters.PAR_NO_OF_DEC = GL_Parameter != null ? Convert.ToDecimal(GL_Parameter.Tables[0].Rows[0]["PAR_NO_OF_DEC"]) : Convert.ToDecimal(2);
            iSherp_Core.Parameters.PAR_NO_OF_DEC_QTY = GL_Parameter != null ? Convert.ToDecimal(GL_Parameter.Tables[0].Rows[0]["PAR_NO_OF_DEC_QTY"]) : Convert.ToDecimal(2);
            iSherp_Core.Parameters.PAR_NO_OF_DEC_RATE = GL_Parameter != null ? Convert.ToDecimal(GL_Parameter.Tables[0].Rows[0]["PAR_NO_OF_DEC_RATE"]) : Convert.ToDecimal(4);
            iSherp_Core.Parameters.PAR_NO_OF_DEC_RATE_FA = GL_Parameter != null ? Convert.ToDecimal(GL_Parameter.Tables[0].Rows[0]["PAR_NO_OF_DEC_RATE_FA"]) : Convert.ToDecimal(2);
            iSherp_Core.Parameters.PAR_NO_OF_DEC_FC = GL_Parameter != null ? Convert.ToDecimal(GL_Parameter.Tables[0].Rows[0]["PAR_NO_OF_DEC_FC"]) : Convert.ToDecimal(2);
            iSherp_Core.Parameters.PAR_BANK_INFO = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_BANK_INFO"].ToString() : "0";
            iSherp_Core.Parameters.PAR_CCW_FC = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_CCW_FC"].ToString() : "0";
            iSherp_Core.Parameters.PAR_CC_NOOFLVLS = GL_Parameter != null ? Convert.ToDecimal(GL_Parameter.Tables[0].Rows[0]["PAR_CC_NOOFLVLS"]) : 0;
            iSherp_Core.Parameters.PAR_ANALYSIS1 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_ANALYSIS1"].ToString() : "1";
            iSherp_Core.Parameters.PAR_ANALYSIS2 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_ANALYSIS2"].ToString() : "1";
            iSherp_Core.Parameters.PAR_ANALYSIS3 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_ANALYSIS3"].ToString() : "1";
            iSherp_Core.Parameters.PAR_ANALYSIS4 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_ANALYSIS4"].ToString() : "1";
            iSherp_Core.Parameters.PAR_ANALYSIS5 = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_ANALYSIS5"].ToString() : "1";
            iSherp_Core.Parameters.PAR_PARTYNAME = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_PARTYNAME"].ToString() : "1";
            iSherp_Core.Parameters.PAR_COSTCNTNAME = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_COSTCNTNAME"].ToString() : "Cost Center";
            iSherp_Core.Parameters.PAR_COSTCNTR = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_COSTCNTR"].ToString() : "0";
            iSherp_Core.Parameters.PAR_CUSTSUP_MSK_ACP = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_CUSTSUP_MSK_ACP"].ToString() : "0";
            iSherp_Core.Parameters.PAR_NO_OF_LVL = GL_Parameter != null ? Convert.ToDecimal(GL_Parameter.Tables[0].Rows[0]["PAR_NO_OF_LVL"].ToString()) : 0;
            iSherp_Core.Parameters.PAR_PRD_EDT_MSK_ACP = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_PRD_EDT_MSK_ACP"].ToString() : "0";
            iSherp_Core.Parameters.PAR_EXCH_RATE_BASE = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_EXCH_RATE_BASE"].ToString() : "1";
            // Level sizes pass through Conversion_DecimaltoString before Convert.ToInt32. With the
            // ISHERPEntities connection string, a stored "4.00" is rounded to "4", which ToInt32
            // can parse, and an empty cell becomes "0".
            iSherp_Core.Parameters.PAR_LVL1_SIZE = GL_Parameter != null ? Convert.ToInt32((Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL1_SIZE"].ToString()))) : 0;
            iSherp_Core.Parameters.PAR_LVL2_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL2_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL3_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL3_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL4_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL4_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL5_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL5_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL6_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL6_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL7_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL7_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL8_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL8_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL9_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL9_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL10_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL10_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL11_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL11_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL12_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL12_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL13_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL13_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL14_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL14_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL15_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL15_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL16_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL16_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL17_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL17_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL18_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL18_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL19_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL19_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LVL20_SIZE = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_LVL20_SIZE"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_LEVELSEPARATOR = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_LEVELSEPARATOR"].ToString() : "-";
            iSherp_Core.Parameters.PAR_ACC_EDIT_MASK = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_ACC_EDIT_MASK"].ToString() : "#";
            iSherp_Core.Parameters.PAR_LINKWITH_ACP = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_LINKWITH_ACP"].ToString() : "#";
            // PAR_KNOCKOFF_VOUCHER uses the same string-then-int conversion as the level sizes.
            iSherp_Core.Parameters.PAR_KNOCKOFF_VOUCHER = GL_Parameter != null ? Convert.ToInt32(Conversion_DecimaltoString(GL_Parameter.Tables[0].Rows[0]["PAR_KNOCKOFF_VOUCHER"].ToString())) : 0;
            iSherp_Core.Parameters.PAR_CC_LVLSEPAR = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_CC_LVLSEPAR"].ToString() : "-";
            iSherp_Core.Parameters.PAR_CC_MASK = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_CC_MASK"].ToString() : "#";
            iSherp_Core.Parameters.PAR_YEARFORMAT = GL_Parameter != null ? GL_Parameter.Tables[0].Rows[0]["PAR_YEARFORMAT"].ToString() : "####-##";
        }


        /// <summary>
        /// Writes the first table as tab-separated text: a header line of column names, then one
        /// line per row. Each value is followed by a tab, so every line ends in a tab before CRLF.
        /// Values are written with ToString and are not quoted. Import reads this shape: a
        /// two-column table gives lines like "A\tB\t", which split into three values.
        /// </summary>
        public static string Export(DataSet ds)
        {
            string str = string.Empty;
            DataTable dt = ds.Tables[0];
            foreach (DataColumn dc in dt.Columns)
            {
                // Add the Header row for DataTable.
                str += dc.ColumnName + "\t";
            }
            //Add new line.
            str += "\r\n";
            foreach (DataRow dr in dt.Rows)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    //Add the Data rows.
                    str += dr[dc.ColumnName].ToString() + "\t";
                }
                //Add new line.
                str += "\r\n";
            }
            return str;
        }

        /// <summary>
        /// TextFile read and Import to Dataset
        /// </summary>
        /// <param name="number_of_col"></param>
        /// <returns>Dataset</returns>
        #region Test file read function
        public static DataSet Import(int number_of_col, string tablename, string filename)
        {
            // Returns null when the file does not exist. Each line is split on tabs and its values
            // are added to a buffer; once the buffer holds number_of_col values, the rest of that
            // line is dropped. On the first line those values become the column names of a new
            // table named tablename, inside a DataSet of the same name; on later lines they fill
            // one row. A line with fewer values leaves them in the buffer, where they join the
            // next line's values. For example, with number_of_col 2, the Export line "x\ty\t"
            // gives x, y and an empty value, and the empty one is dropped.
            DataTable dt;
            DataSet ds = null;
            string path = filename;
            if (File.Exists(path)) // check where the file exits 
            {
                int i = 0;
                List<string> list = new List<string>();
                // ReadAllLines loads the whole file at once and strips line endings, so the CRLF
                // written by Export leaves no stray carriage return.
                string[] lines = File.ReadAllLines(path);
                foreach (string line in lines)
                {
                    i++;
                    string[] values = line.Split('\t');
                    foreach (string value in values)
                    {
                        list.Add(value);
                        // i counts lines, so only the first line can create the table, and every
                        // later line reaches the row branch.
                        if (i == 1 && list.Count == number_of_col)
                        {
                            dt = new DataTable(tablename);
                            for (int j = 0; j < list.Count; j++)
                            {
                                dt.Columns.Add(list[j]);
                            }
                            ds = new DataSet(tablename);
                            ds.Tables.Add(dt);
                            list.Clear();
                            break;
                        }
                        else if (list.Count == number_of_col)
                        {
                            // Rows go into the table created from the header, so the header line
                            // must first have yielded number_of_col values.
                            DataRow dr = ds.Tables[tablename].NewRow();
                            for (int j = 0; j < list.Count; j++)
                            {
                                dr[j] = list[j];
                            }
                            ds.Tables[tablename].Rows.Add(dr);
                            list.Clear();
                            break;
                        }
                    }
                }
            }
            return ds;
        }
        #endregion


        #region Public Functions


        //This function is used to set visibility status of the specific page if user have no permissions in Privileges Assining Screen Otherwise enable all control

        /// <summary>
        /// This is the fntion for set the menu visibility according to the given conitions
        /// </summary>
        /// <param name="MenuAppcode">Import the menu appcode to filter the data</param>
        /// <returns>Returns which data get accoding to the filter condition</returns>
        public static bool flagvisible(String MenuAppcode)
        {
            // Decides from the MenusItem session dataset whether the user may view the page for
            // MenuAppcode. Without menu data, it redirects to Login.aspx when there is no
            // UserLogin entry and otherwise returns false. With menu data, it walks the Authorize
            // table and stops at the first row whose HasMenu is "False". For each other row, it
            // scans the menu rows for the code and asks the user service for that dialogue's
            // actions. A VIEW action gives true, an empty action table gives false, and any other
            // exception is logged and gives false.
            DataSet LoginSessionData = (DataSet)HttpContext.Current.Session["MenusItem"];
            if (LoginSessionData == null || LoginSessionData.Tables.Count <= 0 || LoginSessionData.Tables[0].Rows.Count <= 0)
            {
                try
                {
                    if (HttpContext.Current.Session["UserLogin"] == null)
                    {
                        // Response.Redirect(string) ends the request by throwing
                        // ThreadAbortException. The catch just below rethrows it, so it does not
                        // reach the general catch and trigger a second redirect.
                        HttpContext.Current.Response.Redirect("~/Login.aspx");
                    }
                }
                catch (System.Threading.ThreadAbortException) { throw; }
                catch (Exception)
                {
                    HttpContext.Current.Response.Redirect("~/Login.aspx");
                }
            }
            else
            {
                try
                {
                    // Tables["Authorize"] must exist; otherwise the NullReferenceException is
                    // caught below and the method returns false.
                    foreach (DataRow dr in LoginSessionData.Tables["Authorize"].Rows)
                    {
                        // HasMenu is compared with Boolean.FalseString, which is "False", so the
                        // cell's text must have exactly that case.
                        if (dr["HasMenu"].ToString() == System.Boolean.FalseString)
                        {
                            break;
                        }
                        foreach (DataRow drRigf in LoginSessionData.Tables[0].Rows)
                        {
                            string strMenuCode = drRigf["MNU_MENUCODE"].ToString();

                            if (strMenuCode == MenuAppcode)
                            {
                                String DialogueID = drRigf["dlg_id"].ToString();
                                UserServiceSoapClient objGroup = new UserServiceSoapClient();
                                // One service call is made per matching menu row, and the dialogue
                                // id is read by the name dlg_id.
                                DataSet ObjDataSetActions = objGroup.GetAuthorizeDialogueActions(DravoliaSecurity.ApplicationCode, DravoliaSecurity.CurrentUserTypeId, DialogueID, HttpContext.Current.Request.UserHostAddress, 0);
                                if (ObjDataSetActions != null && ObjDataSetActions.Tables.Count > 0 && ObjDataSetActions.Tables["Table1"] != null && ObjDataSetActions.Tables["Table1"].Rows.Count > 0)
                                {
                                    foreach (DataRow drActions in ObjDataSetActions.Tables["Table1"].Rows)
                                    {
                                        String Act_Name = drActions["ACT_NAME"].ToString();
                                        String DAC_ID = drActions["DAC_ID"].ToString();
                                        // ACT_NAME is compared in upper case, so "View" and "VIEW"
                                        // both count.
                                        if (Act_Name.ToUpper() == "VIEW" && DAC_ID != null)
                                        {
                                            return true;
                                        }
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    iSherp_Core.ErrorLogger.AddError(ex);
                    return false;
                }
            }
            // Reached when no menu row matched the code, when a matching dialogue had actions but
            // none was VIEW, or when menu data was absent but UserLogin was set.
            return false;
        }
        #endregion

        #region  This is for the Creating a gadget to use as a common place holder for the Topnavigation.
        //This is used to Set the Top control according to the menucode and the security
        //This function used to control all user controll buttons
        /// <summary>
        /// This function is for status of the button enabled and availability
        /// </summary>
        /// <param name="Top"> Input the Top usercontrol to refering</param>
        public static void ActionControl(UserControls.TopControl Top)
        {
            // Sets the top control's buttons from the actions the user service allows for the
            // page's dialogue. Nothing happens when Top.CurrentUserMenuCode is empty. The menu row
            // is found in the Menu table of the MenusItem session dataset, and its column 5, read
            // by position, is the dialogue id; an id of "0" or empty leaves the buttons as they
            // are. Exceptions are logged and swallowed, except ThreadAbortException from a
            // redirect, which is rethrown.
            try
            {
                if (!string.IsNullOrEmpty(Top.CurrentUserMenuCode))
                {
                    DataSet LoginSessionData = (DataSet)HttpContext.Current.Session["MenusItem"];
                    if (LoginSessionData == null || LoginSessionData.Tables.Count <= 0 || LoginSessionData.Tables[0].Rows.Count <= 0)
                    {
                        try
                        {
                            if (HttpContext.Current.Session["UserLogin"] == null)
                            {
                                // The startup script changes the parent window's location, so a
                                // page hosted in a frame sends the whole window to the login page.
                                ScriptManager.RegisterStartupScript(Top, Top.GetType(), "redirect", "window.parent.location.href = '../Login.aspx';", true);
                            }
                        }
                        catch (Exception)
                        {
                            // Redirect with false does not end the request, so execution carries
                            // on after this catch.
                            HttpContext.Current.Response.Redirect("~/Login.aspx", false);
                        }
                    }

                    DataTable dt = LoginSessionData.Tables["Menu"];
                    // Single quotes are doubled because the code is placed inside a quoted
                    // DataTable.Select expression, so a code like O'B becomes 'O''B'. rows[0]
                    // requires the code to exist in the Menu table.
                    DataRow[] rows = dt.Select("MNU_MENUCODE = '" + Top.CurrentUserMenuCode.Replace("'", "''") + "'");
                    String DialogueID = rows[0][5].ToString();
                    UserServiceSoapClient objGroup = new UserServiceSoapClient();
                    if (DialogueID != "0" && DialogueID != "")
                    {
                        DataSet ObjDataSetActions = objGroup.GetAuthorizeDialogueActions(DravoliaSecurity.ApplicationCode, DravoliaSecurity.CurrentUserTypeId, DialogueID, HttpContext.Current.Request.UserHostAddress, 0);
                        //Turn off all button initially. Turned on as per the privilege
                        Top.TopSaveEnabled = false;
                        Top.TopEditEnabled = false;
                        Top.TopNewEnabled = false;
                        Top.TopDeleteEnabled = false;
                        Top.TopUndoEnabled = false;
                        Top.TopNewEnabled = false;
                        if (ObjDataSetActions != null && ObjDataSetActions.Tables.Count > 0 && ObjDataSetActions.Tables["Table1"] != null && ObjDataSetActions.Tables["Table1"].Rows.Count > 0)
                        {
                            // Actions are applied in row order. VIEW, DELETE, EDIT, NEW and RETURN
                            // enable the View, Delete, Edit, New and Undo buttons; ADD changes
                            // nothing; any other name switches Save, Edit, New and Delete off,
                            // undoing earlier rows. So rows EDIT then PRINT leave Edit disabled,
                            // while PRINT then EDIT leave it enabled. Save is never switched on
                            // here.
                            foreach (DataRow drActions in ObjDataSetActions.Tables["Table1"].Rows)
                            {
                                String Act_Name = drActions["ACT_NAME"].ToString();
                                String DAC_ID = drActions["DAC_ID"].ToString();
                                if (Act_Name.ToUpper() == "VIEW" && DAC_ID != null)
                                {
                                    // View is not reset to false before the loop, so a View button
                                    // that was already enabled stays enabled.
                                    Top.TopViewEnabled = true;
                                }
                                else if (Act_Name.ToUpper() == "ADD" && DAC_ID != null)
                                {
                                }
                                else if (Act_Name.ToUpper() == "DELETE" && DAC_ID != null)
                                {
                                    Top.TopDeleteEnabled = true;
                                }
                                else if (Act_Name.ToUpper() == "EDIT" && DAC_ID != null)
                                {
                                    Top.TopEditEnabled = true;
                                }
                                else if (Act_Name.ToUpper() == "NEW" && DAC_ID != null)
                                {
                                    Top.TopNewEnabled = true;
                                }
                                else if (Act_Name.ToUpper() == "RETURN" && DAC_ID != null)
                                {
                                    Top.TopUndoEnabled = true;
                                }
                                else
                                {
                                    Top.TopSaveEnabled = false;
                                    Top.TopEditEnabled = false;
                                    Top.TopNewEnabled = false;
                                    Top.TopDeleteEnabled = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
            }
        }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Numeric codes 1 to 13 for the voucher kinds. Each is paired with the display name of the
        /// same suffix in the gn_ fields below, and both sets are plain mutable statics.
        /// </summary>
        public static int gi_NORMAL = 1;
        public static int gi_RECEIVABLE = 2;
        public static int gi_PAYABLE = 3;
        public static int gi_CHQPAYMENT = 4;
        public static int gi_PRODUCTION = 5;
        public static int gi_RECEIPT = 6;
        public static int gi_FIXEDASSETS = 7;
        public static int gi_PURCHASES_PLUS = 8;
        public static int gi_SALES_PLUS = 9;
        public static int gi_INVENTORY = 10;
        public static int gi_PROVIDENT_FUND = 11;
        public static int gi_TEMPORARY_VOUCHER = 12;
        public static int gi_CANCEL_VOUCHER = 13;
        /// <summary>
        /// Display names that match the gi_ codes by suffix; for example, gi_CHQPAYMENT, which is
        /// 4, goes with "Cheque payment".
        /// </summary>
        public static string gn_NORMAL = "Normal";
        public static string gn_RECEIVABLE = "Receivable";
        public static string gn_PAYABLE = "Payable";
        public static string gn_CHQPAYMENT = "Cheque payment";
        public static string gn_PRODUCTION = "Production Challan";
        public static string gn_RECEIPT = "Receipt";
        public static string gn_FIXEDASSETS = "Fixed Assets";
        public static string gn_PURCHASES_PLUS = "Purchases";
        public static string gn_SALES_PLUS = "Sales";
        public static string gn_INVENTORY = "Inventory";
        public static string gn_PROVIDENT_FUND = "Provident Fund";
        public static string gn_TEMPORARY_VOUCHER = "Temporary Voucher";
        public static string gn_CANCEL_VOUCHER = "Cancel Voucher";
        public static decimal DocTypeCode_Invoice = 206;

        // Module, group and link indexes of the menus.
        public enum DataFilesMenuIndex { GeneralLedger = 0 }
        public enum UserGroupIndex { GLReports = 5 }
        public enum GLReportMenuIndex { CashBankBook = 25 }

    }
}

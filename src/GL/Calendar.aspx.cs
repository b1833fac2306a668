/*
 * Shows or creates a general-ledger calendar of twelve monthly periods for the year picked in
 * ddlCurrYear. When that year already has stored rows, PopulateDetail copies them into the month,
 * start and end boxes and locks them. When it has none, the form opens for entry: picking a start
 * month in ddlM1 generates twelve consecutive months, rolling into the next year after December,
 * and BindDisplayYear turns the first and last period dates into a display-year label such as 2024
 * or 2024-25. The year in use is held in the session-backed CurrentYear, which BindCurrentYear and
 * the year list's change handler write and the month generator reads. The toolbar Save runs a
 * duplicate check, then fillDataSet, which reads the boxes into a table, then Save, which inserts
 * a period-zero header row followed by one row per period.
 */
#region NameSpaces




using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iSherp_Core;
using System.Data;
using System.Data.SqlClient;
using iSherp_Core.Schema_Classes;
using GLSetup;
using iSherp_Core.GL;
using alroRex.UserControls;
#endregion
namespace alroRex.GL
{
    public partial class Calendar : System.Web.UI.Page
    {
        /// <summary>
        /// Month number, 1 to 12, that ddlM1_SelectedIndexChanged walks forward one step per
        /// period, wrapping from 12 back to 1. As an instance field it starts at zero on every
        /// request, and only that handler reads it.
        /// </summary>
        int iMonth = 0;
        /// <summary>
        /// Calendar business object used for the calendar reads and writes here: GetDataByCode
        /// looks up stored rows by year text, Insert writes one row per call, and GetYearFormat
        /// supplies the text for the year format box.
        /// </summary>
        IBLCalendar cl_bl = new GLSetup.Calendar();
        /// <summary>
        /// CurrentYear is kept in the signed-in user's session: it is the year this user selected
        /// and survives across postbacks. DispYear, code, dt1 and dt2 live for one request only.
        /// </summary>
        public static int CurrentYear { get { return iSherp_Core.Utilities.UserValue<int>("Calendar"); } set { iSherp_Core.Utilities.SetUserValue("Calendar", value); } }
        public string DispYear;
        /// <summary>
        /// Used only by BindCurrentYear, to fetch the existing years whose Cl_Year values fill the
        /// year list.
        /// </summary>
        IBLChangeYear chng_yr = new GLSetup.ChangeYear();
        /// <summary>
        /// Filled with the company code on the first load and passed to BindCompany; on postbacks
        /// it stays null, because the field is not kept between requests.
        /// </summary>
        public string code;
        /// <summary>
        /// End date of period one, set by ddlM1_SelectedIndexChanged and passed to BindDisplayYear
        /// later in that same request.
        /// </summary>
        public DateTime dt1;
        /// <summary>
        /// End date of period twelve, set in the last period step of the generator. Compared with
        /// dt1's year it decides a single or split display year; for example, an April start in
        /// 2024 gives dt1 30/04/2024 and dt2 31/03/2025.
        /// </summary>
        public DateTime dt2;
         
        #region Events

        /// <summary>
        /// Subscribes the toolbar's Save, Clear and Undo events to this page's handlers. Delegates
        /// are not carried from one request to the next, so this has to run on every request,
        /// postbacks included, before the toolbar raises a click.
        /// </summary>
        protected void addEventHandlers()
        {
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            TopControl.TopClearClicked += new EventHandler(TopClear_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
        }
        /// <summary>
        /// The Init stage comes before postback events are dispatched, so the toolbar subscriptions
        /// are in place by the time a click is handled.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        /// <summary>
        /// Runs on every request, but all of its work sits inside the first-visit check; a failure
        /// anywhere in that setup is caught below and shown with the error image.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // On postbacks the controls keep their values through view state and the change
                // and toolbar handlers do the work, so nothing is rebuilt here.
                if (!IsPostBack)
                {
                    // Starts with an empty info message and both status images hidden, so only a
                    // later step can turn one of them on.
                    Utilities.SetMessage(lblMessage, "", MessageType.Info);
                    imgerror.Visible = false;
                    imgsuccess.Visible = false;

                    // UXUtilities.Curr_Year picks the calendar that opens first; when it is null,
                    // nothing is loaded and setup goes straight to the toolbar and list steps
                    // below.
                    if (UXUtilities.Curr_Year!=null)
                    {
                        // The rows stored for that year decide the mode: any rows mean view mode
                        // with filled, locked boxes; no rows mean entry mode.
                        DataSet _ds1 = (DataSet)cl_bl.GetDataByCode(UXUtilities.Curr_Year).GetMaster();
                        if (_ds1.Tables[0].Rows.Count > 0)
                        {
                            // The stored rows are copied in first, then the year list is bound,
                            // and the stored year is selected in it by its text a few lines down.
                            PopulateDetail(_ds1);
                            BindCurrentYear();
                            lblMessage.Visible = false;
                            // FindByText returns null when the year is not listed, and IndexOf
                            // then gives -1, so the list keeps the selection it was bound with.
                            int ind = ddlCurrYear.Items.IndexOf(ddlCurrYear.Items.FindByText(UXUtilities.Curr_Year.ToString()));

                            if (ind > -1)
                            {
                                ddlCurrYear.SelectedIndex = ind;
                            }

                            // An existing calendar is locked: its start month and display year can
                            // no longer be changed, though the year list stays usable for
                            // switching to another year.
                            ddlM1.Enabled = false;
                            ddlDisYear.Enabled = false;
                        }
                        else
                        {
                            // No stored calendar for this year, so the form is blanked and opened
                            // for entry with Save and Clear enabled.
                            ClearControls();
                            EnableTextBoxes();
                            ddlDisYear.Items.Clear();
                            ddlDisYear.Items.Insert(0, "--Select--");                           
                            ddlM1.Enabled = true;
                            ddlCurrYear.Enabled = true;
                            ddlDisYear.Enabled = true;
                            TopControl.TopSaveEnabled = true;
                            // The toolbar loads after this page and its rights check turns Save off again.
                            TopControl.Load += delegate { TopControl.enableDetailMode(); };
                            TopControl.TopClearEnabled = true;
                        }
                    }

                    code = UXUtilities.CompanyCode;
                    // Save is not among the toolbar buttons hidden here; the others touched in
                    // this block are switched off on the first load.
                    TopControl.TopClearVisible = false;
                    TopControl.TopUndoVisible = false;
                    TopControl.TopNewVisible = false;
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;
                    TopControl.TopDeleteVisible = false;
                    TopControl.TopNewVisible = false;
                    TopControl.TopEditVisible = false;
                    TopControl.TopDeleteVisible = false;


                   
                    // Shows the code read just above; the company box is disabled a few lines
                    // down, so the code is visible but cannot be edited.
                    BindCompany(code);
                    // If the branch above already bound the year list, this second call takes
                    // BindCurrentYear's else path and copies the selected year into CurrentYear;
                    // otherwise it binds the list for the first time.
                    BindCurrentYear();
                    // Inserted at index 0, ahead of any display year added earlier in this
                    // request, which moves that entry down to index 1.
                    ddlDisYear.Items.Insert(0, "---Select---");
                    // The year format box is filled and then disabled together with the company
                    // box, so both are for display only.
                    txtYearFormat.Text = cl_bl.GetYearFormat();
                    txtComp.Enabled = false;
                    txtYearFormat.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // An exception ends the setup at that point; controls set before the failure keep
                // their values.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region BindData


        private void BindData(string Code)
        {
        }
        #endregion

        #region BindCompany

        /// <summary>
        /// Puts the code in txtComp; a null, empty or whitespace code leaves the box unchanged.
        /// </summary>
        private void BindCompany(string code)
        {
            if (!string.IsNullOrWhiteSpace(code))
            {
                txtComp.Text = code;
                
            }
        }
        #endregion

        #region BindCurrentYear

        /// <summary>
        /// Fills the year list once and keeps CurrentYear in step with its selection. An empty list
        /// is bound from the stored calendar years and then given one extra year after the last, so
        /// a calendar can be started for the next year. A list that already has items is not
        /// rebound, and only its selection is copied into CurrentYear. Errors are logged and shown
        /// in red on lblMessage.
        /// </summary>
        private void BindCurrentYear()
        {
            try
            {
                if (ddlCurrYear.Items.Count <= 0)
                {

                    string sFormat = string.Empty;
                    // GetMaster is cast to a DataSet whose first table carries the existing years
                    // in a Cl_Year column.
                    DataSet _ds = (DataSet)chng_yr.GetCalendarYear().GetMaster();
                    if (_ds.Tables[0] != null && _ds.Tables[0].Rows.Count > 0)
                    {
                        ddlCurrYear.DataSource = _ds.Tables[0];
                        // For a column without an expression, ToString yields the column name, so
                        // both the text and the value of each item come from Cl_Year.
                        ddlCurrYear.DataTextField = _ds.Tables[0].Columns["Cl_Year"].ToString();
                        ddlCurrYear.DataValueField = _ds.Tables[0].Columns["Cl_Year"].ToString();
                        ddlCurrYear.DataBind();

                    }
                    // Adds the year after the last listed one, or the current calendar year when
                    // nothing was bound. For example, a list of 2022 and 2023 gains 2024, and an
                    // empty result gives DateTime.Today.Year. The last item's text must be a whole
                    // number, or Convert.ToInt32 throws and the catch reports it.
                    ddlCurrYear.Items.Add((ddlCurrYear.Items.Count > 0 ? Convert.ToInt32(ddlCurrYear.Items[ddlCurrYear.Items.Count - 1].Text) + 1 : DateTime.Today.Year).ToString());
                    // The year shown is the year a start month picked next starts in, until the
                    // user picks another.
                    CurrentYear = Convert.ToInt32(ddlCurrYear.SelectedValue);
                }
                else
                {
                    // The selection is read again, since the caller may have moved it to another
                    // year after the list was bound.
                    if(ddlCurrYear.SelectedIndex<0)
                    {
                        // Only the message is set; CurrentYear keeps whatever the session already
                        // held.
                        Utilities.SetMessage(lblMessage, "Please select Current Year", MessageType.Error);
                    }
                    else
                    {
                        CurrentYear = Convert.ToInt32(ddlCurrYear.SelectedValue);
                    }
                }
                

            }
            catch (Exception ex)
            {
                // Logged first, then shown in red; if the failure came before CurrentYear was
                // assigned, the session value stays as it was.
                ErrorLogger.AddError(ex);
                lblMessage.Visible = true;
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = ex.Message;
                return;
            }
        }
        #endregion

        #region BindDisplayYear
       

        /// <summary>
        /// Rebuilds ddlDisYear with one display-year entry worked out from the first and last
        /// period dates, and selects the start year in ddlCurrYear when it is listed. When both
        /// dates share a year, the label is that year. When they differ, the label is start year
        /// plus a dash plus the end year's last two digits if PAR_YEARFORMAT is longer than four
        /// characters, and the start year alone otherwise. For example, 30/04/2024 to 31/03/2025
        /// gives 2024-25 with a long format and 2024 with a short one, and 31/01/2024 to 31/12/2024
        /// gives 2024 either way.
        /// </summary>
        private void BindDisplayYear(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                // Cleared first, so the list ends with exactly one item on success; a failure
                // after this line leaves it empty.
                ddlDisYear.Items.Clear();
                
                if (StartDate.Year == EndDate.Year)
                {
                        // GLParameters is called in both branches, but only the split-year branch
                        // below goes on to read PAR_YEARFORMAT.
                        UXUtilities.GLParameters();                        
                        ddlDisYear.Items.Insert(0, StartDate.Year.ToString());
                   
                        int ind = ddlCurrYear.Items.IndexOf(ddlCurrYear.Items.FindByText(StartDate.Year.ToString()));
                        if (ind > -1)
                        {
                            ddlCurrYear.SelectedIndex = ind;
                        }
                }
                else
                {
                    
                        UXUtilities.GLParameters();
                        string yearformat = iSherp_Core.Parameters.PAR_YEARFORMAT;

                        // The length of the format string, not its content, picks the label style.
                        if (yearformat.Length > 4)
                        {
                            // EndDate.ToString("yy") gives the last two digits of the end year,
                            // for example 25 for 2025.
                            ddlDisYear.Items.Insert(0, new ListItem(StartDate.Year.ToString() + "-" + EndDate.ToString("yy")));
                            ddlDisYear.SelectedIndex = 0;
                            // The year list is matched on the start year, because Save stores the
                            // calendar under the year list's text.
                            int ind = ddlCurrYear.Items.IndexOf(ddlCurrYear.Items.FindByText(StartDate.Year.ToString()));

                            if (ind > -1)
                            {
                                ddlCurrYear.SelectedIndex = ind;
                            }
                        }
                        else
                        {
                            ddlDisYear.Items.Insert(0, new ListItem(StartDate.Year.ToString()));
                            ddlDisYear.SelectedIndex = 0;

                            int ind = ddlCurrYear.Items.IndexOf(ddlCurrYear.Items.FindByText(StartDate.Year.ToString()));
                            if (ind > -1)
                            {
                                ddlCurrYear.SelectedIndex = ind;
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblMessage.Visible = true;
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = ex.Message;
                return;
            }
        }
        #endregion

        #region fillDataSet
        /// <summary>
        /// Reads the twelve periods off the form into a new table with the columns Month,
        /// StartDate, EndDate and Period, wrapped in a DataSet. When the start month, the year or
        /// period one's dates are missing, no table is added and the caller gets an empty DataSet.
        /// Each Period is the calendar month number parsed from the month name, so a calendar
        /// starting in April yields 4, 5 up to 12, then 1, 2, 3.
        /// </summary>
        public DataSet fillDataSet()
        {
            DataSet _getDs = new DataSet();
            try
            {
                DataRow tr;
                DataRow tr1;
                DataRow tr2;
                DataRow tr3;
                DataRow tr4;
                DataRow tr5;
                DataRow tr6;
                DataRow tr7;
                DataRow tr8;
                DataRow tr9;
                DataRow tr10;
                DataRow tr11;

                // Columns added by name alone hold strings, so the dates stay as the dd/MM/yyyy
                // text shown in the boxes until Save parses them.
                DataTable dt = new DataTable();
                dt.Columns.Add("Month");
                dt.Columns.Add("StartDate");
                dt.Columns.Add("EndDate");
                dt.Columns.Add("Period");

                // All twelve rows are created up front, but they are added to the table only
                // inside the check below.
                tr = dt.NewRow();
                tr1 = dt.NewRow();
                tr2 = dt.NewRow();
                tr3 = dt.NewRow();
                tr4 = dt.NewRow();
                tr5 = dt.NewRow();
                tr6 = dt.NewRow();
                tr7 = dt.NewRow();
                tr8 = dt.NewRow();
                tr9 = dt.NewRow();
                tr10 = dt.NewRow();
                tr11 = dt.NewRow();

                // The list texts are compared exactly, and only period one's boxes are checked for
                // emptiness; rows 2 to 12 are taken as they stand.
                if (ddlM1.SelectedItem.Text != "-Select-" && ddlCurrYear.SelectedItem.Text != "---Select Year---" && txtStart1.Text != "" && txtEnd1.Text != "")
                {
                    tr["Month"] = ddlM1.SelectedItem.Text;
                    tr["StartDate"] = txtStart1.Text;
                    tr["EndDate"] = txtEnd1.Text;                    
                    // ParseExact with MMMM turns a full month name in the current culture into its
                    // number, for example April into 4. An empty or unknown name throws
                    // FormatException, which the catch turns into an error message.
                    tr["Period"] = DateTime.ParseExact(ddlM1.SelectedItem.Text, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;
                   

                    dt.Rows.Add(tr);

                    // From row 2 on, the month name comes from the generated text boxes, while row
                    // one uses ddlM1's item text.
                    tr1["Month"] = txtM2.Text;
                    tr1["StartDate"] = txtStart2.Text;
                    tr1["EndDate"] = txtEnd2.Text;
                    
                    tr1["Period"] = DateTime.ParseExact(txtM2.Text, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;
                    


                    dt.Rows.Add(tr1);

                    tr2["Month"] = txtM3.Text;
                    tr2["StartDate"] = txtStart3.Text;
                    tr2["EndDate"] = txtEnd3.Text;

                    tr2["Period"] = DateTime.ParseExact(txtM3.Text, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;
                    dt.Rows.Add(tr2);

                    tr3["Month"] = txtM4.Text;
                    tr3["StartDate"] = txtStart4.Text;
                    tr3["EndDate"] = txtEnd4.Text;
                    tr3["Period"] = DateTime.ParseExact(txtM4.Text, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;
                    dt.Rows.Add(tr3);


                    tr4["Month"] = txtM5.Text;
                    tr4["StartDate"] = txtStart5.Text;
                    tr4["EndDate"] = txtEnd5.Text;
                    tr4["Period"] = DateTime.ParseExact(txtM5.Text, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;
                    dt.Rows.Add(tr4);

                    tr5["Month"] = txtM6.Text;
                    tr5["StartDate"] = txtStart6.Text;
                    tr5["EndDate"] = txtEnd6.Text;
                    tr5["Period"] = DateTime.ParseExact(txtM6.Text, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;
                    dt.Rows.Add(tr5);

                    tr6["Month"] = txtM7.Text;
                    tr6["StartDate"] = txtStart7.Text;
                    tr6["EndDate"] = txtEnd7.Text;
                    tr6["Period"] = DateTime.ParseExact(txtM7.Text, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;
                    dt.Rows.Add(tr6);

                    tr7["Month"] = txtM8.Text;
                    tr7["StartDate"] = txtStart8.Text;
                    tr7["EndDate"] = txtEnd8.Text;
                    tr7["Period"] = DateTime.ParseExact(txtM8.Text, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;
                    dt.Rows.Add(tr7);

                    tr8["Month"] = txtM9.Text;
                    tr8["StartDate"] = txtStart9.Text;
                    tr8["EndDate"] = txtEnd9.Text;
                    tr8["Period"] = DateTime.ParseExact(txtM9.Text, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;
                    dt.Rows.Add(tr8);

                    tr9["Month"] = txtM10.Text;
                    tr9["StartDate"] = txtStart10.Text;
                    tr9["EndDate"] = txtEnd10.Text;
                    tr9["Period"] = DateTime.ParseExact(txtM10.Text, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;
                    dt.Rows.Add(tr9);

                    tr10["Month"] = txtM11.Text;
                    tr10["StartDate"] = txtStart11.Text;
                    tr10["EndDate"] = txtEnd11.Text;
                    tr10["Period"] = DateTime.ParseExact(txtM11.Text, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;
                    dt.Rows.Add(tr10);

                    tr11["Month"] = txtM12.Text;
                    tr11["StartDate"] = txtStart12.Text;
                    tr11["EndDate"] = txtEnd12.Text;
                    tr11["Period"] = DateTime.ParseExact(txtM12.Text, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;
                    dt.Rows.Add(tr11);

                    // The table is attached only after all twelve rows are in, so an exception
                    // part way through leaves the DataSet with no tables.
                    _getDs.Tables.Add(dt);
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblMessage.Visible = true;
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = ex.Message;
                // The caller then sees no table and takes its path for an incomplete form.
                return _getDs;
            }
            return _getDs;
        }
        #endregion

        #region Save
        /// <summary>
        /// Inserts the calendar for the selected year: first one header row with period 0 and no
        /// display year, then one row per table row with its dates, month name and period number.
        /// The same GL_CALENDAR object and envelope are reused for every insert, so a field set
        /// only on the header, such as CL_CLOSED, carries into every period row. Each insert is a
        /// separate call; if one throws, the catch shows the error and turns Save off, and nothing
        /// in this method removes rows already inserted.
        /// </summary>
        protected void Save(DataSet ds)
        {
            try
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    GL_CALENDAR _GL_Cal = new GL_CALENDAR();

                    IBLCalendar _IblGL_Cal = new GLSetup.Calendar();
                    IEnvelope _IEnv = new Envelope();


                    
                    _GL_Cal.CL_DISPLAY_YEAR = null; 
                    _GL_Cal.CL_CO_CODE = Utilities.CompanyCode;
                    _GL_Cal.CL_SITE_CODE = Utilities.SiteCode;
                    
                    

                    // CL_YEAR is the year list's text, and this method relies on TopSave_Click
                    // having found no stored calendar for it.
                    _GL_Cal.CL_YEAR = ddlCurrYear.SelectedItem.Text;
                    _GL_Cal.CL_CREATEDBY =null;
                    _GL_Cal.CL_MODIFIEDBY = null;
                    _GL_Cal.CL_PER = 0;
                    _GL_Cal.CL_CLOSED = "0";
                    _GL_Cal.CL_TITLE = null;
                    _GL_Cal.CL_CLOSED_PKG = "0";
                    _GL_Cal.CL_CLOSED_PF = null;
                    // Checked after the header is built but before any insert, so an empty year
                    // writes nothing.
                    if (string.IsNullOrWhiteSpace(_GL_Cal.CL_YEAR)) throw new Exception("Current Year is Empty");
                    _IEnv.SetMaster(_GL_Cal);
                    int iresult = cl_bl.Insert(_IEnv);

                    // Select() without a filter returns all rows in table order, so the periods
                    // are inserted in the order they appear on the form.
                    foreach (DataRow Row in ds.Tables[0].Select())
                    {
                        

                        // Every period row takes the text selected in ddlDisYear at save time,
                        // which is the label BindDisplayYear set, such as 2024-25.
                        _GL_Cal.CL_DISPLAY_YEAR = ddlDisYear.SelectedItem.Text;
                        _GL_Cal.CL_CO_CODE = Utilities.CompanyCode;
                        _GL_Cal.CL_SITE_CODE = Utilities.SiteCode;
                        _GL_Cal.CL_YEAR = ddlCurrYear.SelectedItem.Text;
                        _GL_Cal.CL_CREATEDBY = UXUtilities.User_ID;
                        _GL_Cal.CL_CREATEDWHEN = System.DateTime.Now;
                        _GL_Cal.CL_MODIFIEDBY = UXUtilities.User_ID;
                        _GL_Cal.CL_MODIFIEDWHEN = DateTime.Now;
                        // DateTime.Parse reads the text with the current culture, so that culture
                        // must read dd/MM/yyyy day first for 01/04/2024 to become 1 April 2024.
                        _GL_Cal.CL_ST_DT = DateTime.Parse(Row["StartDate"].ToString());
                        
                       
                        _GL_Cal.CL_END_DT =  DateTime.Parse(Row["EndDate"].ToString());
                        // The period is the month number from fillDataSet, not the row's position:
                        // a calendar starting in April stores 4 for its first row and 3 for its
                        // last.
                        _GL_Cal.CL_PER = Convert.ToInt32(Row["Period"].ToString());

                        // The month name is stored as the title, and PopulateDetail reads it back
                        // for period one by the CL_TITLE column name.
                        _GL_Cal.CL_TITLE = Row["Month"].ToString();
                        _GL_Cal.CL_CLOSED_PKG = "0";
                        _GL_Cal.CL_CLOSED_PF = "0";

                        if (string.IsNullOrWhiteSpace(_GL_Cal.CL_YEAR)) throw new Exception("Current Year is Empty");

                        _IEnv.SetMaster(_GL_Cal);
                        int iResult = cl_bl.Insert(_IEnv);
                        // The success message is set for each row whose insert returns 1; a later
                        // row returning anything else leaves an earlier row's message in place.
                        if (iResult == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully ", MessageType.Success);
                            lblMessage.Visible = true;

                            imgsuccess.Visible = true;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;

                imgerror.Visible = true;
                // After a failure Save stays off until something turns it back on, such as Undo or
                // picking a year with no calendar.
                EnableDisableTopControl();
            }
        }
        
        #endregion
        #region EnableDisableTopControl

        void EnableDisableTopControl()
        {
            TopControl.TopSaveEnabled = false;
        }
        #endregion
        #region ClearControls

        /// <summary>
        /// Returns the entry area to blank. The display year goes back to a placeholder and the
        /// start month to its first item, every month, start and end box is emptied, and the boxes,
        /// start month and year list are enabled. The toolbar and ddlDisYear's enabled state are
        /// left for callers to set.
        /// </summary>
        void ClearControls()
        {
            try
            {
                ddlDisYear.Items.Clear();
                ddlDisYear.Items.Insert(0, "--Select--");
                
                // Setting the index in code does not raise ddlM1's change event, so no periods are
                // generated here.
                ddlM1.SelectedIndex = 0;
                txtStart1.Text = string.Empty;
                txtEnd1.Text = string.Empty;
                txtM2.Text = string.Empty;
                txtStart2.Text = string.Empty;
                txtEnd2.Text = string.Empty;
                txtM3.Text=string.Empty;
                txtStart3.Text = string.Empty;
                txtEnd3.Text = string.Empty;
                txtM4.Text = string.Empty;
                txtStart4.Text = string.Empty;
                txtEnd4.Text = string.Empty;
                txtM5.Text=string.Empty;
                txtStart5.Text = string.Empty;
                txtEnd5.Text = string.Empty;
                txtM6.Text = string.Empty;
                txtStart6.Text = string.Empty;
                txtEnd6.Text = string.Empty;
                txtM7.Text=string.Empty;
                txtStart7.Text = string.Empty;
                txtEnd7.Text = string.Empty;
                txtM8.Text = string.Empty;
                txtStart8.Text = string.Empty;
                txtEnd8.Text = string.Empty;
                txtM9.Text=string.Empty;
                txtStart9.Text = string.Empty;
                txtEnd9.Text = string.Empty;
                txtM10.Text = string.Empty;
                txtStart10.Text = string.Empty;
                txtEnd10.Text = string.Empty;
                txtM11.Text=string.Empty;
                txtStart11.Text = string.Empty;
                txtEnd11.Text = string.Empty;
                txtM12.Text = string.Empty;
                txtStart12.Text = string.Empty;
                txtEnd12.Text = string.Empty;
                EnableTextBoxes();
                ddlM1.Enabled = true;
                ddlCurrYear.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblMessage.Visible = true;
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = ex.Message;
                return;
            }

        }
        #endregion

        #region DisableTextBoxes
        /// <summary>
        /// Locks the eleven month-name boxes for periods 2 to 12 and every start and end box once a
        /// calendar is generated or loaded. Period one's month comes from ddlM1, which callers lock
        /// or unlock themselves.
        /// </summary>
        void DisableTextBoxes()
        {
            try
            {
                txtM2.Enabled = false;
                txtM3.Enabled = false;
                txtM4.Enabled = false;
                txtM5.Enabled = false;
                txtM6.Enabled = false;
                txtM7.Enabled = false;
                txtM8.Enabled = false;
                txtM9.Enabled = false;
                txtM10.Enabled = false;
                txtM11.Enabled = false;
                txtM12.Enabled = false;

                txtStart1.Enabled = false;
                txtEnd1.Enabled = false;
                txtStart2.Enabled = false;
                txtEnd2.Enabled = false;
                txtStart3.Enabled = false;
                txtEnd3.Enabled = false;
                txtStart4.Enabled = false;
                txtEnd4.Enabled = false;
                txtStart5.Enabled = false;
                txtEnd5.Enabled = false;
                txtStart6.Enabled = false;
                txtEnd6.Enabled = false;
                txtStart7.Enabled = false;
                txtEnd7.Enabled = false;
                txtStart8.Enabled = false;
                txtEnd8.Enabled = false;
                txtStart9.Enabled = false;
                txtEnd9.Enabled = false;
                txtStart10.Enabled = false;
                txtEnd10.Enabled = false;
                txtStart11.Enabled = false;
                txtEnd11.Enabled = false;
                txtStart12.Enabled = false;
                txtEnd12.Enabled = false;
                
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblMessage.Visible = true;
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = ex.Message;
                return;
            }

        }
        #endregion

        #region EnableTextBoxes
        /// <summary>
        /// Unlocks the same boxes that DisableTextBoxes locks; it is used when a year has no
        /// calendar and the form opens for entry.
        /// </summary>
        void EnableTextBoxes()
        {
            try
            {
                txtM2.Enabled = true;
                txtM3.Enabled = true;
                txtM4.Enabled = true;
                txtM5.Enabled = true;
                txtM6.Enabled = true;
                txtM7.Enabled = true;
                txtM8.Enabled = true;
                txtM9.Enabled = true;
                txtM10.Enabled = true;
                txtM11.Enabled = true;
                txtM12.Enabled = true;

                txtStart1.Enabled = true;
                txtEnd1.Enabled = true;
                txtStart2.Enabled = true;
                txtEnd2.Enabled = true;
                txtStart3.Enabled = true;
                txtEnd3.Enabled = true;
                txtStart4.Enabled = true;
                txtEnd4.Enabled = true;
                txtStart5.Enabled = true;
                txtEnd5.Enabled = true;
                txtStart6.Enabled = true;
                txtEnd6.Enabled = true;
                txtStart7.Enabled = true;
                txtEnd7.Enabled = true;
                txtStart8.Enabled = true;
                txtEnd8.Enabled = true;
                txtStart9.Enabled = true;
                txtEnd9.Enabled = true;
                txtStart10.Enabled = true;
                txtEnd10.Enabled = true;
                txtStart11.Enabled = true;
                txtEnd11.Enabled = true;
                txtStart12.Enabled = true;
                txtEnd12.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblMessage.Visible = true;
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = ex.Message;
                return;
            }

        }
        #endregion

        #region PopulateDetail
        /// <summary>
        /// Copies a stored calendar into the form. It expects at least twelve rows in period order:
        /// row 0 gives period one's title and dates, and rows 1 to 11 give the rest. Dates are read
        /// by the CL_ST_DT and CL_END_DT names and shown as dd/MM/yyyy. With fewer than twelve
        /// rows, indexing throws part way through; the catch shows the error, the boxes filled so
        /// far keep their values, and BindDisplayYear and the lock are skipped.
        /// </summary>
        protected void PopulateDetail(DataSet _dsData)
        {
            try
            {
                ddlDisYear.Items.Clear();
                // The stored display year is the list's only item until BindDisplayYear below
                // clears the list and rebuilds it from the dates.
                ddlDisYear.Items.Insert(0, _dsData.Tables[0].Rows[0]["CL_DISPLAY_YEAR"].ToString());

                // This renames whichever item is currently selected in ddlM1 to the stored title;
                // it does not select a different item.
                ddlM1.SelectedItem.Text = _dsData.Tables[0].Rows[0]["CL_TITLE"].ToString();

                DateTime dt = Convert.ToDateTime(_dsData.Tables[0].Rows[0]["CL_ST_DT"].ToString());
                txtStart1.Text = string.Format("{0:dd/MM/yyyy}", dt);

                // The local dt1 hides the field of the same name, so the field dt1 is not
                // changed here.
                DateTime dt1 = Convert.ToDateTime(_dsData.Tables[0].Rows[0]["CL_END_DT"].ToString());
                txtEnd1.Text = string.Format("{0:dd/MM/yyyy}", dt1);

                // From row 1 on, the month name is read by column position 2, unlike row 0, which
                // uses the CL_TITLE name, so the query must keep the title as the third column.
                txtM2.Text = _dsData.Tables[0].Rows[1][2].ToString();

                DateTime dt2 = Convert.ToDateTime(_dsData.Tables[0].Rows[1]["CL_ST_DT"].ToString());
                txtStart2.Text = string.Format("{0:dd/MM/yyyy}", dt2);

                DateTime dt3 = Convert.ToDateTime(_dsData.Tables[0].Rows[1]["CL_END_DT"].ToString());
                txtEnd2.Text = string.Format("{0:dd/MM/yyyy}", dt3);

                txtM3.Text = _dsData.Tables[0].Rows[2][2].ToString();

                DateTime dt4 = Convert.ToDateTime(_dsData.Tables[0].Rows[2]["CL_ST_DT"].ToString());
                txtStart3.Text = string.Format("{0:dd/MM/yyyy}", dt4);

                DateTime dt5 = Convert.ToDateTime(_dsData.Tables[0].Rows[2]["CL_END_DT"].ToString());
                txtEnd3.Text = string.Format("{0:dd/MM/yyyy}", dt5);

                txtM4.Text = _dsData.Tables[0].Rows[3][2].ToString();

                DateTime dt6 = Convert.ToDateTime(_dsData.Tables[0].Rows[3]["CL_ST_DT"].ToString());
                txtStart4.Text = string.Format("{0:dd/MM/yyyy}", dt6);

                DateTime dt7 = Convert.ToDateTime(_dsData.Tables[0].Rows[3]["CL_END_DT"].ToString());
                txtEnd4.Text = string.Format("{0:dd/MM/yyyy}", dt7);

                txtM5.Text = _dsData.Tables[0].Rows[4][2].ToString();

                DateTime dt8 = Convert.ToDateTime(_dsData.Tables[0].Rows[4]["CL_ST_DT"].ToString());
                txtStart5.Text = string.Format("{0:dd/MM/yyyy}", dt8);

                DateTime dt9 = Convert.ToDateTime(_dsData.Tables[0].Rows[4]["CL_END_DT"].ToString());
                txtEnd5.Text = string.Format("{0:dd/MM/yyyy}", dt9);

                txtM6.Text = _dsData.Tables[0].Rows[5][2].ToString();

                DateTime dt10 = Convert.ToDateTime(_dsData.Tables[0].Rows[5]["CL_ST_DT"].ToString());
                txtStart6.Text = string.Format("{0:dd/MM/yyyy}", dt10);

                DateTime dt11 = Convert.ToDateTime(_dsData.Tables[0].Rows[5]["CL_END_DT"].ToString());
                txtEnd6.Text = string.Format("{0:dd/MM/yyyy}", dt11);

                txtM7.Text = _dsData.Tables[0].Rows[6][2].ToString();

                DateTime dt12 = Convert.ToDateTime(_dsData.Tables[0].Rows[6]["CL_ST_DT"].ToString());
                txtStart7.Text = string.Format("{0:dd/MM/yyyy}", dt12);

                DateTime dt13 = Convert.ToDateTime(_dsData.Tables[0].Rows[6]["CL_END_DT"].ToString());
                txtEnd7.Text = string.Format("{0:dd/MM/yyyy}", dt13);

                txtM8.Text = _dsData.Tables[0].Rows[7][2].ToString();

                DateTime dt14 = Convert.ToDateTime(_dsData.Tables[0].Rows[7]["CL_ST_DT"].ToString());
                txtStart8.Text = string.Format("{0:dd/MM/yyyy}", dt14);

                DateTime dt15 = Convert.ToDateTime(_dsData.Tables[0].Rows[7]["CL_END_DT"].ToString());
                txtEnd8.Text = string.Format("{0:dd/MM/yyyy}", dt15);

                txtM9.Text = _dsData.Tables[0].Rows[8][2].ToString();

                DateTime dt16 = Convert.ToDateTime(_dsData.Tables[0].Rows[8]["CL_ST_DT"].ToString());
                txtStart9.Text = string.Format("{0:dd/MM/yyyy}", dt16);

                DateTime dt17 = Convert.ToDateTime(_dsData.Tables[0].Rows[8]["CL_END_DT"].ToString());
                txtEnd9.Text = string.Format("{0:dd/MM/yyyy}", dt17);

                txtM10.Text = _dsData.Tables[0].Rows[9][2].ToString();

                DateTime dt18 = Convert.ToDateTime(_dsData.Tables[0].Rows[9]["CL_ST_DT"].ToString());
                txtStart10.Text = string.Format("{0:dd/MM/yyyy}", dt18);

                DateTime dt19 = Convert.ToDateTime(_dsData.Tables[0].Rows[9]["CL_END_DT"].ToString());
                txtEnd10.Text = string.Format("{0:dd/MM/yyyy}", dt19);

                txtM11.Text = _dsData.Tables[0].Rows[10][2].ToString();

                DateTime dt20 = Convert.ToDateTime(_dsData.Tables[0].Rows[10]["CL_ST_DT"].ToString());
                txtStart11.Text = string.Format("{0:dd/MM/yyyy}", dt20);

                DateTime dt21 = Convert.ToDateTime(_dsData.Tables[0].Rows[10]["CL_END_DT"].ToString());
                txtEnd11.Text = string.Format("{0:dd/MM/yyyy}", dt21);

                txtM12.Text = _dsData.Tables[0].Rows[11][2].ToString();

                DateTime dt22 = Convert.ToDateTime(_dsData.Tables[0].Rows[11]["CL_ST_DT"].ToString());
                txtStart12.Text = string.Format("{0:dd/MM/yyyy}", dt22);

                DateTime dt23 = Convert.ToDateTime(_dsData.Tables[0].Rows[11]["CL_END_DT"].ToString());
                txtEnd12.Text = string.Format("{0:dd/MM/yyyy}", dt23);
                // Period one's start date and period twelve's end date decide the label. Period
                // one starts and ends in the same year, so this gives the same result as the
                // generator, which passes period one's end date.
                BindDisplayYear(dt, dt23);
                DisableTextBoxes();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblMessage.Visible = true;
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = ex.Message;
                return;
            }
        }
        #endregion

        #region ddlM1_SelectedIndexChanged
        /// <summary>
        /// Generates all twelve periods from the start month picked in ddlM1 and the stored
        /// CurrentYear. Each period after the first is one month on from the one before; after
        /// December the month wraps to January and the year rises by one. Start dates are the 1st
        /// and end dates the last day of the month, written as dd/MM/yyyy. BindDisplayYear then
        /// sets the label and the boxes are locked.
        /// </summary>
        protected void ddlM1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A local copy of the selected year: the December roll-over below raises it for this
            // generation only, so picking a start month again starts from the selected year.
            int CurrentYear = Calendar.CurrentYear;
            try
            {
                // ddlM1's value is the month number. A value outside 1 to 12 makes the DateTime
                // constructor below throw, and the catch reports it. For example, value 11 with
                // year 2024 starts the calendar at November 2024.
                iMonth = Convert.ToInt32(ddlM1.SelectedValue.ToString());
                if(CurrentYear<=0)
                {
                    Utilities.SetMessage(lblMessage, "Please select Current Year", MessageType.Error);
                }
                else
                {
                    DateTime FirstDayOfTheMonth = new DateTime(CurrentYear, iMonth, 1);
                    string b = FirstDayOfTheMonth.ToString("MMMM");
                    DateTime dt = new DateTime(FirstDayOfTheMonth.Year, FirstDayOfTheMonth.Month, 1);
                    txtStart1.Text = string.Format("{0:dd/MM/yyyy}", dt);
                    // This assigns the field dt1, so the end date of period one is kept for
                    // the call to BindDisplayYear further down. Its year, not the start date's,
                    // decides whether the display year is a single year or a split year.
                    dt1 = dt.AddMonths(1).AddDays(-1);
                    txtEnd1.Text = string.Format("{0:dd/MM/yyyy}", dt1);
                    // Each of the eleven blocks below follows the same rule on iMonth: below 12 it
                    // steps to the next month of the current year, and at 12 it wraps to January
                    // of the following year. For example, a November 2024 start gives December
                    // 2024 for period 2, then a wrap to January 2025 for period 3.
                    if (iMonth < 12)
                    {
                        DateTime FirstDayOfTheMonth1 = new DateTime(CurrentYear, iMonth + 1, 1);
                        string c = FirstDayOfTheMonth1.ToString("MMMM");
                        txtM2.Text = c;
                        DateTime dt2 = new DateTime(FirstDayOfTheMonth1.Year, FirstDayOfTheMonth1.Month, 1);
                        txtStart2.Text = string.Format("{0:dd/MM/yyyy}", dt2);
                        // AddMonths(1).AddDays(-1) on the first of a month gives its last day:
                        // February 2024 ends on 29/02/2024 and February 2025 on 28/02/2025.
                        DateTime dt3 = dt2.AddMonths(1).AddDays(-1);
                        txtEnd2.Text = string.Format("{0:dd/MM/yyyy}", dt3);
                        iMonth = iMonth + 1;

                    }
                    else
                    {
                        // The previous month was December, so January is named from CurrentYear,
                        // the start date uses Year + 1, and CurrentYear is then raised so that the
                        // later blocks stay in the new year.
                        iMonth = 1;
                        DateTime FirstDayOfTheMonth1 = new DateTime(CurrentYear, iMonth, 1);
                        string c = FirstDayOfTheMonth1.ToString("MMMM");
                        txtM2.Text = c;
                        DateTime dt2 = new DateTime(FirstDayOfTheMonth1.Year + 1, FirstDayOfTheMonth1.Month, 1);
                        txtStart2.Text = string.Format("{0:dd/MM/yyyy}", dt2);
                        DateTime dt3 = dt2.AddMonths(1).AddDays(-1);
                        txtEnd2.Text = string.Format("{0:dd/MM/yyyy}", dt3);
                        iMonth = 1;
                        // This raises the local copy only; the selected year is kept unchanged.
                        CurrentYear = CurrentYear + 1;

                    }


                    // Period 3 and each block after it read the iMonth and CurrentYear left by the
                    // block before, so the blocks must run in this order.
                    if (iMonth < 12)
                    {
                        DateTime FirstDayOfTheMonth2 = new DateTime(CurrentYear, iMonth + 1, 1);
                        string d = FirstDayOfTheMonth2.ToString("MMMM");
                        txtM3.Text = d;
                        DateTime dt4 = new DateTime(FirstDayOfTheMonth2.Year, FirstDayOfTheMonth2.Month, 1);
                        txtStart3.Text = string.Format("{0:dd/MM/yyyy}", dt4);
                        DateTime dt5 = dt4.AddMonths(1).AddDays(-1);
                        txtEnd3.Text = string.Format("{0:dd/MM/yyyy}", dt5);
                        iMonth = iMonth + 1;

                    }
                    else
                    {
                        iMonth = 1;
                        DateTime FirstDayOfTheMonth2 = new DateTime(CurrentYear, iMonth, 1);
                        string d = FirstDayOfTheMonth2.ToString("MMMM");
                        txtM3.Text = d;
                        DateTime dt4 = new DateTime(FirstDayOfTheMonth2.Year + 1, FirstDayOfTheMonth2.Month, 1);
                        txtStart3.Text = string.Format("{0:dd/MM/yyyy}", dt4);
                        DateTime dt5 = dt4.AddMonths(1).AddDays(-1);
                        txtEnd3.Text = string.Format("{0:dd/MM/yyyy}", dt5);
                        iMonth = 1;
                        CurrentYear = CurrentYear + 1;
                    }


                    // Continuing the November 2024 example, iMonth is 1 and the local year is 2025
                    // here, so period 4 is February 2025.
                    if (iMonth < 12)
                    {
                        DateTime FirstDayOfTheMonth3 = new DateTime(CurrentYear, iMonth + 1, 1);
                        string e1 = FirstDayOfTheMonth3.ToString("MMMM");
                        txtM4.Text = e1;
                        DateTime dt6 = new DateTime(FirstDayOfTheMonth3.Year, FirstDayOfTheMonth3.Month, 1);
                        txtStart4.Text = string.Format("{0:dd/MM/yyyy}", dt6);
                        DateTime dt7 = dt6.AddMonths(1).AddDays(-1);
                        txtEnd4.Text = string.Format("{0:dd/MM/yyyy}", dt7);
                        iMonth = iMonth + 1;

                    }
                    else
                    {

                        iMonth = 1;
                        DateTime FirstDayOfTheMonth3 = new DateTime(CurrentYear, iMonth, 1);
                        string e1 = FirstDayOfTheMonth3.ToString("MMMM");
                        txtM4.Text = e1;
                        DateTime dt6 = new DateTime(FirstDayOfTheMonth3.Year + 1, FirstDayOfTheMonth3.Month, 1);
                        txtStart4.Text = string.Format("{0:dd/MM/yyyy}", dt6);
                        DateTime dt7 = dt6.AddMonths(1).AddDays(-1);
                        txtEnd4.Text = string.Format("{0:dd/MM/yyyy}", dt7);
                        iMonth = 1;
                        CurrentYear = CurrentYear + 1;
                    }


                    if (iMonth < 12)
                    {
                        DateTime FirstDayOfTheMonth4 = new DateTime(CurrentYear, iMonth + 1, 1);
                        string f = FirstDayOfTheMonth4.ToString("MMMM");
                        txtM5.Text = f;
                        DateTime dt8 = new DateTime(FirstDayOfTheMonth4.Year, FirstDayOfTheMonth4.Month, 1);
                        txtStart5.Text = string.Format("{0:dd/MM/yyyy}", dt8);
                        DateTime dt9 = dt8.AddMonths(1).AddDays(-1);
                        txtEnd5.Text = string.Format("{0:dd/MM/yyyy}", dt9);
                        iMonth = iMonth + 1;

                    }
                    else
                    {

                        iMonth = 1;
                        DateTime FirstDayOfTheMonth4 = new DateTime(CurrentYear, iMonth, 1);
                        string f = FirstDayOfTheMonth4.ToString("MMMM");
                        txtM5.Text = f;
                        DateTime dt8 = new DateTime(FirstDayOfTheMonth4.Year + 1, FirstDayOfTheMonth4.Month, 1);
                        txtStart5.Text = string.Format("{0:dd/MM/yyyy}", dt8);
                        DateTime dt9 = dt8.AddMonths(1).AddDays(-1);
                        txtEnd5.Text = string.Format("{0:dd/MM/yyyy}", dt9);
                        iMonth = 1;
                        CurrentYear = CurrentYear + 1;
                    }


                    if (iMonth < 12)
                    {
                        DateTime FirstDayOfTheMonth5 = new DateTime(CurrentYear, iMonth + 1, 1);
                        string g = FirstDayOfTheMonth5.ToString("MMMM");
                        txtM6.Text = g;
                        DateTime dt10 = new DateTime(FirstDayOfTheMonth5.Year, FirstDayOfTheMonth5.Month, 1);
                        txtStart6.Text = string.Format("{0:dd/MM/yyyy}", dt10);
                        DateTime dt11 = dt10.AddMonths(1).AddDays(-1);
                        txtEnd6.Text = string.Format("{0:dd/MM/yyyy}", dt11);
                        iMonth = iMonth + 1;

                    }
                    else
                    {

                        iMonth = 1;
                        DateTime FirstDayOfTheMonth5 = new DateTime(CurrentYear, iMonth, 1);
                        string g = FirstDayOfTheMonth5.ToString("MMMM");
                        txtM6.Text = g;
                        DateTime dt10 = new DateTime(FirstDayOfTheMonth5.Year + 1, FirstDayOfTheMonth5.Month, 1);
                        txtStart6.Text = string.Format("{0:dd/MM/yyyy}", dt10);
                        DateTime dt11 = dt10.AddMonths(1).AddDays(-1);
                        txtEnd6.Text = string.Format("{0:dd/MM/yyyy}", dt11);
                        iMonth = 1;
                        CurrentYear = CurrentYear + 1;
                    }


                    if (iMonth < 12)
                    {
                        DateTime FirstDayOfTheMonth6 = new DateTime(CurrentYear, iMonth + 1, 1);
                        string h = FirstDayOfTheMonth6.ToString("MMMM");
                        txtM7.Text = h;
                        DateTime dt12 = new DateTime(FirstDayOfTheMonth6.Year, FirstDayOfTheMonth6.Month, 1);
                        txtStart7.Text = string.Format("{0:dd/MM/yyyy}", dt12);
                        DateTime dt13 = dt12.AddMonths(1).AddDays(-1);
                        txtEnd7.Text = string.Format("{0:dd/MM/yyyy}", dt13);
                        iMonth = iMonth + 1;

                    }
                    else
                    {

                        iMonth = 1;
                        DateTime FirstDayOfTheMonth6 = new DateTime(CurrentYear, iMonth, 1);
                        string h = FirstDayOfTheMonth6.ToString("MMMM");
                        txtM7.Text = h;
                        DateTime dt12 = new DateTime(FirstDayOfTheMonth6.Year + 1, FirstDayOfTheMonth6.Month, 1);
                        txtStart7.Text = string.Format("{0:dd/MM/yyyy}", dt12);
                        DateTime dt13 = dt12.AddMonths(1).AddDays(-1);
                        txtEnd7.Text = string.Format("{0:dd/MM/yyyy}", dt13);
                        iMonth = 1;
                        CurrentYear = CurrentYear + 1;
                    }


                    if (iMonth < 12)
                    {
                        DateTime FirstDayOfTheMonth7 = new DateTime(CurrentYear, iMonth + 1, 1);
                        string k = FirstDayOfTheMonth7.ToString("MMMM");
                        txtM8.Text = k;
                        DateTime dt14 = new DateTime(FirstDayOfTheMonth7.Year, FirstDayOfTheMonth7.Month, 1);
                        txtStart8.Text = string.Format("{0:dd/MM/yyyy}", dt14);
                        DateTime dt15 = dt14.AddMonths(1).AddDays(-1);
                        txtEnd8.Text = string.Format("{0:dd/MM/yyyy}", dt15);
                        iMonth = iMonth + 1;

                    }
                    else
                    {

                        iMonth = 1;
                        DateTime FirstDayOfTheMonth7 = new DateTime(CurrentYear, iMonth, 1);
                        string k = FirstDayOfTheMonth7.ToString("MMMM");
                        txtM8.Text = k;
                        DateTime dt14 = new DateTime(FirstDayOfTheMonth7.Year + 1, FirstDayOfTheMonth7.Month, 1);
                        txtStart8.Text = string.Format("{0:dd/MM/yyyy}", dt14);
                        DateTime dt15 = dt14.AddMonths(1).AddDays(-1);
                        txtEnd8.Text = string.Format("{0:dd/MM/yyyy}", dt15);
                        iMonth = 1;
                        CurrentYear = CurrentYear + 1;
                    }


                    if (iMonth < 12)
                    {
                        DateTime FirstDayOfTheMonth8 = new DateTime(CurrentYear, iMonth + 1, 1);
                        string l = FirstDayOfTheMonth8.ToString("MMMM");
                        txtM9.Text = l;
                        DateTime dt16 = new DateTime(FirstDayOfTheMonth8.Year, FirstDayOfTheMonth8.Month, 1);
                        txtStart9.Text = string.Format("{0:dd/MM/yyyy}", dt16);
                        DateTime dt17 = dt16.AddMonths(1).AddDays(-1);
                        txtEnd9.Text = string.Format("{0:dd/MM/yyyy}", dt17);
                        iMonth = iMonth + 1;

                    }
                    else
                    {

                        iMonth = 1;
                        DateTime FirstDayOfTheMonth8 = new DateTime(CurrentYear, iMonth, 1);
                        string l = FirstDayOfTheMonth8.ToString("MMMM");
                        txtM9.Text = l;
                        DateTime dt16 = new DateTime(FirstDayOfTheMonth8.Year + 1, FirstDayOfTheMonth8.Month, 1);
                        txtStart9.Text = string.Format("{0:dd/MM/yyyy}", dt16);
                        DateTime dt17 = dt16.AddMonths(1).AddDays(-1);
                        txtEnd9.Text = string.Format("{0:dd/MM/yyyy}", dt17);
                        iMonth = 1;
                        CurrentYear = CurrentYear + 1;
                    }


                    if (iMonth < 12)
                    {
                        DateTime FirstDayOfTheMonth9 = new DateTime(CurrentYear, iMonth + 1, 1);
                        string m = FirstDayOfTheMonth9.ToString("MMMM");
                        txtM10.Text = m;
                        DateTime dt18 = new DateTime(FirstDayOfTheMonth9.Year, FirstDayOfTheMonth9.Month, 1);
                        txtStart10.Text = string.Format("{0:dd/MM/yyyy}", dt18);
                        DateTime dt19 = dt18.AddMonths(1).AddDays(-1);
                        txtEnd10.Text = string.Format("{0:dd/MM/yyyy}", dt19);
                        iMonth = iMonth + 1;

                    }
                    else
                    {

                        iMonth = 1;
                        DateTime FirstDayOfTheMonth9 = new DateTime(CurrentYear, iMonth, 1);
                        string m = FirstDayOfTheMonth9.ToString("MMMM");
                        txtM10.Text = m;
                        DateTime dt18 = new DateTime(FirstDayOfTheMonth9.Year + 1, FirstDayOfTheMonth9.Month, 1);
                        txtStart10.Text = string.Format("{0:dd/MM/yyyy}", dt18);
                        DateTime dt19 = dt18.AddMonths(1).AddDays(-1);
                        txtEnd10.Text = string.Format("{0:dd/MM/yyyy}", dt19);
                        iMonth = 1;
                        CurrentYear = CurrentYear + 1;
                    }
                    if (iMonth < 12)
                    {
                        DateTime FirstDayOfTheMonth10 = new DateTime(CurrentYear, iMonth + 1, 1);
                        string n = FirstDayOfTheMonth10.ToString("MMMM");
                        txtM11.Text = n;
                        DateTime dt20 = new DateTime(FirstDayOfTheMonth10.Year, FirstDayOfTheMonth10.Month, 1);
                        txtStart11.Text = string.Format("{0:dd/MM/yyyy}", dt20);
                        DateTime dt21 = dt20.AddMonths(1).AddDays(-1);
                        txtEnd11.Text = string.Format("{0:dd/MM/yyyy}", dt21);
                        iMonth = iMonth + 1;

                    }
                    else
                    {

                        iMonth = 1;
                        DateTime FirstDayOfTheMonth10 = new DateTime(CurrentYear, iMonth, 1);
                        string n = FirstDayOfTheMonth10.ToString("MMMM");
                        txtM11.Text = n;
                        DateTime dt20 = new DateTime(FirstDayOfTheMonth10.Year + 1, FirstDayOfTheMonth10.Month, 1);
                        txtStart11.Text = string.Format("{0:dd/MM/yyyy}", dt20);
                        DateTime dt21 = dt20.AddMonths(1).AddDays(-1);
                        txtEnd11.Text = string.Format("{0:dd/MM/yyyy}", dt21);
                        iMonth = 1;
                        CurrentYear = CurrentYear + 1;
                    }
                    // With a January start, this block gives December of the same year and no
                    // block wraps, so dt1 and dt2 share a year and the label is a single year.
                    if (iMonth < 12)
                    {
                        DateTime FirstDayOfTheMonth11 = new DateTime(CurrentYear, iMonth + 1, 1);
                        string p = FirstDayOfTheMonth11.ToString("MMMM");
                        txtM12.Text = p;
                        DateTime dt22 = new DateTime(FirstDayOfTheMonth11.Year, FirstDayOfTheMonth11.Month, 1);
                        txtStart12.Text = string.Format("{0:dd/MM/yyyy}", dt22);
                        DateTime dt23 = dt22.AddMonths(1).AddDays(-1);
                        // The field dt2 takes the end of period 12. Together with dt1 it sets the
                        // display year label.
                        dt2 = dt23;
                        txtEnd12.Text = string.Format("{0:dd/MM/yyyy}", dt23);

                        iMonth = iMonth + 1;

                    }
                    else
                    {
                        // Reached when period 11 was December, which happens for a February start;
                        // period 12 is then January of the next year.
                        iMonth = 1;
                        DateTime FirstDayOfTheMonth11 = new DateTime(CurrentYear, iMonth, 1);
                        string p = FirstDayOfTheMonth11.ToString("MMMM");
                        txtM12.Text = p;
                        DateTime dt22 = new DateTime(FirstDayOfTheMonth11.Year + 1, FirstDayOfTheMonth11.Month, 1);
                        txtStart12.Text = string.Format("{0:dd/MM/yyyy}", dt22);
                        DateTime dt23 = dt22.AddMonths(1).AddDays(-1);
                        dt2 = dt23;
                        txtEnd12.Text = string.Format("{0:dd/MM/yyyy}", dt23);
                        iMonth = 1;
                        CurrentYear = CurrentYear + 1;
                    }

                    // dt1 and dt2 are the fields set above in this request. Any start month other
                    // than January gives them different years, and so a split label.
                    BindDisplayYear(dt1, dt2);
                    // The generated months and dates are locked, but ddlM1 is not, so picking
                    // another month regenerates everything from the stored year.
                    DisableTextBoxes();
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblMessage.Visible = true;
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = ex.Message;
                return;
            }
        }


        #endregion

        void disable()
        {
        }

        

        #region ddlCurrYear_SelectedIndexChanged
        /// <summary>
        /// Switches the form to the newly picked year. It stores the year in CurrentYear, then
        /// either loads that year's calendar and locks it, or blanks the form for entry with Save
        /// and Clear enabled.
        /// </summary>
        protected void ddlCurrYear_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                // SelectedValue must be a numeric year. This sets the CurrentYear that the
                // date generation starts from.
                CurrentYear =Convert.ToInt32(ddlCurrYear.SelectedValue);
                
                // The lookup uses the item's text. BindCurrentYear binds text and value from the
                // same column, and its added year uses one string for both, so text and value hold
                // the same year.
                DataSet _ds1 = (DataSet)cl_bl.GetDataByCode(ddlCurrYear.SelectedItem.Text).GetMaster();
                if (_ds1.Tables[0].Rows.Count > 0)
                {
                    PopulateDetail(_ds1);
                    ddlM1.Enabled = false;
                    ddlDisYear.Enabled = false;
                }
                else
                {
                    // ClearControls already re-enables the boxes and the two lists; the calls
                    // below add the display year list and the toolbar.
                    ClearControls();
                    EnableTextBoxes();
                    ddlDisYear.Items.Clear();
                    ddlDisYear.Items.Insert(0, "--Select--");

                    ddlM1.Enabled = true;
                    ddlCurrYear.Enabled = true;
                    ddlDisYear.Enabled = true;
                    TopControl.TopSaveEnabled = true;
                    // On a postback the toolbar has loaded already: its Save is turned on here.
                    TopControl.enableDetailMode();
                    TopControl.TopClearEnabled = true;
                    // Clears any message left from an earlier save or load, so the blank form
                    // starts without one.
                    lblMessage.Text = string.Empty;
                    imgsuccess.Visible = false;
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblMessage.Visible = true;
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = ex.Message;
                return;
            }
        }
        #endregion

        #region
        protected void ddlDisYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Kept for this request only.
            DispYear = ddlDisYear.SelectedItem.Text;
        }
        #endregion

        #region Events

        #region TopUndo_Click

        /// <summary>
        /// Discards what is on the form and reopens it for entry under the same selected year;
        /// CurrentYear and ddlCurrYear are left as they are. Save is turned back on, including
        /// after a failed save switched it off.
        /// </summary>
        protected void TopUndo_Click(object sender, EventArgs e)
        {
            ClearControls();
            EnableTextBoxes();
            ddlM1.Enabled = true;
            ddlDisYear.Enabled = true;
            ddlDisYear.Items.Clear();
            ddlDisYear.Items.Insert(0, "--Select--");
            TopControl.TopClearEnabled = true;
            TopControl.TopSaveEnabled = true;
        }
        #endregion

        #region TopClear_Click

        /// <summary>
        /// Blanks and unlocks only the entry area; the toolbar buttons and the display year list's
        /// enabled state are left as they were.
        /// </summary>
        protected void TopClear_Click(object sender, EventArgs e)
        {
            ClearControls();
        }
        #endregion


        #region TopSave_Click
        /// <summary>
        /// Guards and runs a save. A year that already has stored rows is refused as a duplicate;
        /// otherwise fillDataSet reads the form and Save inserts it. A DataSet with no table means
        /// the form was incomplete or could not be parsed.
        /// </summary>
        protected void TopSave_Click(object sender, EventArgs e)
        {
            DataSet _ds1 = (DataSet)cl_bl.GetDataByCode(ddlCurrYear.SelectedItem.Text).GetMaster();
            // The duplicate check uses the same lookup as loading, keyed on the year list's text.
            if (_ds1.Tables[0].Rows.Count > 0)
            {
                lblMessage.Visible = true;
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = "Save Unsuccessful: Duplicate Calendar";
            }
            else
            {
                DataSet _ds = fillDataSet();
                // fillDataSet returns no table at all when its entry check fails or parsing
                // throws.
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        Save(_ds);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No Record Found", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "Please Enter Record First", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
        }
        #endregion


        #endregion

    }
}

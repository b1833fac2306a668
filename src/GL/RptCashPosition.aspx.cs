/*
 * Builds the Cash/Bank Position report page: it picks default account, cost-centre, date and
 * currency filters, checks them, and hands the finished Crystal report to the browser. On the
 * first request Page_Load fills the defaults and saves the account level widths in Session and the
 * reporting currencies in ViewState. Later postbacks read both back. PrintButton_Click runs
 * Validations, then GetSetvalue, which builds two parameterised filters for CB.RptCashPosition. It
 * then adds masked account and cost-centre codes to each row, loads the report, stores it in
 * Session under a new GUID and passes that GUID to client script. Page_Load must run in the
 * session before a print, because the account masks read Session["LevelWidth"].
 */
namespace alroRex.GL
{
    using iSherp_Core;
    using iSherp_Core.GL;
    using iSherp_Core.GL.IControllers;
    using iSherp_Core.GL.Domain;
    using iSherp_Core.GL.Reports.Controllers;
    using iSherp_Core.GL.Reports.Main_Reports;
    using iSherp_Core.GL.Reports.Main_Reports.Domain;
    using System;
    using System.Configuration;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Data;
    using CrystalDecisions.Shared;
    using alroRex;
    using alroRex.UserControls.CheckLists;
    using SNF;
    using System.Data.OleDb;
    using Telerik.Web.UI;
    using System.Linq;
    using GLSetup;
    using GLSetup.Reports.Main_Reports;

    public class CashBankPosition : System.Web.UI.Page
    {
        /// <summary>
        /// ASP.NET binds these protected fields to the markup controls that have the same IDs, so
        /// renaming a field or an ID on only one side breaks that binding.
        /// </summary>
        protected System.Web.UI.WebControls.Button PrintButton;
        protected System.Web.UI.UpdatePanel UpdatePanel;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label LblCode;
        protected alroRex.UserControls.CheckLists.ChartOfAccountCheckList FromCOACode;
        protected System.Web.UI.WebControls.TextBox FromAccTitle;
        protected System.Web.UI.WebControls.Label LblTo;
        protected alroRex.UserControls.CheckLists.ChartOfAccountCheckList ToCOde;
        protected System.Web.UI.WebControls.TextBox ToCOATitle;
        protected System.Web.UI.WebControls.RadioButtonList RBCC;
        protected System.Web.UI.WebControls.Label From;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList COCFrom;
        protected System.Web.UI.WebControls.TextBox titleFromCC;
        protected System.Web.UI.WebControls.Label To;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList COCTo;
        protected System.Web.UI.WebControls.TextBox titleToCC;
        protected System.Web.UI.WebControls.Label Label1;
        protected Telerik.Web.UI.RadDatePicker FromDate;
        protected System.Web.UI.WebControls.Label Label3;
        protected Telerik.Web.UI.RadDatePicker ToDate;
        protected System.Web.UI.WebControls.RadioButtonList RBPosted;
        protected System.Web.UI.WebControls.RadioButtonList RBVerified;
        protected System.Web.UI.WebControls.Label Footer;
        protected System.Web.UI.WebControls.TextBox Footer1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox Footer2;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox Footer3;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.TextBox Footer4;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.TextBox Footer5;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.TextBox Footer6;
        protected System.Web.UI.WebControls.Label lblDataEntr;
        protected System.Web.UI.WebControls.DropDownList ddl_Currency;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.DropDownList ddl_ShowData;
        protected System.Web.UI.WebControls.RadioButtonList RBNonZero;
        protected System.Web.UI.WebControls.CheckBox CheckBox;
       
        /// <summary>
        /// ASP.NET builds a new page object for each request, so these business objects are created
        /// again every time and keep no state between postbacks.
        /// </summary>
        IDBVoucherEntry _VoucherEntry = new VoucherEntry();
        IBLCashBank CB = new CashBank_BL();
        IBLCalendar _calendar = new GLSetup.Calendar();
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        IBLWithHoldingTax _TCBL = new WithHoldingTax();
       
        IBLCostOfCenters CC = new GLSetup.CostCenters();
        IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
       
     


        /// <summary>
        /// The code before the IsPostBack test runs on every request, postbacks included. The
        /// defaults inside the test run only on the first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Cash/Bank Position";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5,26);
            UXUtilities.ShowGroups(Master, 0);
            // The message is cleared on each request, so an error shown by an earlier postback
            // goes away unless the current handler sets it again.
            Utilities.SetMessage(lblMessage, "", MessageType.Notify);
            imgerror.Visible = false;

            // Defaults are set only on the first load, so on a postback the user's choices,
            // restored from view state, are not overwritten before the click handlers read them.
            if (!IsPostBack)
            {

                // Any exception in this block is logged and swallowed, and every default after the
                // failing step stays unset. For example, if FromBankCode returns no rows, Rows[0]
                // throws and the footers are never filled.
                try
                {

                    // The cost-centre pickers start disabled and blank, which is the same state
                    // RBCC_SelectedIndexChanged sets for value "0".
                    COCTo.modalEnabled(false);
                    COCFrom.modalEnabled(false);
                    titleFromCC.Enabled = false;
                    titleToCC.Enabled = false;
                    titleToCC.Text = "";
                    titleFromCC.Text = "";
                    COCFrom.Text = "";
                    COCTo.Text = "";
                    DateTime currentTime = DateTime.Now;
                    // The range defaults to the current month. For any day in February of a leap
                    // year, the first day is 1 Feb, and 1 Mar minus one day gives 29 Feb.
                    DateTime firstDayOfMonth = new DateTime(currentTime.Year,
                                                          currentTime.Month,
                                                          1);
                    DateTime lastDayOfMonth = firstDayOfMonth.AddMonths(1)
                                                   .AddDays(-1);

                    FromDate.SelectedDate = Convert.ToDateTime(firstDayOfMonth);
                    ToDate.SelectedDate = Convert.ToDateTime(lastDayOfMonth);

                    // The reporting currencies go into ViewState through the _dsReportingCurrency
                    // property. GetSetvalue reads them on a later postback to turn a currency
                    // title back into its CR_CODE.
                    _dsReportingCurrency = (DataSet)_VoucherEntry.GetGLConfigureCurrencies().GetMaster();
                    DataSet ds = (DataSet)_blFC.GetGLRptConfigureCurrencies().GetMaster();
                    // ddl_ShowData is bound only when GL_CURRRATE has rows. If it is empty, the
                    // list has no items and PrintButton_Click fails on SelectedItem.
                    if (ds.Tables["GL_CURRRATE"].Rows.Count > 0)
                    {
                        ddl_ShowData.DataSource = ds;
                        ddl_ShowData.DataTextField = "CR_TITLE";
                        ddl_ShowData.DataBind();
                    }
                    if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 0)
                    {
                        ddl_Currency.DataSource = _dsReportingCurrency;
                        ddl_Currency.DataTextField = "CR_TITLE";
                        ddl_Currency.DataBind();
                    }
                    // "All Currencies" is inserted after binding, so it always sits at index 0.
                    // GetSetvalue treats index 0 as "no currency filter".
                    ddl_Currency.Items.Insert(0, new ListItem("All Currencies"));
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    imgsuccess.Visible = false;

                    // Column 0 of the first row of each result is used as the default account code
                    // and column 1 as its title, for the "from" and "to" ends of the account
                    // range.
                    var fromoacode = (DataSet)CB.FromBankCode().GetMaster();
                    var fromcocode = (DataSet)CB.ToBankCode().GetMaster();

                    string frmcoa = fromoacode.Tables[0].Rows[0][0].ToString();
                    string title = fromoacode.Tables[0].Rows[0][1].ToString();
                    FromCOACode.Text = "";
                    FromAccTitle.Text = title;


                    // The array created here is replaced at once by the returned widths.
                    // Session["LevelWidth"] is what PrintButton_Click later uses to mask each
                    // account code.
                    int[] cocLevels = new int[31];
                    cocLevels = _bl.GetCOALevelsWidth();
                    Session["LevelWidth"] = cocLevels;

                    // The account record is fetched to read its CA_LVL level, which GenerateMask
                    // needs together with the level widths.
                    DataSet ds1 = (DataSet)_bl.GetDataByCode(frmcoa).GetMaster();
                    string coalevelString = "";
                    string frmcacode = fromcocode.Tables[0].Rows[0][0].ToString();
                    string title1 = fromcocode.Tables[0].Rows[0][1].ToString();
                    ToCOATitle.Text = title1;

                    int[] coalevelWidth = new int[31];
                    coalevelWidth = _bl.GetCOALevelsWidth();
                    Session["LevelWidth1"] = coalevelWidth;

                    DataSet ds2 = (DataSet)_bl.GetDataByCode(frmcacode).GetMaster();
                    string coalevelString2 = "";
                    // The two configuration entries decide how CA_LVL is read. With the first
                    // entry it goes through Convert.ToInt32, and with the second it is taken as
                    // raw text. If both exist, the second assignment wins. If neither exists, the
                    // level strings stay empty, int.Parse below throws, and the catch logs the
                    // error.
                    string connString = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                    string OracleconnString = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                    if (connString != null)
                    {
                        coalevelString = Convert.ToInt32(ds1.Tables[0].Rows[0]["CA_LVL"]).ToString();
                        coalevelString2 = Convert.ToInt32(ds2.Tables[0].Rows[0]["CA_LVL"]).ToString();
                    }
                    if (OracleconnString != null)
                    {
                        coalevelString = ds1.Tables[0].Rows[0]["CA_LVL"].ToString();
                        coalevelString2 = ds2.Tables[0].Rows[0]["CA_LVL"].ToString();
                    }

                    // GenerateMask takes the raw code, its level and the per-level widths and
                    // returns the masked form that is shown in the pickers. GetSetvalue later
                    // strips the dashes from that form before querying.
                    string maskCash = Utilities.GenerateMask(frmcoa, int.Parse(coalevelString), Session["LevelWidth"] as int[]);
                    FromCOACode.Text = maskCash;

                    string maskbank = Utilities.GenerateMask(frmcacode, int.Parse(coalevelString2), Session["LevelWidth1"] as int[]);
                    ToCOde.Text = maskbank;
                    
                    // These footer texts are sent to the report as Foot1 to Foot6. The user can
                    // edit them unless CheckBox disables them.
                    Footer1.Text = "Prepared By";
                    Footer2.Text = "Checked By";
                    Footer3.Text = "test";
                    Footer4.Text = "Audited By";
                    Footer5.Text = "S.E.V.P";
                    Footer6.Text = "D.M.D";
                }

                catch (Exception ex) { ErrorLogger.AddError(ex); }
            }
        }

        /// <summary>
        /// The setvalue handlers are attached on every request during Init, before any postback
        /// events fire. Event subscriptions are not saved between requests, so a title would not
        /// update if this wiring were moved later or made first-load only.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
             addEventHandlersCOA();
            addEventHandlersCC();
             
        }
        /// <summary>
        /// Each account picker has its own handler, so the title from a picker always goes to the
        /// text box on the same side of the range.
        /// </summary>
        private void addEventHandlersCOA()
        {
            FromCOACode.setvalue += new EventHandler(From_COA_TextChangedFrom);
            ToCOde.setvalue += new EventHandler(To_COA_TextChangedFrom);
        }
        protected void From_COA_TextChangedFrom(object sender, EventArgs e)
        {
            // The sender is cast with "as", so this handler relies on being attached only to
            // ChartOfAccountCheckList controls. Any other sender would give null and throw on
            // Coa_title.
            ChartOfAccountCheckList ucmodalancc = sender as ChartOfAccountCheckList;
            FromAccTitle.Text = ucmodalancc.Coa_title;
            TextBox COATitle = (TextBox)this.FindControl("FromAccTitle");
        }
        protected void To_COA_TextChangedFrom(object sender, EventArgs e)
        {
            ChartOfAccountCheckList ucmodalancc = sender as ChartOfAccountCheckList;
            ToCOATitle.Text = ucmodalancc.Coa_title;
            TextBox COATitle = (TextBox)this.FindControl("ToCOATitle");
        }

        /// <summary>
        /// The cost-centre pickers are wired the same way as the account pickers. Their Coa_title
        /// fills the cost-centre title boxes.
        /// </summary>
        private void addEventHandlersCC()
        {
            COCFrom.setvalue += new EventHandler(VD_CC_TextChangedFrom);

            COCTo.setvalue += new EventHandler(VD_CC_TextChangedTo);

        }
        protected void VD_CC_TextChangedFrom(object sender, EventArgs e)
        {
            CostOfCenterCheckList ucmodalccCC = sender as CostOfCenterCheckList;
            titleFromCC.Text = ucmodalccCC.Coa_title;
            TextBox COATitle = (TextBox)this.FindControl("titleFromCC");
        }
        protected void VD_CC_TextChangedTo(object sender, EventArgs e)
        {
            CostOfCenterCheckList ucmodalccCC = sender as CostOfCenterCheckList;
            titleToCC.Text = ucmodalccCC.Coa_title;
            TextBox COATitle = (TextBox)this.FindControl("titleToCC");
        }
        /// <summary>
        /// The value is kept in ViewState, so it survives postbacks without another database call.
        /// It is set only during the first load.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                // The getter returns null when the entry is missing, for example if ViewState was
                // not posted back. The currency filter in GetSetvalue would then throw.
                if (ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)ViewState["_dsReportingCurrency"];
                else
                    return null;
            }
            set { ViewState["_dsReportingCurrency"] = value; }
        }
        /// <summary>
        /// Both branches clear the codes and titles, so switching the cost-centre option always
        /// discards an earlier selection. A value other than "0" or "1" changes nothing.
        /// </summary>
        protected void RBCC_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBCC.SelectedValue == "0")
            {
                COCTo.modalEnabled(false);
                COCFrom.modalEnabled(false);
                titleFromCC.Enabled = false;
                titleToCC.Enabled = false;
                titleToCC.Text = "";
                titleFromCC.Text = "";
                COCFrom.Text = "";
                COCTo.Text = "";
                

            }
            else if (RBCC.SelectedValue == "1")
            {
                COCTo.modalEnabled(true);
                COCFrom.modalEnabled(true);
                titleFromCC.Enabled = true;
                titleToCC.Enabled = true;
                titleToCC.Text = "";
                titleFromCC.Text = "";
                COCFrom.Text = "";
                COCTo.Text = "";

            }
        }
        /// <summary>
        /// Returns false and shows exactly one message for the first check that fails, in the order
        /// account codes, account titles, cost centres, then dates.
        /// </summary>
        public bool Validations()
        {
            bool blnFlag = true;

            // The masked code texts are tested here, not the dash-stripped codes that GetSetvalue
            // sends to the query.
            if (FromCOACode.Text == "" || ToCOde.Text == "" )
            {
                Utilities.SetMessage(lblMessage, " Please select Acount Code!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                blnFlag = false;
            }
           else if (FromAccTitle.Text == ""|| ToCOATitle.Text == "")
            {
                Utilities.SetMessage(lblMessage, " Title cannot be empty!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                blnFlag = false;
            }
            else if (RBCC.SelectedValue == "1")
            {
                if (COCFrom.Text == "" ||  COCTo.Text == "" )
                {
                    Utilities.SetMessage(lblMessage, " Please select Acount Code!", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    blnFlag = false;
                }
                else if (titleFromCC.Text == "" || titleToCC.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Title cannot be empty!", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    blnFlag = false;
                }
            }
            else if (FromDate.SelectedDate.ToString() == "" || ToDate.SelectedDate.ToString() == "")
            {
                Utilities.SetMessage(lblMessage, " Please select Date!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                blnFlag = false;
            }
            else if ((FromDate.SelectedDate.ToString() != "" && ToDate.SelectedDate.ToString() != ""))
            {
                // The dates are round-tripped through their text and compared. A start after the
                // end, such as 10 Mar to 1 Mar, fails with "Please select valid Dates!".
                DateTime fromdt = DateTime.Parse((FromDate.SelectedDate).ToString());
                DateTime Todt = Convert.ToDateTime((ToDate.SelectedDate).ToString());
                if (fromdt > Todt)
                {
                    Utilities.SetMessage(lblMessage, " Please select valid Dates!", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    blnFlag = false;
                }
            }
            return blnFlag;
        }
        
        public DataSet GetSetvalue()
        {
            var _con = new DataSet();
            try
            {

                IEnvelope _env = new Envelope();

                string posted = RBPosted.SelectedValue.ToString();
                string currency= ddl_Currency.SelectedValue.ToString();
                string ddcurrcode = "";
                string verified = RBVerified.SelectedValue.ToString();
                string companycode = UXUtilities.CompanyCode;
                string branchcode = UXUtilities.SiteCode;
                string curryear = UXUtilities.Curr_Year.ToString();
                string whereClause = string.Empty;
                


                // The cost-centre filter is keyed on RBCC's selected index as text, while
                // Validations and RBCC_SelectedIndexChanged test SelectedValue. The list's index 1
                // and value "1" must stay the same item for validation and filtering to agree.
                string tmp = RBCC.SelectedIndex.ToString();
               
                string Coa = FromCOACode.Text;
                string Coacode = ToCOde.Text;
                // Dashes are removed from the masked codes, so a picker text such as "1-01-0001"
                // is compared as "1010001" in the range conditions.
                string Coa1 = System.Text.RegularExpressions.Regex.Replace(Coa, "-", string.Empty);
                string Coa2 = System.Text.RegularExpressions.Regex.Replace(Coacode, "-", string.Empty);
                string Cc2 = COCTo.Text;
                string Cc3 = System.Text.RegularExpressions.Regex.Replace(Cc2, "-", string.Empty);
                string Cc = COCFrom.Text;
                string Cc1 = System.Text.RegularExpressions.Regex.Replace(Cc, "-", string.Empty);
                // Each @j placeholder must match its position in filterList. Every (j++) in the
                // clause therefore has exactly one Add, in the same order.
                List<object> filterList = new List<object>();
                int j = 0;

                string dateFilter = string.Empty;
                List<object> dateFilterList = new List<object>();
                // m does the same job for dateFilter and dateFilterList, and it starts again at
                // @0. The two counters must never be shared.
                int m = 0;

                // The selected dates are parsed back from their text. An unset picker gives "",
                // which makes DateTime.Parse throw into the catch below.
                DateTime a = DateTime.Parse((FromDate.SelectedDate).ToString());
                DateTime b = Convert.ToDateTime((ToDate.SelectedDate).ToString());
               
                // The date range is the first condition added, so the clause begins with @0 and
                // @1. For example, posted "1", any verified value other than "0" or "1", All
                // Currencies and RBCC index 0 give " (VD_DT >=@0 and VD_DT <=@1) and (VD_PST_TAG
                // =@2) and (VD_ACC_CODE >=@3 and VD_ACC_CODE <=@4)" with five values.
                if (this.FromDate != null && this.ToDate != null)
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause += " and (VD_DT >=@" + (j++) + " and VD_DT <=@" + (j++) + ")";
                        // The "{0:dd/MMM/yyyy}" specifier is applied to a string, which ignores
                        // format specifiers. The original date text is passed through unchanged
                        // and parsed by Convert.ToDateTime.
                        filterList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (a.ToString()))));
                        filterList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (b.ToString()))));
                    }
                    else
                    {
                        whereClause += " (VD_DT >=@" + (j++) + " and VD_DT <=@" + (j++) + ")";
                        filterList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (a.ToString()))));
                        filterList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (b.ToString()))));
                    }


                }
                // The posted and verified conditions are added only for the values "0" and "1".
                // Any other value leaves the column unfiltered.
                if (RBPosted.SelectedValue.Equals("0") || RBPosted.SelectedValue.Equals("1"))
                {

                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause += " and (VD_PST_TAG =@" + (j++) + ")";
                        filterList.Add(posted.ToString());
                    }
                    else
                    {
                        whereClause += " (VD_PST_TAG =@" + (j++) + ")";
                        filterList.Add(posted.ToString());
                    }

                }
                if (RBVerified.SelectedValue.Equals("0") || RBVerified.SelectedValue.Equals("1"))
                {

                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause += " and (VD_VERIFIED =@" + (j++) + ")";
                        filterList.Add(verified.ToString());
                    }
                    else
                    {
                        whereClause += " (VD_VERIFIED =@" + (j++) + ")";
                        filterList.Add(verified.ToString());
                    }

                }
                // Index 0 is the inserted "All Currencies" entry, so only a real currency adds a
                // condition. The title is mapped back to CR_CODE through the ViewState copy of the
                // currencies.
                if (currency != null && ddl_Currency.SelectedIndex.ToString() != "0")
                {
                    // Single quotes in the title are doubled for the RowFilter expression, so a
                    // title like O'X becomes 'O''X'. If no row matches, Rows[0] throws and the
                    // error is reported by the catch.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text.Replace("'", "''") + "'";
                    DataTable dt = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                    ddcurrcode = dt.Rows[0]["CR_CODE"].ToString();

                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause += " and (VD_CURR_CODE =@" + (j++) + ")";
                        filterList.Add(ddcurrcode);
                    }
                    else
                    {
                        whereClause += " (VD_CURR_CODE =@" + (j++) + ")";
                        filterList.Add(ddcurrcode);
                    }
                }
                    // When cost centres are selected, the range uses the dash-stripped "from" and
                    // "to" codes as inclusive bounds.
                    if (tmp == "1")
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause += " and (VD_COSTCNTR_CODE  >=@" + (j++) + " and VD_COSTCNTR_CODE <=@" + (j++) + ")";
                        filterList.Add(Cc1);
                        filterList.Add(Cc3);
                    }
                    else
                    {
                        whereClause += "  (VD_COSTCNTR_CODE  >=@" + (j++) + " and VD_COSTCNTR_CODE <=@" + (j++) + ")";
                        filterList.Add(Cc1);
                        filterList.Add(Cc3);
                    }
                }
                // The account range is always added last, so it takes the two highest placeholder
                // numbers in each filter.
                if (!string.IsNullOrEmpty(whereClause))
                {
                    whereClause += " and (VD_ACC_CODE  >=@" + (j++) + " and VD_ACC_CODE <=@" + (j++) + ")";
                    filterList.Add(Coa1);
                    filterList.Add(Coa2);
                }
                else
                {
                    whereClause += " (VD_ACC_CODE  >=@" + (j++) + " and VD_ACC_CODE <=@" + (j++) + ")";
                    filterList.Add(Coa1);
                    filterList.Add(Coa2);
                }

                // dateFilter repeats the same conditions with a strict "before start date" test in
                // place of the range. For the example above it becomes " (VD_DT <@0) and
                // (VD_PST_TAG =@1) and (VD_ACC_CODE >=@2 and VD_ACC_CODE <=@3)".
                if (this.FromDate != null && this.ToDate != null)
                {
                    if (!string.IsNullOrEmpty(dateFilter))
                    {
                        dateFilter += " and (VD_DT <@" + (m++) + ")";
                        dateFilterList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (a.ToString()))));

                    }
                    else
                    {
                        dateFilter += " (VD_DT <@" + (m++)  + ")";
                        dateFilterList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (a.ToString()))));

                    }



                }
                if (RBPosted.SelectedValue.Equals("0") || RBPosted.SelectedValue.Equals("1"))
                {

                    if (!string.IsNullOrEmpty(dateFilter))
                    {
                        dateFilter += " and (VD_PST_TAG =@" + (m++) + ")";
                        dateFilterList.Add(posted.ToString());
                    }
                    else
                    {
                        dateFilter += " (VD_PST_TAG =@" + (m++) + ")";
                        dateFilterList.Add(posted.ToString());
                    }

                }
                if (RBVerified.SelectedValue.Equals("0") || RBVerified.SelectedValue.Equals("1"))
                {

                    if (!string.IsNullOrEmpty(dateFilter))
                    {
                        dateFilter += " and (VD_VERIFIED =@" + (m++) + ")";
                        dateFilterList.Add(verified.ToString());
                    }
                    else
                    {
                        dateFilter += " (VD_VERIFIED =@" + (m++) + ")";
                        dateFilterList.Add(verified.ToString());
                    }

                }
                // The currency code is looked up again with the same filter, so both clauses get
                // the same CR_CODE.
                if (currency != null && ddl_Currency.SelectedIndex.ToString() != "0")
                {
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text.Replace("'", "''") + "'";
                    DataTable dt = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                    ddcurrcode = dt.Rows[0]["CR_CODE"].ToString();

                    if (!string.IsNullOrEmpty(dateFilter))
                    {
                        dateFilter += " and (VD_CURR_CODE =@" + (m++) + ")";
                        dateFilterList.Add(ddcurrcode);
                    }
                    else
                    {
                        dateFilter += " (VD_CURR_CODE =@" + (m++) + ")";
                        dateFilterList.Add(ddcurrcode);
                    }
                }
                if (tmp == "1")
                {
                    if (!string.IsNullOrEmpty(dateFilter))
                    {
                        dateFilter += " and (VD_COSTCNTR_CODE  >=@" + (m++) + " and VD_COSTCNTR_CODE <=@" + (m++) + ")";
                        dateFilterList.Add(Cc1);
                        dateFilterList.Add(Cc3);
                    }
                    else
                    {
                        dateFilter += "  (VD_COSTCNTR_CODE  >=@" + (m++) + " and VD_COSTCNTR_CODE <=@" + (m++) + ")";
                        dateFilterList.Add(Cc1);
                        dateFilterList.Add(Cc3);
                    }
                }
                if (!string.IsNullOrEmpty(dateFilter))
                {
                    dateFilter += " and (VD_ACC_CODE  >=@" + (m++) + " and VD_ACC_CODE <=@" + (m++) + ")";
                    dateFilterList.Add(Coa1);
                    dateFilterList.Add(Coa2);
                }
                else
                {
                    dateFilter += " (VD_ACC_CODE  >=@" + (m++) + " and VD_ACC_CODE <=@" + (m++) + ")";
                    dateFilterList.Add(Coa1);
                    dateFilterList.Add(Coa2);
                }

                // The two clauses and their value arrays are passed together. Each array's order
                // must match the @n numbers of its own clause.
                _env = CB.RptCashPosition(whereClause, filterList.ToArray(), dateFilter, dateFilterList.ToArray());

                _con = (DataSet)_env.GetMaster();
            }


            catch (Exception ex)
            {
                // The error is logged and shown to the user. _con is still the empty DataSet
                // created above.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return _con;
        }

       
        /// <summary>
        /// The order is validate, fetch, enrich the rows, build the report, then hand it off
        /// through Session. Each failure path ends by showing a message instead of a report.
        /// </summary>
        protected void PrintButton_Click(object sender, EventArgs e)
        {
            try
            {
                bool blnvalid = Validations();

                if (blnvalid == true)
                {
                    DataSet ds = GetSetvalue();

                    // If GetSetvalue failed, its DataSet has no tables, Tables[0] throws here, and
                    // the outer catch shows that exception's message.
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0] != null)
                        {
                            // Two text columns are added to hold the masked codes the report
                            // displays, next to the raw VD_ACC_CODE and VD_COSTCNTR_CODE.
                            ds.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));
                            ds.Tables[0].Columns.Add(new DataColumn("MAS_CC_CODE", typeof(string)));
                            // Cost-centre widths are fetched once for all rows. Account widths
                            // come from Session["LevelWidth"], which was set on the first
                            // Page_Load.
                            int[] ccLevelWidth = CC.GetCOCLevelsWidthCC();

                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Every row makes two lookups, one for its cost centre and one for
                                // its account, so the number of database calls grows with the row
                                // count. A row whose code has no record throws on Rows[0].
                                string tmp = dr["VD_COSTCNTR_CODE"].ToString();
                                DataSet ds2 = (DataSet)CC.GetDataByCode(tmp).GetMaster();
                                string coalevelString = "";
                                string connString = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                                string OracleconnString = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                                                
                                                string with = dr["VD_ACC_CODE"].ToString();
                                DataSet ds1 = (DataSet)_bl.GetDataByCode(with).GetMaster();
                                string coalevelString2 = ds1.Tables[0].Rows[0]["CA_LVL"].ToString();

                                // This is the same rule as in Page_Load: the first configuration
                                // entry converts the level numbers and the second takes them as
                                // raw text. When both exist, the second wins.
                                if (connString != null)
                                {
                                    coalevelString = Convert.ToInt32(ds2.Tables[0].Rows[0]["CC_LVL"]).ToString();
                                    coalevelString2 = Convert.ToInt32(ds1.Tables[0].Rows[0]["CA_LVL"]).ToString();
                                }
                                if (OracleconnString != null)
                                {
                                    coalevelString = ds2.Tables[0].Rows[0]["CC_LVL"].ToString();
                                    coalevelString2 = ds1.Tables[0].Rows[0]["CA_LVL"].ToString();
                                }
                                // Each raw code is masked with its own level and the widths of its
                                // kind. Cost centres use ccLevelWidth, and accounts use the
                                // session array.
                                string maskCOACode = Utilities.GenerateMask(tmp, int.Parse(coalevelString), ccLevelWidth);
                                dr["MAS_CC_CODE"] = maskCOACode;

                                string maskcc = Utilities.GenerateMask(with, int.Parse(coalevelString2), Session["LevelWidth"] as int[]);
                                dr["MAS_ACC_CODE"] = maskcc;
                                // AcceptChanges marks every row Unchanged, and SetModified then
                                // requires that state for this row. Because each pass resets the
                                // whole table, only the last row ends up Modified.
                                ds.Tables[0].AcceptChanges();
                                dr.SetModified();

                            }
                            // The picker dates are read as text here and turned back into DateTime
                            // values for the report parameters below.
                            string FromT = FromDate.SelectedDate.ToString();
                            string ToDt = ToDate.SelectedDate.ToString();





                            // The first table is renamed to CashPosition, the name the report's
                            // data source is matched against.
                            if (ds != null)
                                if (ds.Tables.Count > 0)
                                    ds.Tables[0].TableName = "CashPosition";
                            CrystalDecisions.CrystalReports.Engine.ReportDocument rdoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                            // The .rpt file is resolved from the application root on the server,
                            // so it must be deployed at that path.
                            string ReportPath = Server.MapPath("~/Reports/MainReports/RptCashPosition.rpt");
                            rdoc.Load(ReportPath);
                            rdoc.SetDataSource(ds);
                            
                            // As in GetSetvalue, the format specifier has no effect on a string,
                            // so these parse the picker text under the current culture.
                            DateTime FromDatereport = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (FromT.ToString())));
                            DateTime ToDatereport = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (ToDt.ToString())));
                            // The currency shown on the report comes from ddl_ShowData, not from
                            // the currency used to filter. Its title is converted to a code by
                            // GetTitleWiseCode.
                            string ddlcurre = ddl_ShowData.SelectedItem.ToString();
                            ddlcurre = _blFC.GetTitleWiseCode(ddlcurre);

                            string fromAccCode = FromCOACode.Text;
                            string toAccCode = ToCOde.Text;
                            string username = UXUtilities.User;
                            bool chk = CheckBox.Checked;
                            // The Version parameter is the year-end footer text with "-" and the
                            // current user name added at the end.
                            string Footer = UXUtilities.RptYearEndFooter;
                            Footer = Footer + "-" + username;
                            string Foot1 = Footer1.Text;
                            string Foot2 = Footer2.Text;
                            string Foot3 = Footer3.Text;
                            string Foot4 = Footer4.Text;
                            string Foot5 = Footer5.Text;
                            string Foot6 = Footer6.Text;


                            // These names must match the parameters defined in
                            // RptCashPosition.rpt. The footer texts are sent even when CheckBox
                            // has disabled their boxes.
                            rdoc.SetParameterValue("Version", Footer);
                            rdoc.SetParameterValue("From_Date", FromDatereport);
                            rdoc.SetParameterValue("To_Date", ToDatereport);
                            rdoc.SetParameterValue("ddCurr", ddlcurre);
                            rdoc.SetParameterValue("FromAcc", fromAccCode);
                            rdoc.SetParameterValue("ToAcc", toAccCode);
                            rdoc.SetParameterValue("Chk",chk);
                            rdoc.SetParameterValue("Foot1", Foot1);
                            rdoc.SetParameterValue("Foot2", Foot2);
                            rdoc.SetParameterValue("Foot3", Foot3);
                            rdoc.SetParameterValue("Foot4", Foot4);
                            rdoc.SetParameterValue("Foot5", Foot5);
                            rdoc.SetParameterValue("Foot6", Foot6);
                            
                            // A fresh GUID gives every print its own Session slot. showAlert gets
                            // only that key, and the document itself stays on the server.
                            string myGuID = Guid.NewGuid().ToString();
                            Session[myGuID] = rdoc;
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + myGuID + "');", true);


                        }
                        else
                        {
                            // This message is shown when GetSetvalue returns a table with no rows,
                            // so the filters matched no vouchers.
                            Utilities.SetMessage(lblMessage, "No record found for the given criteria.", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            
                        }
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record found for the given criteria.", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                       
                    }
                }
            }
            catch (Exception ax)
            {
                ErrorLogger.AddError(ax);
                Utilities.SetMessage(lblMessage, ax.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// The checkbox only enables or disables the six footer boxes and RBNonZero. Its Checked
        /// value reaches the report as the Chk parameter when printing.
        /// </summary>
        protected void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox.Checked)
            {
                Footer1.Enabled = false;
                Footer2.Enabled = false;
                Footer3.Enabled = false;
                Footer4.Enabled = false;
                Footer5.Enabled = false;
                Footer6.Enabled = false;
                RBNonZero.Enabled = false;
            }
            else
            {
                
                Footer1.Enabled = true;
                Footer2.Enabled = true;
                Footer3.Enabled = true;
                Footer4.Enabled = true;
                Footer5.Enabled = true;
                Footer6.Enabled = true;
                RBNonZero.Enabled = true;
            }
        }

    }
}

/*
 * Builds the Bank Deposits report page: it collects account, cost centre, currency, date, posting
 * and verification filters, then produces a Crystal Reports document from the matching deposit
 * rows. The first request sets default dates and binds both currency controls from one currency
 * DataSet, which is kept in ViewState for later postbacks. OnInit wires the picker controls'
 * setvalue events so picked titles fill the read-only description boxes. On export, Validates must
 * pass before GetSetvalue builds a parameterised filter and fetches rows. btnPdf_Click then adds
 * masked account codes, sets the report parameters and page size, and stores the report in Session
 * for the client script.
 */
using CrystalDecisions.CrystalReports.Engine;
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace alroRex.GL
{
    public partial class BankDeposits : System.Web.UI.Page
    {
        /// <summary>
        /// Supplies the currency list that Page_Load binds to both currency controls.
        /// </summary>
        IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        /// <summary>
        /// Runs the bank-deposit query; GetSetvalue passes it a WHERE fragment and the matching
        /// parameter values.
        /// </summary>
        iSherp_Core.GL.Reports.Main_Reports.IBLPartywiseActivity PW = new GLSetup.Reports.Main_Reports.RptPartywiseactivity();
        /// <summary>
        /// Looks up each result row's account by code, so btnPdf_Click can read its CA_LVL level
        /// for masking.
        /// </summary>
        iSherp_Core.GL.IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        /// <summary>
        /// The title, menus and groups are set on every request, but control defaults and currency
        /// binding happen only on the first load, so postbacks keep the user's choices.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            contenttitle.InnerText = "Bank Deposits";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(this.Master, 0, 5, 25);
            UXUtilities.ShowGroups(this.Master, 0);
            if (!this.IsPostBack)
            {
                // The description boxes start disabled and are filled only by the setvalue
                // handlers wired in OnInit.
                this.RBCOAFrom.Enabled = false;
                this.RBCOATo.Enabled = false;
                // Cost centre pickers stay off until RbCCs_SelectedIndexChanged sees the value
                // "1".
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                this.RBCCFrom.Enabled = false;
                this.RBCCTo.Enabled = false;
                RDDateFrom.DbSelectedDate = UXUtilities.ActiveMonthStartDate;
                RDDateTo.DbSelectedDate = UXUtilities.ActiveMonthEndDate;
                // The set is stored through the ViewState-backed property, so GetSetvalue and
                // btnPdf_Click can reuse it on postback without querying again.
                _dsReportingCurrency = _blFC.GetAllFcRateType().GetMaster();
                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = _dsReportingCurrency;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                }
                // The placeholder is inserted after binding, at index 0, and GetSetvalue treats
                // index 0 as "no currency filter".
                ddl_Currency.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("--All Currencies--"));
                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    // Text and value are both CR_TITLE; each checked item becomes one true/false
                    // flag in the DisplayCurrency report parameter.
                    ddl_Currency11.DataSource = _dsReportingCurrency.Tables[0];
                    ddl_Currency11.DataTextField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();
                    ddl_Currency11.DataValueField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();
                    ddl_Currency11.SelectedIndex = 0;
                    ddl_Currency11.DataBind();
                }
                // This extra first item shifts every currency down by one, so the check list has
                // one more item than there are currency rows.
                ddl_Currency11.Items.Insert(0, new ListItem("as entered by user"));
            }
        }

        /// <summary>
        /// Returns null until the first request stores the set, so later readers depend on that
        /// initial Page_Load run.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)ViewState["_dsReportingCurrency"];
                else
                    return null;

            }
            set { ViewState["_dsReportingCurrency"] = value; }

        }

        /// <summary>
        /// Handlers are attached on every request during init, before postback events fire, so a
        /// setvalue raised in a postback reaches them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlersCOA();
            addEventHandlersCC();

        }
        private void addEventHandlersCC()

        {
            CostOfCenterCheckListFrom.setvalue += new EventHandler(VD_CC_TextChangedFrom);
            CostOfCenterCheckListTo.setvalue += new EventHandler(VD_CC_TextChangedTo);

        }
        /// <summary>
        /// Copies the picked cost centre's title into the read-only "To" box.
        /// </summary>
        protected void VD_CC_TextChangedTo(object sender, EventArgs e)
        {
            var showAccount = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
            this.RBCCTo.Text = showAccount.Coa_title;
            Telerik.Web.UI.RadTextBox RBCCTo = (Telerik.Web.UI.RadTextBox)this.FindControl("RBCCTo");
        }
        /// <summary>
        /// Copies the picked cost centre's title into the read-only "From" box.
        /// </summary>
        protected void VD_CC_TextChangedFrom(object sender, EventArgs e)
        {
            var showAccount = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
            this.RBCCFrom.Text = showAccount.Coa_title;
            Telerik.Web.UI.RadTextBox RBCCFrom = (Telerik.Web.UI.RadTextBox)this.FindControl("RBCCFrom");
        }

        private void addEventHandlersCOA()

        {
            ChartOfAccountCheckListFrom.setvalue += new EventHandler(VD_CODE_TextChangedFrom);
            ChartOfAccountCheckListTo.setvalue += new EventHandler(VD_CODE_TextChangedTo);

        }
        /// <summary>
        /// Copies the picked bank account's title into the read-only "From" box.
        /// </summary>
        protected void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            var showAccount = sender as alroRex.UserControls.CheckLists.COA_BankCheckList;
            this.RBCOAFrom.Text = showAccount.Coa_title;
            Telerik.Web.UI.RadTextBox RBCOAFrom = (Telerik.Web.UI.RadTextBox)this.FindControl("RBCOAFrom");
        }
        /// <summary>
        /// Copies the picked bank account's title into the read-only "To" box.
        /// </summary>
        protected void VD_CODE_TextChangedTo(object sender, EventArgs e)
        {
            var showAccount = sender as alroRex.UserControls.CheckLists.COA_BankCheckList;
            this.RBCOATo.Text = showAccount.Coa_title;
            Telerik.Web.UI.RadTextBox RBCOATo = (Telerik.Web.UI.RadTextBox)this.FindControl("RBCOATo");
        }

        public DataSet GetSetvalue()
        {
            DataSet _ds = new DataSet();
            try
            {
                string query = string.Empty;
                List<Object> param = new System.Collections.Generic.List<object>();
                int parm = 0;
                string FromCostCenter = CostOfCenterCheckListFrom.Text;
                string ToCostCenter = CostOfCenterCheckListTo.Text;
                // Dashes are removed so a code shown as "12-34" is compared as "1234".
                string strFromCostCenter = FromCostCenter.Replace("-", string.Empty);
                string strToCostCenter = ToCostCenter.Replace("-", string.Empty);
                string FormPerson = ChartOfAccountCheckListFrom.Text;
                string Toperson = ChartOfAccountCheckListTo.Text;
                string strfromaccount = FormPerson.Replace("-", string.Empty);
                string strtoaccount = Toperson.Replace("-", string.Empty);
                string currency = "";
                string strfromCC = "";
                string strtoCC = "";
                string strfromcurrency = "";
                string strtocurrency = "";
                string strSetStatus = "";
                if (RbCCs.SelectedValue == "1")
                {
                    // Only the first condition omits the leading " and ", which keeps the fragment
                    // valid whatever filters are active.
                    if (!String.IsNullOrEmpty(query))
                        query = query + " and (VD_COSTCNTR_CODE >=@" + parm++ + " and VD_COSTCNTR_CODE <=@" + parm++ + ")";
                    else
                        query = query + "  (VD_COSTCNTR_CODE >=@" + parm++ + " and VD_COSTCNTR_CODE <=@" + parm++ + ")";
                    param.Add(strFromCostCenter);
                    param.Add(strToCostCenter);
                }
                if (ddl_Currency.SelectedIndex != 0)
                {
                    // Maps the chosen title back to its CR_CODE by filtering the cached table's
                    // DefaultView. The title is placed inside quotes in the filter expression.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text + "'";
                    DataTable CR = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                    currency = CR.Rows[0]["CR_CODE"].ToString();
                    if (!String.IsNullOrEmpty(query))
                        query = query + " and (VD_CURR_CODE =@" + parm++ + ")";
                    else
                        query = query + "  (VD_CURR_CODE =@" + parm++ + ")";
                    param.Add(currency);
                }
                // The range is added when either account box has text, although Validates already
                // requires both.
                if ((ChartOfAccountCheckListFrom.Text != "") || (ChartOfAccountCheckListTo.Text != ""))
                {
                    if (!String.IsNullOrEmpty(query))
                        query = query + " and (VD_ACC_CODE >=@" + parm++ + " and VD_ACC_CODE <=@" + parm++ + ")";
                    else
                        query = query + "  (VD_ACC_CODE >=@" + parm++ + " and VD_ACC_CODE <=@" + parm++ + ")";
                    param.Add(strfromaccount);
                    param.Add(strtoaccount);
                }

                if (RDDateFrom.SelectedDate.HasValue && RDDateTo.SelectedDate.HasValue && RDDateFrom.SelectedDate.ToString() != "" && RDDateTo.SelectedDate.ToString() != "")
                {
                    if (!String.IsNullOrEmpty(query))
                        query = query + " and (VD_DT >=@" + parm++ + " and VD_DT <=@" + parm++ + ")";
                    else
                        query = query + "  (VD_DT >=@" + parm++ + " and VD_DT <=@" + parm++ + ")";


                    // Each date goes to its own text form and back through Convert.ToDateTime, so
                    // parsing follows the current culture.
                    param.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateFrom.SelectedDate.ToString())));
                    param.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateTo.SelectedDate.ToString())));



                }
                // Only "1" or "0" filters on posting status; any other selection leaves that
                // status unfiltered.
                if (RbPosted.SelectedValue == "1" || RbPosted.SelectedValue == "0")
                {
                    if (!String.IsNullOrEmpty(query))
                        query = query + " and (VD_PST_TAG =@" + parm++ + ")";
                    else
                        query = query + " (VD_PST_TAG =@" + parm++ + ")";
                    param.Add(RbPosted.SelectedValue.ToString());
                }
                // Verification works the same way: "0" or "1" filters, and anything else includes
                // both states.
                if (RbVerify.SelectedValue.Equals("0") || RbVerify.SelectedValue.Equals("1"))
                {
                    if (!String.IsNullOrEmpty(query))
                        query = query + " and (VD_VERIFIED =@" + parm++ + ")";
                    else
                        query = query + " (VD_VERIFIED =@" + parm++ + ")";
                    param.Add(RbVerify.SelectedValue.ToString());
                }
                // On an exception the message is shown and the empty DataSet from the start is
                // returned. It has no tables, so btnPdf_Click's Tables[0] then throws into its own
                // catch.
                _ds = PW.RptBankDeposits(query, param.ToArray()).GetMaster();
                if (_ds != null && _ds.Tables.Count > 0)
                    _ds.Tables[0].TableName = "RptBankDeposits";
            }
            catch (Exception ex)
            { iSherp_Core.Utilities.SetMessage(this.lblMessage, ex.Message, iSherp_Core.MessageType.Error); this.lblMessage.Visible = true; imgerror.Visible = true; }
            return _ds;

        }

        /// <summary>
        /// Runs validation, then fetches rows and adds a masked account column. It loads the
        /// report, sets its date, status, currency and width parameters, and sizes the page. The
        /// finished document goes into Session under a fresh GUID for the showAlert script.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            ReportDocument rpt = new ReportDocument();
            try
            {
                DataSet _dsGL = new DataSet();
                string currency = "";
                string currencystring = "";
                string currenciesSymbols = "";
                string rptpath = "";
                string statement = "";
                string currenciesdisplay = "";
                int titleWidth = 1000;
                int titlecount = 0;

                // When validation fails, the messages Validates set stay visible and nothing else
                // runs.
                bool bValidated = Validates();
                if (bValidated)
                {
                    lblMessage.Text = "";
                    this.lblMessage.Visible = false;
                    imgerror.Visible = false;
                    _dsGL = GetSetvalue();

                    //Add Mask Column in dataset.
                    string Level = "";
                    // Which connection string is configured decides how CA_LVL is read: converted
                    // through Int32 for the entities string, or taken as text for the Oracle one.
                    // If both are set, the Oracle read runs last and wins.
                    string CONStrENTITIES = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                    string CONStrORACLE = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                    _dsGL.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));
                    foreach (DataRow dr in _dsGL.Tables[0].Rows)
                    {
                        string code = dr["VD_ACC_CODE"].ToString();
                        // This runs one account lookup per result row, and reads the first
                        // returned row's level.
                        DataSet _ds = (DataSet)_bl.GetDataByCode(code).GetMaster();
                        if (CONStrENTITIES != null)
                        {
                            int LvlValue = Convert.ToInt32(_ds.Tables[0].Rows[0]["CA_LVL"]);
                            Level = LvlValue.ToString();
                        }
                        if (CONStrORACLE != null)
                        {
                            Level = _ds.Tables[0].Rows[0]["CA_LVL"].ToString();
                        }

                        // GenerateMask formats the code by its level, using the per-level widths
                        // kept in Session["LevelWidth"].
                        string mask = iSherp_Core.Utilities.GenerateMask(code, int.Parse(Level), Session["LevelWidth"] as int[]);
                        dr["MAS_ACC_CODE"] = mask;
                        // AcceptChanges commits the whole table on each pass, and SetModified then
                        // marks this row Modified again.
                        _dsGL.Tables[0].AcceptChanges();
                        dr.SetModified();
                    }

                    //End Mask Column
                    if (_dsGL.Tables[0].Rows.Count > 0)
                    {
                        rptpath = Server.MapPath("~/Reports/MainReports/RptBankDeposits.rpt");
                        rpt.Load(rptpath);
                        rpt.SetDataSource(_dsGL);
                        // Both dates are present here because Validates rejects a missing one. The
                        // parameter reads like "( From Date 1/1/2024  To 1/31/2024)" in the
                        // current culture's short date form.
                        if (RDDateFrom.SelectedDate.Value.ToShortDateString() != "" || RDDateTo.SelectedDate.Value.ToShortDateString() != "")
                        {
                            string fromdate = RDDateFrom.SelectedDate.Value.ToShortDateString();
                            string Todate = RDDateTo.SelectedDate.Value.ToShortDateString();
                            string vouchertype = "( From Date " + fromdate + "  To " + Todate + ")";
                            rpt.SetParameterValue("PaymentDate", vouchertype);

                        }
                        else if (RDDateFrom.SelectedDate.Value.ToShortDateString() == "" || RDDateTo.SelectedDate.Value.ToShortDateString() == "")
                        {

                            string vouchertype = " ";
                            rpt.SetParameterValue("PaymentDate", vouchertype);
                        }
                        // The status parameter is set only when both account boxes are filled or
                        // both are empty; Validates requires both filled.
                        if ((ChartOfAccountCheckListFrom.Text != "" && (ChartOfAccountCheckListTo.Text != "")))
                        {
                            statement = " Description From:" + ChartOfAccountCheckListFrom.Text + " To: " + ChartOfAccountCheckListTo.Text;
                            rpt.SetParameterValue("status", statement);
                        }
                        else if (ChartOfAccountCheckListFrom.Text == "" && (ChartOfAccountCheckListTo.Text == ""))
                        {
                            statement = " ";
                            rpt.SetParameterValue("status", statement);
                        }
                        rpt.SetParameterValue("Footer", UXUtilities.RptYearEndFooter);
                        rpt.SetParameterValue("user", UXUtilities.User);
                        // Every currency title is joined in table order with a trailing comma,
                        // which is removed below.
                        foreach (DataRow dr in _dsReportingCurrency.Tables[0].Select())
                        {
                            currency = dr["CR_TITLE"].ToString();
                            currencystring = currencystring + currency + ",";

                        }
                        // One flag is produced per check list item in list order, starting with
                        // "as entered by user", and titlecount counts the checked ones.
                        for (int i = 0; i < ddl_Currency11.Items.Count; i++)
                        {
                            if (ddl_Currency11.Items[i].Selected)
                            {
                                currenciesSymbols += "true" + ",";
                                titlecount++;
                            }
                            else
                            {
                                currenciesSymbols += "false" + ",";
                            }
                        }
                        // Drops the trailing comma. If the currency list is empty, these Remove
                        // calls throw, and the outer catch shows the exception message.
                        currenciesSymbols = currenciesSymbols.Remove(currenciesSymbols.Length - 1, 1);
                        string cleanstring = currencystring.Remove(currencystring.Length - 1);
                        string[] _currancy = cleanstring.Split(',');
                        List<string> list = _currancy.ToList();
                        // Pads the title list to five entries: two currencies "A,B" become
                        // "A,B,NoCurr,NoCurr,NoCurr". Lists of five or more are left unchanged.
                        for (int i = _currancy.Length; i < 5; i++)
                        {
                            list.Add("NoCurr");
                        }
                        _currancy = list.ToArray();
                        string s = string.Join(",", _currancy);
                        rpt.SetParameterValue("Currencytitle", s);

                        string[] displaycur = currenciesSymbols.Split(',');
                        List<string> list1 = displaycur.ToList();
                        // Pads the flags to six: "true,false,true" gains three "false" entries.
                        // Longer lists pass through unchanged.
                        for (int i = displaycur.Length; i < 6; i++)
                        {
                            list1.Add("false");
                        }
                        displaycur = list1.ToArray();
                        string inputcur = string.Join(",", displaycur);
                        rpt.SetParameterValue("DisplayCurrency", inputcur);
                        // The page width grows with the number of checked items; none checked, or
                        // more than six, keeps the starting 1000.
                        if (titlecount == 1)
                        {
                            titleWidth = 950;
                        }
                        else if (titlecount == 2)
                        {
                            titleWidth = 1000;
                        }
                        else if (titlecount == 3)
                        {
                            titleWidth = 1200;
                        }
                        else if (titlecount == 4)
                        {
                            titleWidth = 1350;
                        }
                        else if (titlecount == 5)
                        {
                            titleWidth = 1450;
                        }
                        else if (titlecount == 6)
                        {
                            titleWidth = 1550;
                        }
                        PrinterSettings printerSettings = new PrinterSettings();
                        // Every width chosen above exceeds 900, so this parameter receives 1.
                        rpt.SetParameterValue("TitleWidth", titleWidth > 900 ? 1 : 0);


                        // A fresh PrinterSettings carries the machine's default printer name; when
                        // none is set, that name is replaced with "DummyCRPrinter".
                        PrinterSettings settings = new PrinterSettings();

                        printerSettings.PrinterName = settings.PrinterName;


                        if (settings.PrinterName == "Default printer is not set.")
                            printerSettings.PrinterName = "DummyCRPrinter";

                        PageSettings pageSettings = new PageSettings(printerSettings);


                        // Sizes are in hundredths of an inch. None of the widths above is 800, so
                        // the height is 850; for example, three checked items give 1200 by 850,
                        // printed landscape.
                        pageSettings.PaperSize = new PaperSize("PageSize", titleWidth, (titleWidth == 800 ? 1170 : 850));
                        pageSettings.PrinterResolution = new PrinterResolution();
                        pageSettings.Margins = new Margins(3, 2, 1, 1);


                        pageSettings.Landscape = true;

                        // Dissociating lets the custom paper size apply regardless of what the
                        // printer's own paper supports.
                        rpt.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        rpt.PrintOptions.CopyFrom(printerSettings, pageSettings);


                        // The report is not closed here; it stays in Session under this key, which
                        // the startup script passes to showAlert.
                        string name = Guid.NewGuid().ToString();
                        Session[name] = rpt;

                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + name + "');", true);

                    }
                    else
                    {
                        iSherp_Core.Utilities.SetMessage(this.lblMessage, "No record Found for the given criteria ", iSherp_Core.MessageType.Error); this.lblMessage.Visible = true; imgerror.Visible = true;
                    }

                }
            }
            catch (Exception ex)
            { iSherp_Core.Utilities.SetMessage(this.lblMessage, ex.Message, iSherp_Core.MessageType.Error); this.lblMessage.Visible = true; imgerror.Visible = true; }
        }
        /// <summary>
        /// Every check runs, so several can fail in one call, and each failure shows its message
        /// and clears valid. An exception is swallowed, and the result reflects only the checks
        /// done before it.
        /// </summary>
        private bool Validates()
        {
            bool valid = true;
            try
            {
                if (ChartOfAccountCheckListFrom.Text == "" || ChartOfAccountCheckListTo.Text == "" || ChartOfAccountCheckListFrom.Text == null || ChartOfAccountCheckListTo.Text == null)
                {
                    iSherp_Core.Utilities.SetMessage(this.lblMessage, " You have specified an invalid Account code ", iSherp_Core.MessageType.Error); this.lblMessage.Visible = true; imgerror.Visible = true;
                    valid = false;
                }
                if (RbCCs.SelectedValue == "1")
                {
                    if (CostOfCenterCheckListFrom.Text == "" || CostOfCenterCheckListTo.Text == "" || CostOfCenterCheckListFrom.Text == null || CostOfCenterCheckListTo.Text == null)
                    {
                        iSherp_Core.Utilities.SetMessage(this.lblMessage, " You have specified an invalid Cost Center code ", iSherp_Core.MessageType.Error); this.lblMessage.Visible = true; imgerror.Visible = true;
                        valid = false;
                    }
                }
                // The message appears when either date is missing, because both dates are
                // needed later.
                if (RDDateFrom.SelectedDate.HasValue == false || RDDateTo.SelectedDate.HasValue == false || RDDateFrom.SelectedDate.ToString() == "" || RDDateTo.SelectedDate.ToString() == "")
                {
                    iSherp_Core.Utilities.SetMessage(this.lblMessage, " Please Enter Date ", iSherp_Core.MessageType.Error); this.lblMessage.Visible = true; imgerror.Visible = true;
                    valid = false;
                }
                // Only the years are compared: 2025 to 2024 is rejected, while two dates in the
                // same year pass in either order.
                if (RDDateFrom.SelectedDate.HasValue == true && RDDateTo.SelectedDate.HasValue == true && RDDateFrom.SelectedDate.ToString() != "" && RDDateTo.SelectedDate.ToString() != "")
                {
                    string frmdate = RDDateFrom.SelectedDate.ToString();
                    DateTime fromdate = Convert.ToDateTime(frmdate);
                    int frompdate = fromdate.Year;
                    string todate = RDDateTo.SelectedDate.ToString();
                    DateTime enddate = Convert.ToDateTime(todate);
                    int todatetraget = enddate.Year;
                    if (frompdate > todatetraget)
                    {
                        iSherp_Core.Utilities.SetMessage(this.lblMessage, " Invalid  date range ", iSherp_Core.MessageType.Error); this.lblMessage.Visible = true; imgerror.Visible = true;
                        valid = false;
                    }
                }
            }
            catch (Exception)
            {
            }
            return valid;
        }

        /// <summary>
        /// "0" disables both cost centre pickers and clears their codes and titles; "1" only
        /// re-enables them, so the user must pick again.
        /// </summary>
        protected void RbCCs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RbCCs.SelectedValue == "0")
            {
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                this.RBCCFrom.Enabled = false;
                this.RBCCTo.Enabled = false;
                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
                RBCCFrom.Text = "";
                RBCCTo.Text = "";
            }
            else if (RbCCs.SelectedValue == "1")
            {
                CostOfCenterCheckListFrom.modalEnabled(true);
                CostOfCenterCheckListTo.modalEnabled(true);
                this.RBCCFrom.Enabled = true;
                this.RBCCTo.Enabled = true;
            }
        }
    }
}

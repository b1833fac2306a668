/*
 * Drives a cash/bank book report page. On the first request it sets the date range to the current
 * month, binds two currency lists and pre-fills the from and to bank accounts with masked codes;
 * later postbacks keep the user's choices. The account and cost-center pickers report a selection
 * through setvalue events wired in OnInit, and the handlers copy the chosen title into the
 * matching text box. On print, Validations gates the request, GetSetvalue turns the filter
 * controls into two parameterized filter strings and fetches the rows, and PrintButton_Click loads
 * the Crystal report, sets its parameters and page layout, and stores the ReportDocument in
 * Session under a fresh key. The reporting-currency DataSet loaded on the first request is kept in
 * ViewState through _dsReportingCurrency, and both the print and fetch steps read it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Data;
using System.Drawing.Printing;
using System.Text.RegularExpressions;

using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports;

using GLSetup.Reports.Main_Reports;
using GLSetup.Reports;

using iSherp_Core.GL.Reports.Main_Reports;

using CrystalDecisions.CrystalReports.Engine;

using Utilities = alroRex;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        #region UserControls Variables
        /// <summary>
        /// Business-layer objects are created with each page instance, so none of them carries
        /// state between requests. _blFC and Currencies are two separate instances of the same
        /// currency type: one looks up currency codes, the other supplies the report currency list.
        /// </summary>
        IDBVoucherEntry _VoucherEntry = new GLSetup.VoucherEntry();
        IBLCashBank CB = new GLSetup.Reports.Main_Reports.CashBank_BL();
        IBLCalendar _calendar = new GLSetup.Calendar();
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        IBLWithHoldingTax _TCBL = new GLSetup.WithHoldingTax();
        IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        IBLForeignCurrencyType Currencies = new GLSetup.ForeginCurrencyType();
        #endregion


        /// <summary>
        /// Runs on every request. It sets the master page title, shows the General Ledger menus and
        /// groups for this report, and clears the message label. Everything inside the IsPostBack
        /// check runs only on the first request, so postbacks keep the user's filter choices.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            #region DefaultCode
            HtmlGenericControl head = Master.FindControl("contenttitle") as HtmlGenericControl;
            head.InnerText = "Cash/Bank Book";
            HtmlGenericControl content = Master.FindControl("contentcolumn") as HtmlGenericControl;
            content.Visible = true;
            //Code to Handle Group and Menus Authroization
            UXUtilities.ShowMenus(Master, (int)Utilities.UXUtilities.DataFilesMenuIndex.GeneralLedger,
                                         (int)Utilities.UXUtilities.UserGroupIndex.GLReports,
                                         (int)Utilities.UXUtilities.GLReportMenuIndex.CashBankBook);
            UXUtilities.ShowGroups(Master, (int)Utilities.UXUtilities.DataFilesMenuIndex.GeneralLedger);
            iSherp_Core.Utilities.SetMessage(lblMessage, "", MessageType.Info);
            #endregion

            if (!IsPostBack)
            {
                //Setting From and To dates in date-time filter
                DateTime now = DateTime.Now;
                // The end date is always the last day of the month. Adding one month to the first
                // of this month gives the first of the next month, and stepping back one day lands
                // on the 28th, 29th, 30th or 31st as the month requires.
                DateTime startOfMonth = new DateTime(now.Year, now.Month, 1);
                DateTime endOfMonth = startOfMonth.AddMonths(1).AddDays(-1);
                FromDate.SelectedDate = Convert.ToDateTime(startOfMonth);
                ToDate.SelectedDate = Convert.ToDateTime(endOfMonth);
                //Setting reporting currency in a list

                _dsReportingCurrency = _VoucherEntry.GetGLConfigureCurrencies().GetMaster();
                // The check-box list gets its currencies from GetGLRptConfigureCurrencies. The
                // drop-down and the ViewState copy stored just above come from
                // GetGLConfigureCurrencies, a separate call.
                DataSet ds = Currencies.GetGLRptConfigureCurrencies().GetMaster();
                if (ds.Tables["GL_CURRRATE"].Rows.Count > 0)
                {
                    // No DataValueField is set, so each item's Value equals its CR_TITLE text.
                    // PrintButton_Click relies on this when it passes Value to GetTitleWiseCode.
                    CurrencyList.DataSource = ds;
                    CurrencyList.DataTextField = "CR_TITLE";
                    CurrencyList.SelectedIndex = 0;
                    CurrencyList.DataBind();
                }

                // The drop-down is bound from the same DataSet kept in ViewState, so its item
                // texts match the CR_TITLE row filter that GetSetvalue applies later.
                if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = _dsReportingCurrency;
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                }
                // Cost-center filtering starts switched off, with the same reset that
                // RBCC_SelectedIndexChanged performs for value 0.
                COCTo.modalEnabled(false); COCFrom.modalEnabled(false);
                titleFromCC.Enabled = false; titleToCC.Enabled = false; titleToCC.Text = ""; titleFromCC.Text = ""; COCFrom.Text = ""; COCTo.Text = "";
                lblMessage.Text = ""; lblMessage.Visible = false; imgerror.Visible = false; imgsuccess.Visible = false;
                // Each bank query's first row supplies the account id in column 0 and its title in
                // column 1. When a query returns no rows, that side's picker and title are left
                // unfilled.
                DataSet FromBnk = CB.FromBankCode().GetMaster();
                DataSet ToBnk = CB.ToBankCode().GetMaster();
                if (FromBnk.Tables[0].Rows.Count > 0)
                {
                    string From_COA_Id = FromBnk.Tables[0].Rows[0][0].ToString();
                    string From_COA_Title = FromBnk.Tables[0].Rows[0][1].ToString();
                    FromCOACode.Text = "";
                    FromAccTitle.Text = From_COA_Title;

                    //COC width;
                    int[] levelWidth = new int[31];
                    // The level widths are stored in Session under LevelWidth (LevelWidth1 for the
                    // to-account), and GenerateMask reads them from there. The 31-element array is
                    // simply replaced by the returned one.
                    levelWidth = _bl.GetCOALevelsWidth();
                    Session["LevelWidth"] = levelWidth;
                    DataSet Code = _bl.GetDataByCode(From_COA_Id).GetMaster();
                    string LevelDenote = "";
                    // The account level is read for each configured connection string. When both
                    // are present, the Oracle branch runs last and its value is the one used.
                    string connectionString = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                    string orcleConStr = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                    if (connectionString != null)
                    {
                        LevelDenote = Convert.ToInt32(Code.Tables[0].Rows[0]["CA_LVL"]).ToString();
                    }
                    if (orcleConStr != null)
                    {
                        LevelDenote = Code.Tables[0].Rows[0]["CA_LVL"].ToString();
                    }
                    // The displayed code is the masked form of the account id, built from its
                    // level and the level widths. GetSetvalue strips any hyphens from this text
                    // before filtering on it.
                    var mask = iSherp_Core.Utilities.GenerateMask(From_COA_Id, Int32.Parse(LevelDenote), Session["LevelWidth"] as int[]);

                    FromCOACode.Text = mask;
                }

                // Same steps for the to-account, using its own Session key for the level widths.
                if (ToBnk.Tables[0].Rows.Count > 0)
                {
                    string To_COA_Id = ToBnk.Tables[0].Rows[0][0].ToString();
                    string To_COA_Title = ToBnk.Tables[0].Rows[0][1].ToString();
                    ToCOATitle.Text = To_COA_Title;


                    //COC width
                    int[] levelWidth = new int[31];
                    levelWidth = _bl.GetCOALevelsWidth();
                    Session["LevelWidth1"] = levelWidth;

                    DataSet Code = _bl.GetDataByCode(To_COA_Id).GetMaster();
                    string LevelDenote = "";
                    string connectionString = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                    string orcleConStr = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                    if (connectionString != null)
                    {
                        LevelDenote = Convert.ToInt32(Code.Tables[0].Rows[0]["CA_LVL"]).ToString();
                    }
                    if (orcleConStr != null)
                    {
                        LevelDenote = Code.Tables[0].Rows[0]["CA_LVL"].ToString();
                    }
                    var mask = iSherp_Core.Utilities.GenerateMask(To_COA_Id, Int32.Parse(LevelDenote), Session["LevelWidth1"] as int[]);

                    ToCOde.Text = mask;
                }
            }
        }

        /// <summary>
        /// The pickers' setvalue handlers are attached during Init, before postback events are
        /// raised. This way a selection made in a picker reaches the handlers below on the same
        /// postback.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.addEventHandlersCOA();
            this.addEventHandlersCC();
        }

        private void addEventHandlersCOA()
        {
            this.FromCOACode.setvalue += new System.EventHandler(this.From_COA_TextChangedFrom);
            this.ToCOde.setvalue += new System.EventHandler(this.To_COA_TextChangedFrom);
        }

        /// <summary>
        /// Raised by the from-account picker, which is the sender. Its Coa_title is copied into
        /// FromAccTitle, which Validations requires to be non-empty.
        /// </summary>
        protected void From_COA_TextChangedFrom(object sender, System.EventArgs e)
        {
            UserControls.CheckLists.COA_BankCheckList listBox = sender as UserControls.CheckLists.COA_BankCheckList;
            FromAccTitle.Text = listBox.Coa_title;
            TextBox txtTitle = (TextBox)this.FindControl("FromAccTitle");
        }

        /// <summary>
        /// Raised by the to-account picker; its title fills ToCOATitle, which is also checked in
        /// Validations.
        /// </summary>
        protected void To_COA_TextChangedFrom(object sender, System.EventArgs e)
        {
            UserControls.CheckLists.COA_BankCheckList listBox = sender as UserControls.CheckLists.COA_BankCheckList;
            ToCOATitle.Text = listBox.Coa_title;
            TextBox txtTitle = (TextBox)this.FindControl("ToCOATitle");
        }

        private void addEventHandlersCC()
        {
            this.COCFrom.setvalue += new System.EventHandler(this.VD_CC_TextChangedFrom);
            this.COCTo.setvalue += new System.EventHandler(this.VD_CC_TextChangedTo);
        }

        /// <summary>
        /// Cost-center counterpart: copies the chosen center's title. Validations checks it only
        /// when RBCC is 1.
        /// </summary>
        protected void VD_CC_TextChangedFrom(object sender, System.EventArgs e)
        {
            UserControls.CheckLists.CostOfCenterCheckList listBox = sender as UserControls.CheckLists.CostOfCenterCheckList;
            titleFromCC.Text = listBox.Coa_title;
            TextBox txtTitle = (TextBox)this.FindControl("titleFromCC");
        }

        protected void VD_CC_TextChangedTo(object sender, System.EventArgs e)
        {
            UserControls.CheckLists.CostOfCenterCheckList listBox = sender as UserControls.CheckLists.CostOfCenterCheckList;
            titleToCC.Text = listBox.Coa_title;
            TextBox txtTitle = (TextBox)this.FindControl("titleToCC");
        }

        /// <summary>
        /// Value 0 switches cost-center filtering off and value 1 switches it on. Both branches
        /// clear the codes and titles, so a range chosen earlier does not survive the switch.
        /// </summary>
        protected void RBCC_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBCC.SelectedValue == "0")
            {
                COCTo.modalEnabled(false); COCFrom.modalEnabled(false);
                titleFromCC.Enabled = false; titleToCC.Enabled = false; titleToCC.Text = ""; titleFromCC.Text = ""; COCFrom.Text = ""; COCTo.Text = "";
            }
            else if (RBCC.SelectedValue == "1")
            {
                COCTo.modalEnabled(true); COCFrom.modalEnabled(true);
                titleFromCC.Enabled = true; titleToCC.Enabled = true; titleToCC.Text = ""; titleFromCC.Text = ""; COCFrom.Text = ""; COCTo.Text = "";
            }
        }

        /// <summary>
        /// Returns false and shows the first broken rule. The checks form one else-if chain in this
        /// order: account codes, account titles, at least one ticked currency, cost-center codes
        /// and titles when RBCC is 1, then dates. When RBCC is 1 that branch ends the chain, so the
        /// date rules run only while cost-center filtering is off.
        /// </summary>
        public bool Validations()
        {
            bool flag = true;
            Int32 Count = Convert.ToInt32(CurrencyList.SelectedIndex.ToString().Count());
            if ((FromCOACode.Text == "") || (ToCOde.Text == ""))
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, " Please select Acount Code!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                flag = false;
            }
            else if ((FromAccTitle.Text == "") || (ToCOATitle.Text == ""))
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, " Title cannot be empty!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                flag = false;
            }
            else if (CurrencyList.Items.Cast<ListItem>().Count(dd => dd.Selected) <= 0)
            {

                iSherp_Core.Utilities.SetMessage(lblMessage, "You have not selected any Currency to show report in.", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                flag = false;
            }
            else if (RBCC.SelectedValue == "1")
            {
                if ((COCFrom.Text == "") || (COCTo.Text == ""))
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, " Please select Acount Code!", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    flag = false;
                }
                else if ((titleFromCC.Text == "") || (titleToCC.Text == ""))
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, " Title cannot be empty!", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    flag = false;
                }
            }
            else if ((FromDate.SelectedDate.ToString() == "") || (ToDate.SelectedDate.ToString() == ""))
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, " Please select Date!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                flag = false;
            }
            else if ((FromDate.SelectedDate.ToString() != "") && (ToDate.SelectedDate.ToString() != ""))
            {
                DateTime fromDate = DateTime.Parse(FromDate.SelectedDate.ToString());
                DateTime toDate = Convert.ToDateTime(ToDate.SelectedDate.ToString());

                // Only a start after the end is rejected; equal dates pass and give a one-day
                // range.
                if (fromDate > toDate)
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, " Please select valid Dates!", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Builds the report only when validation passes and GetSetvalue returns rows. Each failure
        /// path, including exceptions, ends with an error message on lblMessage.
        /// </summary>
        protected void PrintButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                bool flag = Validations();

                if (flag)
                {
                    DataSet ds = new DataSet();
                    ds = GetSetvalue();

                    // On failure GetSetvalue returns a DataSet with no tables rather than null.
                    // Reading Tables[0] below then throws, and the catch at the end shows the
                    // exception message.
                    if (ds == null)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "No record found", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                    else if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            lblMessage.Text = "";
                            imgerror.Visible = false;
                            string FromDat = FromDate.SelectedDate.ToString();
                            string ToDat = ToDate.SelectedDate.ToString();
                            // The first table is renamed CashBook before SetDataSource binds the
                            // DataSet to the report.
                            if (ds != null && ds.Tables.Count > 0) ds.Tables[0].TableName = "CashBook";

                            string titleCodes = "";
                            string Title = "";
                            string currTitle = "";
                            string chcekIndex = "";
                            int count;
                            string currCode = "";
                            string CCCode = "";
                            int checkboxSelected = 0;
                            string currency = "";
                            // Walks the currency items in list order and builds a comma list of
                            // codes for the ticked items plus one true/false flag per item.
                            // Example: items X, Y, Z with X and Z ticked and mapping to codes c1
                            // and c3 give titleCodes c1,c3, chcekIndex true,false,true and
                            // checkboxSelected 2.
                            if (CurrencyList.Items.Cast<ListItem>().Count(dd => dd.Selected) > 0)
                            {
                                for (count = 0; count < CurrencyList.Items.Count; count++)
                                {
                                    if (CurrencyList.Items[count].Selected)
                                    {
                                        currCode = CurrencyList.Items[count].Value;
                                        CCCode = _blFC.GetTitleWiseCode(currCode);
                                        currency += CCCode + ",";
                                        // Recomputed on each match, so after the loop it holds the
                                        // whole list without the trailing comma.
                                        titleCodes = currency.Length > 0 ? currency.Remove(currency.Length - 1, 1) : string.Empty;
                                        chcekIndex += "true,";
                                        checkboxSelected++;
                                    }
                                    else { chcekIndex += "false,"; }
                                }
                                chcekIndex = chcekIndex.Remove(chcekIndex.Length - 1, 1);
                                // Titles are taken from every row of the reporting-currency table
                                // in ViewState, not only from the ticked items, each followed by a
                                // comma.
                                foreach (DataRow row in _dsReportingCurrency.Tables[0].Select())
                                {
                                    currTitle = row["CR_TITLE"].ToString();
                                    Title = Title + currTitle + ",";
                                }
                            }
                            ReportDocument rdoc = new ReportDocument();

                            string path = Server.MapPath("~/Reports/MainReports/RptCashBook.rpt");
                            rdoc.Load(path);
                            rdoc.SetDataSource(ds);
                            // string.Format applies no date format to a string argument. This
                            // therefore parses back the picker value's own ToString text under the
                            // current culture, time of day included.
                            DateTime from_date = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", FromDat.ToString()));
                            DateTime to_date = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", ToDat.ToString()));
                            // The report receives the drop-down's display text, not its value, as
                            // ddCurr.
                            var ddCurr = ddl_Currency.SelectedItem.ToString();

                            var FromAcc = FromCOACode.Text;

                            var ToAcc = ToCOde.Text;

                            var User = UXUtilities.User;

                            var Version = UXUtilities.RptYearEndFooter;

                            bool party = ShowParty.Checked;
                            rdoc.SetParameterValue("party", party);
                            rdoc.SetParameterValue("From_Date", from_date);
                            rdoc.SetParameterValue("To_Date", to_date);
                            rdoc.SetParameterValue("ddCurr", ddCurr);
                            rdoc.SetParameterValue("FromAcc", FromAcc);
                            rdoc.SetParameterValue("ToAcc", ToAcc);
                            rdoc.SetParameterValue("User", User);
                            rdoc.SetParameterValue("Version", Version);
                            rdoc.SetParameterValue("titleCode", titleCodes);
                            // The trailing comma is dropped and the list is padded with NoCurr to
                            // five entries. For example, titles A,B become
                            // A,B,NoCurr,NoCurr,NoCurr, while five or more titles pass unchanged.
                            string trimmedCurrency = Title.Remove(Title.Length - 1);
                            var currencyListTemp = trimmedCurrency.Split(',');
                            List<string> myList = currencyListTemp.ToList();

                            for (int i = currencyListTemp.Length; i < 5; i++)
                            {
                                myList.Add("NoCurr");
                            }
                            currencyListTemp = myList.ToArray();
                            string currencyListVariable = string.Join(",", currencyListTemp);
                            rdoc.SetParameterValue("CurrencyTitle", currencyListVariable);
                            // The per-item flags are padded with false to six entries, so
                            // true,false,true becomes true,false,true,false,false,false.
                            string[] displayCurrencyListTemp = chcekIndex.Split(',');
                            List<string> myListCount = displayCurrencyListTemp.ToList();
                            for (int i = displayCurrencyListTemp.Length; i < 6; i++)
                            {
                                myListCount.Add("false");
                            }
                            displayCurrencyListTemp = myListCount.ToArray();
                            var displayCurrencyListVariable = string.Join(",", displayCurrencyListTemp);
                            rdoc.SetParameterValue("DisplayCurrency", displayCurrencyListVariable);

                            // Page width starts at 827 and grows by 300 per ticked currency: one
                            // currency gives 1127 and three give 1727.
                            int pageWidth = 827;
                            pageWidth += checkboxSelected == 1 ? 300 : checkboxSelected * 300;
                            rdoc.SetParameterValue("PageWidth", pageWidth <= 827 ? 6000 : 6000);

                            // The default printer settings are used. When the installed printer
                            // name reads as the no-default-printer text, the name DummyCRPrinter
                            // is used in its place before the page settings are built from it.
                            PrinterSettings printerSettingDefault = new PrinterSettings();
                            PrinterSettings printerInstalled = new PrinterSettings();
                            printerSettingDefault.PrinterName = printerInstalled.PrinterName;
                            if (printerInstalled.PrinterName == "Default printer is not set.") printerSettingDefault.PrinterName = "DummyCRPrinter";
                            PageSettings pageSettings = new PageSettings(printerSettingDefault);
                            // Paper is pageWidth wide (PaperSize counts hundredths of an inch).
                            // Height is 1170 when the width is at most 827 and 850 above that, and
                            // the wider case is also landscape. With two currencies the paper is
                            // 1427 by 850 in landscape.
                            pageSettings.PaperSize = new PaperSize("PageSize", pageWidth, pageWidth <= 827 ? 1170 : 850);
                            pageSettings.PrinterResolution = new PrinterResolution();
                            pageSettings.Margins = new Margins(3, 2, 1, 1);
                            pageSettings.Landscape = pageWidth > 827;
                            // Detaching the page size from the printer's paper lets the custom
                            // size copied in below take effect.
                            rdoc.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                            rdoc.PrintOptions.CopyFrom(printerSettingDefault, pageSettings);
                            // The ReportDocument stays on the server in Session under a new GUID
                            // key. Only that key goes to the browser, through the showAlert
                            // startup script.
                            string unique = Guid.NewGuid().ToString();
                            Session[unique] = rdoc;
                            ScriptManager.RegisterStartupScript(this, this.GetType(),
                                  "showAlert", "showAlert('" + unique + "');", true);
                        }
                        else
                        {
                            iSherp_Core.Utilities.SetMessage(lblMessage, "No record found", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                    }
                }
                else
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, "No record found", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Keeps the reporting-currency DataSet in ViewState so postbacks can read it. It is
        /// assigned on the first request and returns null when nothing was stored.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (this.ViewState["_dsReportingCurrency"] != null) return (DataSet)this.ViewState["_dsReportingCurrency"];
                else return null;
            }
            set
            {
                this.ViewState["_dsReportingCurrency"] = value;
            }
        }

        public DataSet GetSetvalue()
        {
            DataSet ds = new DataSet();
            try
            {
                IEnvelope CombinedEntity = new Envelope();

                var ISRBPStatus = RBPosted.SelectedValue.ToString();
                var currency = ddl_Currency.SelectedValue.ToString();
                String _currency = "";
                var ISRBVStatus = RBVerified.SelectedValue.ToString();
                var CompanyCode = UXUtilities.CompanyCode;
                var SiteCode = UXUtilities.SiteCode;
                var Year = UXUtilities.Curr_Year.ToString();
                // b holds RBCC's selected index as text and gates the cost-center clauses in both
                // filters.
                int A = 0;
                A = RBCC.SelectedIndex;
                string b = A.ToString();

                string FromCode = FromCOACode.Text;
                string ToCode = ToCOde.Text;
                // Hyphens are removed from the displayed codes before they are compared with
                // VD_ACC_CODE and VD_COSTCNTR_CODE, so 1-01-001 becomes 101001.
                var _FromCode = Regex.Replace(FromCode, "-", string.Empty);
                var _ToCode = Regex.Replace(ToCode, "-", string.Empty);
                string toCcCode = COCTo.Text;
                var _toCcCode = Regex.Replace(toCcCode, "-", string.Empty);
                string fromCcCode = COCFrom.Text;
                var _fromCcCode = Regex.Replace(fromCcCode, "-", string.Empty);


                var parameterValue = new List<object>();
                int parameterCtr = 0;
                //Start Filteration Code
                string filter = string.Empty;

                DateTime from_date = DateTime.Parse(FromDate.SelectedDate.ToString());
                DateTime to_date = Convert.ToDateTime(ToDate.SelectedDate.ToString());

                // The date clause is always added first, so filter is still empty here and the
                // else branch writes it without a leading and.
                if ((FromDate != null) && (ToDate != null))
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter += " and (VD_DT >=@" + parameterCtr++ + " and VD_DT <=@" + parameterCtr++ + ")";
                        parameterValue.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", from_date.ToString())));
                        parameterValue.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", to_date.ToString())));
                    }
                    else
                    {
                        // Example: with posted 1, verified 0, the drop-down on its first entry and
                        // cost centers off, the finished filter is (VD_DT >=@0 and VD_DT <=@1) and
                        // (VD_PST_TAG =@2) and (VD_VERIFIED =@3) and (VD_ACC_CODE >=@4 and
                        // VD_ACC_CODE <=@5). Its values are from, to, 1, 0, from-account and
                        // to-account.
                        filter += " (VD_DT >=@" + parameterCtr++ + " and VD_DT <=@" + parameterCtr++ + ")";
                        parameterValue.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", from_date.ToString())));
                        parameterValue.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", to_date.ToString())));
                    }
                }

                // Only the values 0 and 1 add a posted clause; any other selection leaves posting
                // status unfiltered. The verified list below follows the same rule.
                if (RBPosted.SelectedValue.Equals("0") || RBPosted.SelectedValue.Equals("1"))
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter += " and (VD_PST_TAG =@" + parameterCtr++ + ")";
                        parameterValue.Add(ISRBPStatus.ToString());
                    }
                    else
                    {
                        filter += " (VD_PST_TAG =@" + parameterCtr++ + ")";
                        parameterValue.Add(ISRBPStatus.ToString());
                    }
                }
                if (RBVerified.SelectedValue.Equals("0") || RBVerified.SelectedValue.Equals("1"))
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter += " and (VD_VERIFIED =@" + parameterCtr++ + ")";
                        parameterValue.Add(ISRBVStatus.ToString());
                    }
                    else
                    {
                        filter += " (VD_VERIFIED =@" + parameterCtr++ + ")";
                        parameterValue.Add(ISRBVStatus.ToString());
                    }
                }
                // Index 0 of the drop-down adds no currency clause. Otherwise the selected title
                // is looked up in the ViewState table, and the CR_CODE of the first matching row
                // is the value compared.
                if (currency != null && ddl_Currency.SelectedIndex.ToString() != "0")
                {

                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text + "'";
                    DataTable currCode_ = _dsReportingCurrency.Tables[0].DefaultView.ToTable();

                    _currency = currCode_.Rows[0]["CR_CODE"].ToString();

                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter += " and (VD_CURR_CODE =@" + parameterCtr++ + ")";
                        parameterValue.Add(_currency);
                    }
                    else
                    {
                        filter += " (VD_CURR_CODE =@" + parameterCtr++ + ")";
                        parameterValue.Add(_currency);
                    }
                }
                // The cost-center range is added only when RBCC's item at index 1 is selected.
                if (b == "1")
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter += " and (VD_COSTCNTR_CODE  >=@" + parameterCtr++ + " and VD_COSTCNTR_CODE <=@" + parameterCtr++ + ")";

                        parameterValue.Add(_fromCcCode);
                        parameterValue.Add(_toCcCode);
                    }

                    else
                    {
                        filter += "  (VD_COSTCNTR_CODE  >=@" + parameterCtr++ + " and VD_COSTCNTR_CODE <=@" + parameterCtr++ + ")";
                        parameterValue.Add(_fromCcCode);
                        parameterValue.Add(_toCcCode);
                    }

                }

                // The account range is always added, and always last.
                if (!string.IsNullOrEmpty(filter))
                {
                    filter += " and (VD_ACC_CODE  >=@" + parameterCtr++ + " and VD_ACC_CODE <=@" + parameterCtr++ + ")";

                    parameterValue.Add(_FromCode);
                    parameterValue.Add(_ToCode);
                }
                else
                {
                    filter += " (VD_ACC_CODE  >=@" + parameterCtr++ + " and VD_ACC_CODE <=@" + parameterCtr++ + ")";

                    parameterValue.Add(_FromCode);
                    parameterValue.Add(_ToCode);
                }


                //String Filteration Part 2
                var filter2 = string.Empty;
                // The second filter repeats the same steps, except that its date clause is only
                // VD_DT before the start date with one value, so its later placeholders start at
                // @1.
                var filterBy2 = new List<object>();
                int filterControl2 = 0;

                if ((FromDate != null) && (ToDate != null))
                {
                    if (!string.IsNullOrEmpty(filter2))
                    {
                        filter2 += " and (VD_DT <@" + filterControl2++ + ")";
                        filterBy2.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", from_date.ToString())));
                    }
                    else
                    {
                        filter2 += " (VD_DT <@" + filterControl2++ + ")";
                        filterBy2.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", from_date.ToString())));
                    }

                }

                if (RBPosted.SelectedValue.Equals("0") || RBPosted.SelectedValue.Equals("1"))
                {
                    if (!string.IsNullOrEmpty(filter2))
                    {
                        filter2 += " and (VD_PST_TAG =@" + filterControl2++ + ")";
                        filterBy2.Add(ISRBPStatus.ToString());
                    }
                    else
                    {
                        filter2 += " (VD_PST_TAG =@" + filterControl2++ + ")";
                        filterBy2.Add(ISRBPStatus.ToString());
                    }
                }

                if (RBVerified.SelectedValue.Equals("0") || RBVerified.SelectedValue.Equals("1"))
                {
                    if (!string.IsNullOrEmpty(filter2))
                    {
                        filter2 += " and (VD_VERIFIED =@" + filterControl2++ + ")";
                        filterBy2.Add(ISRBVStatus.ToString());
                    }
                    else
                    {
                        filter2 += " (VD_VERIFIED =@" + filterControl2++ + ")";
                        filterBy2.Add(ISRBVStatus.ToString());
                    }
                }

                // Same currency lookup as in the first filter; the RowFilter is set again to the
                // same title.
                if (currency != null && ddl_Currency.SelectedIndex.ToString() != "0")
                {

                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text + "'";
                    DataTable currCode_ = _dsReportingCurrency.Tables[0].DefaultView.ToTable();

                    _currency = currCode_.Rows[0]["CR_CODE"].ToString();

                    if (!string.IsNullOrEmpty(filter2))
                    {
                        filter2 += " and (VD_CURR_CODE =@" + filterControl2++ + ")";
                        filterBy2.Add(_currency);
                    }
                    else
                    {
                        filter2 += " (VD_CURR_CODE =@" + filterControl2++ + ")";
                        filterBy2.Add(_currency);
                    }
                }



                if (b == "1")
                {
                    if (!string.IsNullOrEmpty(filter2))
                    {
                        filter2 += " and (VD_COSTCNTR_CODE  >=@" + filterControl2++ + " and VD_COSTCNTR_CODE <=@" + filterControl2++ + ")";

                        filterBy2.Add(_fromCcCode);
                        filterBy2.Add(_toCcCode);
                    }

                    else
                    {
                        filter2 += "  (VD_COSTCNTR_CODE  >=@" + filterControl2++ + " and VD_COSTCNTR_CODE <=@" + filterControl2++ + ")";
                        filterBy2.Add(_fromCcCode);
                        filterBy2.Add(_toCcCode);
                    }

                }


                if (!string.IsNullOrEmpty(filter2))
                {
                    filter2 += " and (VD_ACC_CODE  >=@" + filterControl2++ + " and VD_ACC_CODE <=@" + filterControl2++ + ")";

                    filterBy2.Add(_FromCode);
                    filterBy2.Add(_ToCode);
                }
                else
                {
                    filter2 += " (VD_ACC_CODE  >=@" + filterControl2++ + " and VD_ACC_CODE <=@" + filterControl2++ + ")";

                    filterBy2.Add(_FromCode);
                    filterBy2.Add(_ToCode);
                }

                // Actvty chooses between RptCashBook and RptCashBookWithoutActivity. Both receive
                // the same two filters and value arrays.
                if (Actvty.Checked)
                {
                    CombinedEntity = CB.RptCashBook(filter, parameterValue.ToArray(), filter2, filterBy2.ToArray());
                    ds = CombinedEntity.GetMaster();
                }
                else
                {
                    CombinedEntity = CB.RptCashBookWithoutActivity(filter, parameterValue.ToArray(), filter2, filterBy2.ToArray());
                    ds = CombinedEntity.GetMaster();
                }

            }

            catch (Exception ex)
            {
                // On failure the error is logged and shown, and the DataSet created on entry,
                // which has no tables, is returned instead of null.
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return ds;
        }
    }
}

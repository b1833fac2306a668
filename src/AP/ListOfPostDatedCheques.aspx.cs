/*
 * Builds and shows a report of post-dated cheque payments filtered by bank range, date range,
 * currency, posting and verification state. On first load, Page_Load fills both currency lists
 * from the configured reporting currencies and keeps that DataSet in ViewState. The bank checklist
 * events copy the chosen bank titles into the read-only boxes beside them. When the print button
 * is clicked, btnPdf_Click calls Validates, then GetSetvalue to build a parameterised filter and
 * fetch the rows, then sets up the Crystal report and its page size. The finished report is stored
 * in Session under a new GUID, and that key is handed to a client script. GetSetvalue and
 * btnPdf_Click both read the ViewState currency DataSet, so they depend on the first load having
 * stored it.
 */
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using iSherp_Core.GL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace alroRex.AP
{
    public partial class ListOfPostDatedCheques : System.Web.UI.Page
    {

        IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        IBLListOfPostDatedCheques rptListOfPostDatedCheques = new GLSetup.AP.Reports.MainReports.ListOfPostDatedCheques_BL();
        /// <summary>
        /// These session-derived values are read from UXUtilities once, when the page instance is
        /// built on each request, and reused by every filter and report parameter below.
        /// </summary>
        private string Usr = UXUtilities.User_ID;
        private string CoCode = UXUtilities.CompanyCode;
        private string Year = UXUtilities.Curr_Year;
        private string StCode = UXUtilities.SiteCode;
        private string footer = UXUtilities.RptYearEndFooter;
        /// <summary>
        /// Kept in ViewState so the configured currency table survives postbacks without another
        /// fetch; it returns null until Page_Load has stored it on the first, non-postback request.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (ViewState["_dsReportingCurrency"] != null)
                    return ((DataSet)ViewState["_dsReportingCurrency"]);
                else
                    return null;
            }
            set { ViewState["_dsReportingCurrency"] = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            System.Web.UI.HtmlControls.HtmlGenericControl contenttitle =
         (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "List Of Post Dated Cheques";
            System.Web.UI.HtmlControls.HtmlGenericControl contentcolumn =
                (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 25);
            UXUtilities.ShowGroups(Master, 0);
            if (!IsPostBack)
            {
                // The bank title boxes are filled only by the checklist events, so they are
                // disabled to keep users from typing into them.
                RBCOAFrom.Enabled = false;
                RBCOATo.Enabled = false;
                RDDateFrom.DbSelectedDate = UXUtilities.ActiveMonthStartDate;
                RDDateTo.DbSelectedDate = UXUtilities.ActiveMonthEndDate;


                // GetMaster's result is cast to DataSet, and its first table supplies CR_CODE and
                // CR_TITLE for both currency lists.
                _dsReportingCurrency = (DataSet)_blFC.GetGLRptConfigureCurrencies().GetMaster();
                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = _dsReportingCurrency;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                }
                // Inserted after binding, so "--All Currencies--" sits at index 0 and GetSetvalue
                // reads SelectedIndex 0 as "no currency filter".
                ddl_Currency.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("--All Currencies--"));
                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    // The checkbox list uses the currency title as both its text and its value;
                    // its checked states later become the report's DisplayCurrency flags.
                    ddl_Currency11.DataSource = _dsReportingCurrency.Tables[0];
                    ddl_Currency11.DataTextField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();
                    ddl_Currency11.DataValueField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();
                    ddl_Currency11.SelectedIndex = 0;
                    ddl_Currency11.DataBind();
                }
                // Index 0 of the checkbox list is this entry, so the flag string built in
                // btnPdf_Click starts with its state and the currency flags follow.
                ddl_Currency11.Items.Insert(0, new ListItem("as entered by user"));
            }
        }

        /// <summary>
        /// Handlers on user-control events are not kept across requests, so they are attached in
        /// OnInit on every request, before postback events are raised.
        /// </summary>
        private void addEventHandlers()
        {
            BankCheckListFrm.setvalue += new System.EventHandler(frmBankChekList_TextChanged);
            BankCheckListTo.setvalue += new System.EventHandler(toBankChekList_TextChanged);
        }
        /// <summary>
        /// Shows the title of the bank picked in the "from" checklist; the code itself is read from
        /// BankCheckListFrm.Text when the filter is built.
        /// </summary>
        protected void frmBankChekList_TextChanged(Object sender, EventArgs e)
        {
            UserControls.CheckLists.BankCheckList textbox = sender as UserControls.CheckLists.BankCheckList;
            string CoaCode = textbox.CshBnk_code;
            RBCOAFrom.Text = textbox.CshBnk_title;
        }
        protected void toBankChekList_TextChanged(Object sender, EventArgs e)
        {
            UserControls.CheckLists.BankCheckList textbox = sender as UserControls.CheckLists.BankCheckList;
            string CoaCode = textbox.CshBnk_code;
            RBCOATo.Text = textbox.CshBnk_title;
        }
        /// <summary>
        /// Wiring here, rather than in Page_Load, makes sure the setvalue handlers exist before the
        /// control raises them during postback processing.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }



        public DataSet GetSetvalue()
        {
            DataSet _dsReportList = new DataSet();
            string filterExpressionMaster;
            List<object> _listMaster;
            int Count;
            string From, To, FromBankCode, ToBankCode, Currency = "", Currency11 = "", PostStatus = "", Verified = "", PDTag = "";

            try
            {
                filterExpressionMaster = string.Empty;
                _listMaster = new List<object>();
                Count = 0;

                From = BankCheckListFrm.Text;
                To = BankCheckListTo.Text;

                // Dashes are stripped from the displayed bank codes, so "01-02" is compared as
                // "0102" in the BNK_CODE range.
                FromBankCode = From.Replace("-", string.Empty);
                ToBankCode = To.Replace("-", string.Empty);
                Currency = "";
                PostStatus = "";
                Verified = "";
                PDTag = "";
                //CoCode
                if (!string.IsNullOrEmpty(filterExpressionMaster))
                {
                    filterExpressionMaster += " and (PAY_COCODE =@" + Count++ + ")";
                    _listMaster.Add(CoCode);
                }
                else
                {
                    // The filter is still empty when the first clause is added, so this branch
                    // runs and the expression starts without " and ".
                    filterExpressionMaster += " (PAY_COCODE =@" + Count++ + ")";
                    _listMaster.Add(CoCode);
                }

                //Year
                if (!string.IsNullOrEmpty(filterExpressionMaster))
                {
                    filterExpressionMaster += " and (PAY_YEAR =@" + Count++ + ")";
                    _listMaster.Add(Year);
                }
                else
                {
                    filterExpressionMaster += " (PAY_YEAR =@" + Count++ + ")";
                    _listMaster.Add(Year);
                }

                // Account.
                if (BankCheckListFrm.Text != "" || BankCheckListTo.Text != "")
                {

                    // The bank range is added when either box has text. Both bounds are inclusive
                    // and compared as the stripped codes.
                    if (!string.IsNullOrEmpty(filterExpressionMaster))
                    {
                        filterExpressionMaster += " and (BNK_CODE >=@" + Count++ + " and BNK_CODE <=@" + Count++ + ")";
                        _listMaster.Add(FromBankCode);
                        _listMaster.Add(ToBankCode);
                    }
                    else
                    {
                        filterExpressionMaster += "  (BNK_CODE >=@" + Count++ + " and BNK_CODE <=@" + Count++ + ")";
                        _listMaster.Add(FromBankCode);
                        _listMaster.Add(ToBankCode);
                    }
                }







                // Site Code


                if (!string.IsNullOrEmpty(filterExpressionMaster))
                {
                    // Both bounds of the site range are the current site code, so the range
                    // matches that one site only.
                    filterExpressionMaster += " and (PAY_SITECODE >=@" + Count++ + " and PAY_SITECODE <=@" + Count++ + ")";
                    _listMaster.Add(StCode);
                    _listMaster.Add(StCode);
                }
                else
                {
                    filterExpressionMaster += " (PAY_SITECODE >=@" + Count++ + " and PAY_SITECODE <=@" + Count++ + ")";
                    _listMaster.Add(StCode);
                    _listMaster.Add(StCode);
                }


                // SelectedIndex is compared as text; only index 0, the "--All Currencies--" entry,
                // skips the currency clause.
                if (ddl_Currency.SelectedIndex.ToString() != "0")
                {
                    // The row is found by title, with single quotes doubled to escape them in the
                    // DataView expression, and the first match supplies CR_CODE. The filter stays
                    // on the table's DefaultView but does not affect Select() in btnPdf_Click,
                    // which works on the table's rows.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text.ToString().Replace("'", "''") + "'";
                    DataTable dtt = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                    Currency += dtt.Rows[0]["CR_CODE"].ToString();

                    // Currency.
                    if (!string.IsNullOrEmpty(filterExpressionMaster))
                    {
                        filterExpressionMaster += " and (PAY_CURRENCY =@" + Count++ + ")";
                        _listMaster.Add(Currency);
                    }
                    else
                    {
                        filterExpressionMaster += " (PAY_CURRENCY =@" + Count++ + ")";
                        _listMaster.Add(Currency);
                    }
                }


                // Status
                if (!string.IsNullOrEmpty(filterExpressionMaster))
                {
                    // Added unconditionally, so rows whose PAY_STATUS is "1" are always left out.
                    filterExpressionMaster += " and (PAY_STATUS !=@" + Count++ + ")";
                    _listMaster.Add("1");
                }
                else
                {
                    filterExpressionMaster += " (PAY_STATUS !=@" + Count++ + ")";
                    _listMaster.Add("1");
                }


                // Posted.

                if (RbPosted.SelectedValue == "1" || RbPosted.SelectedValue == "0")
                {
                    // Only the values "1" and "0" add a PAY_POSTED clause; any other selected
                    // value, or no selection, leaves posting state unfiltered.
                    if (!string.IsNullOrEmpty(filterExpressionMaster))
                    {
                        filterExpressionMaster += " and (PAY_POSTED =@" + Count++ + ")";
                        _listMaster.Add(RbPosted.SelectedValue.ToString());
                    }
                    else
                    {
                        filterExpressionMaster += " (PAY_POSTED =@" + Count++ + ")";
                        _listMaster.Add(RbPosted.SelectedValue.ToString());
                    }
                }

                // Verified
                if (RbVerify.SelectedValue.Equals("0") || RbVerify.SelectedValue.Equals("1"))
                {
                    // As with posting state, only "0" or "1" add a PAY_VERIFIED clause; otherwise
                    // verification state is unfiltered.
                    if (!string.IsNullOrEmpty(filterExpressionMaster))
                    {
                        filterExpressionMaster += " and (PAY_VERIFIED =@" + Count++ + ")";
                        _listMaster.Add(RbVerify.SelectedValue.ToString());
                    }
                    else
                    {
                        filterExpressionMaster += " (PAY_VERIFIED =@" + Count++ + ")";
                        _listMaster.Add(RbVerify.SelectedValue.ToString());
                    }
                }
                // Post Dated Tag

                if (!string.IsNullOrEmpty(filterExpressionMaster))
                {
                    // Added unconditionally, so only rows with PAY_POSTDATED_TAG equal to "1" are
                    // returned.
                    filterExpressionMaster += " and (PAY_POSTDATED_TAG =@" + Count++ + ")";
                    _listMaster.Add("1");
                }
                else
                {
                    filterExpressionMaster += " (PAY_POSTDATED_TAG =@" + Count++ + ")";
                    _listMaster.Add("1");
                }

                // Dates
                if (RDDateFrom.SelectedDate.HasValue && RDDateTo.SelectedDate.HasValue && RDDateFrom.SelectedDate.ToString() != "" && RDDateTo.SelectedDate.ToString() != "")
                {
                    // Both pickers must hold a date. Each bound is the picker's ToString text
                    // parsed back under the current culture, because the format pattern has no
                    // effect on a string argument.
                    if (!string.IsNullOrEmpty(filterExpressionMaster))
                    {
                        filterExpressionMaster += " and (PAY_DT >=@" + Count++ + " and PAY_DT <=@" + Count++ + ")";
                        _listMaster.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateFrom.SelectedDate.ToString())));
                        _listMaster.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateTo.SelectedDate.ToString())));
                    }
                    else
                    {
                        filterExpressionMaster += "  (PAY_DT >=@" + Count++ + " and PAY_DT <=@" + Count++ + ")";
                        _listMaster.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateFrom.SelectedDate.ToString())));
                        _listMaster.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateTo.SelectedDate.ToString())));
                    }
                }




                // User
                if (!string.IsNullOrEmpty(filterExpressionMaster))
                {
                    // The filter always holds earlier clauses by this point, so the user
                    // restriction is joined with " and ".
                    filterExpressionMaster += " and (USR_ID =@" + Count++ + ")";
                    _listMaster.Add(Usr);
                }
                else
                {
                    filterExpressionMaster += " and (USR_ID =@" + Count++ + ")";
                    _listMaster.Add(Usr);
                }

                // The expression and the values array go to the business object together; the
                // array order must match the placeholder numbers built above.
                _dsReportList = (DataSet)rptListOfPostDatedCheques.ListOfPostDatedCheques(filterExpressionMaster, _listMaster.ToArray()).GetMaster();
                // The first table is renamed AP_PAYMENTDTL before btnPdf_Click passes the DataSet
                // to the report through SetDataSource.
                if (_dsReportList != null && _dsReportList.Tables.Count > 0)
                    _dsReportList.Tables[0].TableName = "AP_PAYMENTDTL";

            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return _dsReportList;
        }

        /// <summary>
        /// Runs only when Validates passes. It fetches the rows, loads the report file and sets
        /// head, user, footer, currency and width parameters. It then sizes a landscape page from
        /// the number of checked display currencies and stores the report in Session for the client
        /// to pick up. Any exception is shown in lblMessage.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)// For Print Buttun Implementation
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument cryRpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            try
            {
                DataSet _dsReportList = new DataSet();
                string ReportingCurrencies = "";
                string Currencycode = "";
                string Currencytitle = "";
                string rptName = "";
                string Currencies = "";
                string Currencies11 = "";
                int titlewidth = 1000;
                int count = 0;

                bool result = Validates();
                if (result == true)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    _dsReportList = GetSetvalue();
                    string msg = "";
                    if (_dsReportList.Tables[0].Rows.Count > 0)
                    {
                        // Report Body
                        rptName = Server.MapPath("~/AP_REPORTS/MainReports/rptListOfPostDatedCheques.rpt");
                        cryRpt.Load(rptName);
                        cryRpt.SetDataSource(_dsReportList);

                        // The heading echoes the raw bank texts and the picker values as entered,
                        // not the stripped codes used in the filter.
                        msg = "(From Bank: " + BankCheckListFrm.Text + " To: " + BankCheckListTo.Text + " From Date: " + RDDateFrom.SelectedDate + " To: " + RDDateTo.SelectedDate + " .)";
                        cryRpt.SetParameterValue("head", msg);
                        cryRpt.SetParameterValue("Usr", Usr);
                        cryRpt.SetParameterValue("rptfooter", footer);
                        // Collects every configured currency title with a trailing comma, for
                        // example "USD,EUR,"; that comma is removed before splitting.
                        foreach (DataRow Row in _dsReportingCurrency.Tables[0].Select())
                        {
                            Currencycode = Row["CR_TITLE"].ToString();
                            ReportingCurrencies = ReportingCurrencies + Currencycode + ",";
                        }

                        // Each checkbox item adds one flag, in list order, and count tallies the
                        // checked ones. With "as entered by user" plus two currencies and only the
                        // first currency checked, the result is "false,true,false," and count is
                        // 1.
                        for (int j = 0; j < ddl_Currency11.Items.Count; j++)
                        {
                            if (ddl_Currency11.Items[j].Selected == true)
                            {
                                Currencies11 += "true,";
                                count++;
                            }
                            else
                            {
                                Currencies11 += "false,";
                            }
                        }
                        Currencies11 = Currencies11.Remove(Currencies11.Length - 1, 1);
                        // Throws if no currency is configured, since the string is then empty; the
                        // outer catch shows the error and no report is shown.
                        string ReportingCurrencies1 = ReportingCurrencies.Remove(ReportingCurrencies.Length - 1);
                        // Titles are padded to five entries with "NoCurr"; three titles "A,B,C"
                        // become "A,B,C,NoCurr,NoCurr". A list longer than five is passed on
                        // unchanged.
                        string[] myArray = ReportingCurrencies1.Split(',');
                        List<string> Currencytitle1 = myArray.ToList<string>();
                        if (myArray.Length < 5)
                        {
                            for (int i = myArray.Length; i < 5; i++)
                            {
                                Currencytitle1.Add("NoCurr");
                            }
                        }

                        myArray = Currencytitle1.ToArray();
                        Currencytitle = string.Join(",", myArray);
                        cryRpt.SetParameterValue("Currencytitle", Currencytitle);

                        string[] myArray1 = Currencies11.Split(',');
                        List<string> Currencytitle2 = myArray1.ToList<string>();
                        // Flags are padded to six with "false", one more than the five title
                        // slots, matching the extra leading "as entered by user" entry.
                        // "false,true,false" becomes "false,true,false,false,false,false".
                        if (myArray1.Length < 6)
                        {
                            for (int i = myArray1.Length; i < 6; i++)
                            {
                                Currencytitle2.Add("false");
                            }
                        }

                        myArray1 = Currencytitle2.ToArray();
                        Currencies = string.Join(",", myArray1);
                        cryRpt.SetParameterValue("DisplayCurrency", Currencies);

                        // Maps the number of checked items to a page width; a count of 0 or more
                        // than 6 keeps the starting value of 1000. For example, three checked
                        // items give 1200.
                        if (count == 1)
                        {
                            titlewidth = 950;
                        }
                        else if (count == 2)
                        {
                            titlewidth = 1000;
                        }
                        else if (count == 3)
                        {
                            titlewidth = 1200;
                        }
                        else if (count == 4)
                        {
                            titlewidth = 1350;
                        }
                        else if (count == 5)
                        {
                            titlewidth = 1450;
                        }
                        else if (count == 6)
                        {
                            titlewidth = 1550;
                        }
                        System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();
                        // Every width this chain can produce is above 900, so the TitleWidth
                        // parameter passed here is 1.
                        cryRpt.SetParameterValue("TitleWidth", titlewidth <= 900 ? 0 : 1);
                        // A fresh PrinterSettings holds the machine's default printer name; when
                        // that name is the "not set" text, a fixed printer name is used instead.
                        System.Drawing.Printing.PrinterSettings ps = new System.Drawing.Printing.PrinterSettings();
                        printerSettings.PrinterName = ps.PrinterName;

                        if (ps.PrinterName == "Default printer is not set.")
                            printerSettings.PrinterName = "DummyCRPrinter";

                        System.Drawing.Printing.PageSettings pageSettings = new System.Drawing.Printing.PageSettings(printerSettings);
                        // PaperSize takes hundredths of an inch, so a width of 1200 gives a
                        // 12-inch-wide page. The height is 850 for every width the chain above
                        // produces.
                        pageSettings.PaperSize = new System.Drawing.Printing.PaperSize("PageSize", titlewidth, titlewidth == 800 ? 1170 : 850);
                        pageSettings.PrinterResolution = new System.Drawing.Printing.PrinterResolution();
                        pageSettings.Margins = new System.Drawing.Printing.Margins(3, 2, 1, 1);
                        pageSettings.Landscape = true;


                        // Separating page size from printer paper size lets the custom landscape
                        // size and margins copied below apply, instead of the printer's own paper.
                        cryRpt.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        cryRpt.PrintOptions.CopyFrom(printerSettings, pageSettings);

                        // A new GUID key lets several generated reports live in Session side by
                        // side; the startup script passes only that key to the client-side
                        // showAlert function.
                        string key = Guid.NewGuid().ToString();
                        Session[key] = cryRpt;
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + key + "');", true);
                    }
                    else
                    {
                        // Shown when the filter matched no rows; no report is loaded or stored.
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }

                }
            }
            catch (Exception error)
            {
                Utilities.SetMessage(lblMessage, error.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }





        #region Methods
        /// <summary>
        /// Runs every check rather than stopping at the first one. Each failure overwrites
        /// lblMessage, so the last failing check's text is shown, and any failure makes the result
        /// false. Exceptions are swallowed, and the result reached so far is returned.
        /// </summary>
        private bool Validates()
        {
            bool result = true;
            try
            {

                // Both bank boxes must have text. A single empty bound fails here, even though
                // GetSetvalue would accept it.
                if (BankCheckListFrm.Text == "" || BankCheckListTo.Text == "" || BankCheckListFrm.Text == null || BankCheckListTo.Text == null)
                {
                    Utilities.SetMessage(lblMessage, " You have specified an invalid Account code ", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    result = false;
                }

                if (!RDDateFrom.SelectedDate.HasValue && !RDDateTo.SelectedDate.HasValue && RDDateFrom.SelectedDate.ToString() == "" && RDDateTo.SelectedDate.ToString() == "")
                {
                    Utilities.SetMessage(lblMessage, " Please Enter Date ", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    result = false;

                }

                // Both picked dates are parsed back from their text; a from-date after the
                // to-date, such as the 10th to the 5th, fails the check.
                if (RDDateFrom.SelectedDate.HasValue && RDDateTo.SelectedDate.HasValue && RDDateFrom.SelectedDate.ToString() != "" && RDDateTo.SelectedDate.ToString() != "")
                {

                    var datestr1 = RDDateFrom.SelectedDate.ToString();
                    DateTime dateval1 = Convert.ToDateTime(datestr1);


                    var datestr2 = RDDateTo.SelectedDate.ToString();
                    DateTime dateval2 = Convert.ToDateTime(datestr2);


                    if (dateval1 > dateval2)
                    {
                        Utilities.SetMessage(lblMessage, " Invalid  date range ", MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        result = false;


                    }


                }



            }
            catch (Exception error)
            {

            }
            return result;
        }

        #endregion
    }
}

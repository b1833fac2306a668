/*
 * Builds and prints a voucher explorer report for a range of general-ledger vouchers, plus two
 * custom web controls. Page_Load fills the currency and level lists once and keeps the currency
 * DataSet in ViewState. Printbutton_Click then runs in a fixed order: Validations checks the form,
 * GetSearchExpression fills the shared SearchExpression and objList fields, and the business layer
 * returns the report rows. The click handler then sets the Crystal Reports parameters and paper
 * size, stores the report in Session under a new GUID and passes that key to the client script.
 * The CheckedChanged handlers turn print options on and off so that only compatible choices stay
 * enabled.
 */
namespace alroRex.UserControls
{
    using CrystalDecisions.CrystalReports.Engine;
    using GLSetup;
    using iSherp_Core;
    using iSherp_Core.GL;
    using iSherp_Core.Web;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;


    public partial class RptVoucherExplorer : System.Web.UI.UserControl
    {
        /// <summary>
        /// Business-layer objects are created with each control instance. The report data and
        /// currency codes come from vchr_BL and _blFC.
        /// </summary>
        private IDBVoucherEntry _VoucherEntry = new VoucherEntry();
        private IBLVoucher vchr_BL = new Voucher_BL();
        private IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        private IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        private IBLCostOfCenters CC = new CostCenters();
        /// <summary>
        /// Stays 0 unless the transaction-print option supplies a line number in Printbutton_Click.
        /// </summary>
        private int LineNum;
        private string SearchExpression = string.Empty;
        private List<Object> objList = new List<Object>();
        /// <summary>
        /// Backs CalledFrmVchrExplr. It is a plain field and not ViewState, so the host must set
        /// the property on every request before Page_Load for the date controls to stay locked.
        /// </summary>
        private bool CallFrmVchrExplr = false;
       
        /// <summary>
        /// Raised by cancel_Click. The host must subscribe before Cancel is clicked, because the
        /// handler invokes the event without a null check.
        /// </summary>
        public event EventHandler closeModalPopup;

        /// <summary>
        /// Runs on every request so the date controls follow CalledFrmVchrExplr. List binding and
        /// default dates happen only on the first load, and ViewState carries them across
        /// postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CalledFrmVchrExplr)
            {
                DateCheckBox.Enabled = false;
                FromDate.Enabled = false;
                ToDate.Enabled = false;
            }
            else
            {
                DateCheckBox.Enabled = true;
                FromDate.Enabled = true;
                ToDate.Enabled = true;
            }
            if (!IsPostBack)
            {
                // The default date range is the active month, such as its first and last day.
                FromDate.Text = UXUtilities.ActiveMonthStartDate.ToShortDateString();
                ToDate.Text = UXUtilities.ActiveMonthEndDate.ToShortDateString();

                // Kept in ViewState through the _dsReportingCurrency property so Printbutton_Click
                // can read the currency rows on a later postback without querying again.
                _dsReportingCurrency = (DataSet)_VoucherEntry.GetGLConfigureCurrencies().GetMaster();
                if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 0)
                {
                    CurrencyList.DataSource = _dsReportingCurrency;
                    CurrencyList.DataTextField = "CR_TITLE";
                    CurrencyList.DataBind();
                }
                // Inserted after DataBind, so this entry is always at index 0 and the bound
                // currencies follow at 1..n. Printbutton_Click depends on that position for
                // SelectedIndex and for the order of the allowed flags.
                CurrencyList.Items.Insert(0, new ListItem("As Entered by User"));

                System.Data.DataSet _dsLevelCmb = new System.Data.DataSet();
                _dsLevelCmb = (DataSet)vchr_BL.CALevelBind().GetMaster();
                if (_dsLevelCmb.Tables[0].Rows.Count > 0)
                {
                    LevelDropDown.DataSource = _dsLevelCmb;
                    LevelDropDown.DataTextField = "CA_LVL";
                    LevelDropDown.DataBind();
                }

            }
        }


        /// <summary>
        /// Returns null until Page_Load has stored the DataSet. Printbutton_Click reads Tables[0]
        /// from it without a null check.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (this.ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)this.ViewState["_dsReportingCurrency"];
                return null;
            }
            set
            {
                this.ViewState["_dsReportingCurrency"] = value;
            }
        }
        /// <summary>
        /// Setting one voucher number fills both range boxes, which gives a single-voucher range.
        /// Reading returns only the lower bound.
        /// </summary>
        public string VoucherNo
        {
            set
            {
                FromVoucher.Text = value.ToString();
                ToVoucher.Text = value.ToString();
            }
            get
            {
                return FromVoucher.Text;
            }
        }
        public string VoucherTitle
        {
            get
            {
                return Title.Text;
            }
            
            set
            {
                Title.Text = value.ToString();
            }
        }
        public bool CalledFrmVchrExplr
        {
            get
            {
                return CallFrmVchrExplr;
            }
            set
            {
                CallFrmVchrExplr = value;
            }
        }

        public string Vouchertype
        {
            get
            {
                return Type.Text;
            }
            set
            {
                Type.Text = value.ToString();
               
            }
        }
       
        public string periodval
            
        {
            get
            {
                return Period.Text;
            }
            set
            {
                Period.Text = value.ToString();
            }
        }
        public string YearValue
        {
            set {
                Year.Text = value.ToString();
                } 
           
        

            get
            {
                return Year.Text;
            }
        }
        /// <summary>
        /// Validates the form, queries the voucher rows and configures the report. Any exception,
        /// including parse failures in Validations or on the line-number box, is caught at the end
        /// and shown in lblMessage.
        /// </summary>
        protected void Printbutton_Click(object sender, EventArgs e)
        {

            try
            {
                lblMessage.Text = "";
                imgerror.Visible = false;
                string rptcurr = "";
                string allowedVal = "";
                String selectedCurrenctTitle = "";
                string selectedTitlesCode = "";
                string allTites = "";
                string val = "";
                // Validations only reports errors; when it returns false nothing else runs and the
                // messages it set stay visible.
                bool result = Validations();
                int Cntcurrsel = 0;

                if (result)
                {
                    // Must run before RptVoucherExplorerData below, which takes the
                    // SearchExpression and objList values it builds.
                    GetSearchExpression();

                    String selectedtitles = "";
                    string titlecode = "";
                    string selectedcurrtitles = "";
                    string titlev = "";
                    int i;
                    string ctcode = "";
                    string allStringTitle = "";
                    DataSet vchrexplrds;
                    ReportDocument objrpt;
                    string compcode;
                    bool clbnt;
                    bool grplvl;
                    bool crcy;
                    string clvl;
                    bool drcheck;
                    bool prtrns;
                    string substr;
                    DataTable dt;
                    int i1;
                  

                    // Currency mode produces three strings: titlecode (comma-joined codes of the
                    // selected list items), allowedVal (one true/false flag per list item in list
                    // order) and selectedcurrtitles (every title in the reporting-currency table,
                    // whether selected or not).
                    if (CurrCheckBox.Checked)
                    {
                        if (CurrencyList.Items.Cast<ListItem>().Count(dd => dd.Selected) > 0)
                        {
                            dt = new DataTable();
                            for (i = 0; i < CurrencyList.Items.Count; i++)
                            {
                                if (CurrencyList.Items[i].Selected == true)
                                {

                                    selectedCurrenctTitle = CurrencyList.Items[i].Value;
                                    ctcode = _blFC.GetTitleWiseCode(selectedCurrenctTitle);
                                    allStringTitle = allStringTitle + ctcode + ",";
                                    // Recomputed after each selected item so titlecode never ends
                                    // with a comma. For example, codes a and b give "a,b".
                                    if (allStringTitle.Length > 0)
                                        titlecode = allStringTitle.Remove(allStringTitle.Length - 1, 1);
                                    else
                                        titlecode = string.Empty;

                                    // Cntcurrsel counts the selected entries, including "As
                                    // Entered by User" if it is ticked, and later sets the paper
                                    // width.
                                    allowedVal += "true" +",";
                                    Cntcurrsel = Cntcurrsel + 1;
                                }
                                else

                                    allowedVal = allowedVal + "false" + ",";

                            }

                            // On a CheckBoxList, SelectedIndex is the lowest selected index. A
                            // value of 0 means "As Entered by User" is ticked, which adds a
                            // leading "0" to titlecode.
                            i1 = CurrencyList.SelectedIndex;
                            if (i1.ToString() == "0")
                            {
                                titlecode = "0" + titlecode;

                            }
                            // Strips the trailing comma. This is safe because the Count check
                            // above ensures at least one list item was visited.
                            allowedVal = allowedVal.Remove(allowedVal.Length - 1, 1);
                            foreach (DataRow drow in _dsReportingCurrency.Tables[0].Select())
                            {

                                titlev = drow["CR_TITLE"].ToString();
                                selectedcurrtitles = selectedcurrtitles + titlev + ",";
                            }
                        }
                    }
                    else
                    {
                        // Transaction-line printing uses a fixed code and six flags with only the
                        // first one true, so the report shows a single slot.
                        if (PrttransactionCB.Checked)
                        {
                            titlecode = "0001";
                            allowedVal = "true" + "," + "false" + "," + "false" + "," + "false" + "," + "false" + "," + "false";
                         

                            foreach (DataRow drow in _dsReportingCurrency.Tables[0].Select())
                            {

                                titlev = drow["CR_TITLE"].ToString();
                                selectedcurrtitles = selectedcurrtitles + titlev + ",";
                            }
                        }
                    }

                    

                    vchrexplrds = new DataSet();
                    objrpt = new ReportDocument();
                    compcode = UXUtilities.CompanyCode;
                    clbnt = ClubCB.Checked;
                    grplvl  = GrpLvlCB.Checked;
                    crcy = CurrCheckBox.Checked;
                    clvl = LevelDropDown.SelectedValue;
                    drcheck = DebitEntriesCB.Checked;
                    prtrns = PrttransactionCB.Checked;
                    // Chooses the query by which connection string is configured. If both are
                    // present, the Oracle call runs second and its result replaces the first. If
                    // neither is present, the empty DataSet has no Tables[0], and the exception is
                    // reported by the catch.
                    var connectionstr = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                    var connectionoracle = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                    if (connectionstr != null)
                    {
                        // Here periodval goes through double, so text like "3.0" is accepted and
                        // rounded. The Oracle path below parses it straight to int and needs
                        // whole-number text.
                        double intval = Convert.ToDouble(periodval);
                        vchrexplrds = (DataSet)vchr_BL.RptVoucherExplorerData(drcheck, grplvl, clvl, YearValue, Convert.ToInt32(intval), Vouchertype, SearchExpression, objList.ToArray<Object>()).GetMaster();
                    }
                    if (connectionoracle != null)
                    {
                        int periodvalue = 0;
                        
                        periodvalue = Convert.ToInt32(periodval);
                        vchrexplrds = (DataSet)vchr_BL.RptVoucherExplorerData(drcheck, grplvl, clvl, YearValue, periodvalue, Vouchertype, SearchExpression, objList.ToArray<Object>()).GetMaster();

                    
                    }
                    // Adds two empty string columns to the result table before it is bound.
                    // Nothing in this method fills them.
                    vchrexplrds.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));
                    vchrexplrds.Tables[0].Columns.Add(new DataColumn("MAS_COST_CODE", typeof(string)));
                    if (vchrexplrds.Tables[0].Rows.Count > 0)
                    {
                        lblMessage.Visible = false;
                        imgerror.Visible = false;

                        if ((vchrexplrds != null) && (vchrexplrds.Tables.Count > 0))
                            vchrexplrds.Tables[0].TableName = "RptVchrExplorer";

                        string rptpath;
                        rptpath = Server.MapPath("~/Reports/SetupReports/VchrExplorer.rpt");
                        objrpt.Load(rptpath);
                        objrpt.SetDataSource(vchrexplrds);

                        string RptYearEndFooter = UXUtilities.RptYearEndFooter;
                        RptYearEndFooter += "Rel Build 0";

                        objrpt.SetParameterValue("Vouchertype", Vouchertype);
                        objrpt.SetParameterValue("VoucherNo", VoucherNo);
                        objrpt.SetParameterValue("CurrCheck", crcy);
                        objrpt.SetParameterValue("Vouchertitle", VoucherTitle);
                        objrpt.SetParameterValue("clubaccount", clbnt);
                        objrpt.SetParameterValue("footer", RptYearEndFooter);
                        objrpt.SetParameterValue("TrnsctnHeadr", prtrns);
                        // Convert.ToInt32 throws on non-numeric text. Validations only rejects an
                        // empty box, so the catch below handles other bad input.
                        if (prtrns == true)
                        {
                            string ln = PrttranTextBox.Text;
                            LineNum = Convert.ToInt32(ln);
                        }
                        objrpt.SetParameterValue("LineNum", LineNum);

                        objrpt.SetParameterValue("CompanyName", UXUtilities.Company_Name);
                        objrpt.SetParameterValue("UserName", UXUtilities.User_ID);

                        objrpt.SetParameterValue("titleCode", titlecode);

                        // Drops the trailing comma. This needs at least one title from the
                        // reporting-currency table; with none, Remove throws and the catch shows
                        // the error.
                        selectedtitles = selectedcurrtitles.Remove(selectedcurrtitles.Length - 1);
                        string[] selectedCurrTitles = selectedtitles.Split(',');
                        List<string> lstCrTitles = selectedCurrTitles.ToList();
                        // Pads to five currency slots. For example, titles "A,B,C" become
                        // "A,B,C,NoCurr,NoCurr". Six or more titles are passed through unchanged.
                        for (int index = selectedCurrTitles.Length; index < 5; index = index + 1)
                        {
                            lstCrTitles.Add("NoCurr");
                        }
                        selectedCurrTitles = lstCrTitles.ToArray();
                        val = string.Join(",", selectedCurrTitles);



                        //for selected currencies like USD,GBP
                        objrpt.SetParameterValue("CurrencyTitle", val);

                        string[] allowedCurrTitles = allowedVal.Split(',');
                        List<string> lstalwdTitles = allowedCurrTitles.ToList();
                        // Pads the flags to six. For example, the list "As Entered by User" plus
                        // two currencies with only the first currency ticked gives
                        // "false,true,false", which is sent as
                        // "false,true,false,false,false,false".
                        for (int index = allowedCurrTitles.Length; index < 6; index = index + 1)
                        {
                            lstalwdTitles.Add("false");
                        }
                        allowedCurrTitles = lstalwdTitles.ToArray();
                        rptcurr = string.Join(",", allowedCurrTitles);


                        //for user select AED,GBP or USD,PKR or any other combination
                        objrpt.SetParameterValue("DisplayCurrency", rptcurr);

                        // Called before the PAR_ flags below are read.
                        UXUtilities.GLParameters();
                        bool Analysis1_Show = false;
                        bool Analysis2_Show = false;
                        bool Analysis3_Show = false;
                        bool Analysis4_Show = false;
                        bool Analysis5_Show = false;

                        bool Ref1_Show = false;
                        bool Ref2_Show = false;
                        bool Ref3_Show = false;

                        // The else-if chain turns on at most one analysis column: the first of
                        // PAR_ISANALYSIS1..5 that equals "1". The reference chain below works the
                        // same way for PAR_REF1..3.
                        if (iSherp_Core.Parameters.PAR_ISANALYSIS1 == "1")
                        {
                            Analysis1_Show = true;
                        }
                        else if (iSherp_Core.Parameters.PAR_ISANALYSIS2 == "1")
                        {
                            Analysis2_Show = true;
                        }
                        else if (iSherp_Core.Parameters.PAR_ISANALYSIS3 == "1")
                        {
                            Analysis3_Show = true;
                        }
                        else if (iSherp_Core.Parameters.PAR_ISANALYSIS4 == "1")
                        {
                            Analysis4_Show = true;
                        }
                        else if (iSherp_Core.Parameters.PAR_ISANALYSIS5 == "1")
                        {
                            Analysis5_Show = true;
                        }
                        if (iSherp_Core.Parameters.PAR_REF1 == "1")
                        {
                            Ref1_Show = true;
                        }
                        else if (iSherp_Core.Parameters.PAR_REF2 == "1")
                        {
                            Ref2_Show = true;
                        }
                        else if (iSherp_Core.Parameters.PAR_REF3 == "1")
                        {
                            Ref3_Show = true;
                        }
                        objrpt.SetParameterValue("Analysis1", Analysis1_Show);
                        objrpt.SetParameterValue("Analysis2", Analysis2_Show);
                        objrpt.SetParameterValue("Analysis3", Analysis3_Show);
                        objrpt.SetParameterValue("Analysis4", Analysis4_Show);
                        objrpt.SetParameterValue("Analysis5", Analysis5_Show);
                        objrpt.SetParameterValue("ref1", Ref1_Show);
                        objrpt.SetParameterValue("ref2", Ref2_Show);
                        objrpt.SetParameterValue("ref3", Ref3_Show);

                        // Derives the paper width from the visible columns. It starts at 900, adds
                        // 150 for the shown reference column, 500 for one selected currency or 300
                        // per currency otherwise, and 300 for the shown analysis column. For
                        // example, one reference, two currencies and one analysis column give
                        // 900+150+600+300 = 1950.
                        int PartCount = 900;
                        PartCount = PartCount + (Ref3_Show ? 150 : 0) + (Ref2_Show ? 150 : 0) + (Ref1_Show ? 150 : 0);
                        PartCount = PartCount + (Cntcurrsel == 1 ? 500 : Cntcurrsel * 300);
                        PartCount = PartCount + (Analysis5_Show ? 300 : 0) + (Analysis4_Show ? 300 : 0) + (Analysis3_Show ? 300 : 0) + (Analysis2_Show ? 300 : 0) + (Analysis1_Show ? 300 : 0);


                        // Uses the server's default printer name. The fallback name is used when
                        // .NET reports that no default printer is set.
                        PrinterSettings printerSettings = new PrinterSettings();
                        PrinterSettings defaultPrinterSettings = new PrinterSettings();
                        printerSettings.PrinterName = defaultPrinterSettings.PrinterName;
                        if (defaultPrinterSettings.PrinterName == "Default printer is not set.")
                            printerSettings.PrinterName = "Microsoft XPS Document Writer";
                        PageSettings pageSetting = new PageSettings(printerSettings);
                        // PaperSize takes hundredths of an inch. The width is never below 1600, so
                        // one currency alone (900+500 = 1400) still prints 1600 wide, and the
                        // height is 850 unless PartCount equals 800. With
                        // DissociatePageSizeAndPrinterPaperSize, the report keeps this size
                        // instead of the printer's paper.
                        pageSetting.PaperSize = new PaperSize("PageSize", PartCount < 1600 ? 1600 : PartCount, PartCount == 800 ? 1170 : 850);
                        pageSetting.PrinterResolution = new System.Drawing.Printing.PrinterResolution();
                        pageSetting.Margins = new System.Drawing.Printing.Margins(3, 2, 1, 1);
                        pageSetting.Landscape = true;
                        objrpt.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        objrpt.PrintOptions.CopyFrom(printerSettings, pageSetting);
                        // The report object is kept in Session under a new GUID, and only the key
                        // goes to the browser through showAlert. Each print adds one Session
                        // entry.
                        string sessionKey = System.Guid.NewGuid().ToString();
                        Session[sessionKey] = objrpt;
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + sessionKey + "');", true);

                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }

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
        /// Checks run in order and each failure overwrites lblMessage, so only the last message is
        /// shown. The voucher range, option and currency checks form one else-if chain. The
        /// line-number and date checks run independently, and any of them can set the result to
        /// false.
        /// </summary>
        public bool Validations()
        {

            lblMessage.Text = "";
            imgerror.Visible = false;
            bool validationresult = true;

            // Parsed before the emptiness test, so non-numeric text throws here. Printbutton_Click
            // catches the exception.
            int fromvalue = FromVoucher.Text == "" ? 0 : Convert.ToInt32(FromVoucher.Text);
            int tovalue = ToVoucher.Text == "" ? 0 : Convert.ToInt32(ToVoucher.Text);

            if (FromVoucher.Text == "" || ToVoucher.Text == "")
            {

                Utilities.SetMessage(lblMessage, " Please select Voucher Range!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                validationresult = false;
            }
            else if(FromVoucher.Text != "" && ToVoucher.Text !="" && fromvalue > tovalue)
            {
                Utilities.SetMessage(lblMessage, "Invalid range of voucher numbers!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                validationresult = false;
            }
            else if (PrttransactionCB.Checked == false && CurrCheckBox.Checked == false)
            {
                Utilities.SetMessage(lblMessage, "You have not selected any option for voucher printing.", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                validationresult = false;
            }
            else if (CurrCheckBox.Checked == true)
            {
                // Reached only when both voucher boxes are filled, the range is valid and at least
                // one print option is ticked.
                if (CurrencyList.Items.Cast<ListItem>().Count(dd => dd.Selected) <= 0)
                {
                    Utilities.SetMessage(lblMessage, "You have not selected any Currency for voucher printing.", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    validationresult = false;
                }
            }
             if (PrttransactionCB.Checked == true)
            {
                string Lnstr = PrttranTextBox.Text;
                if (Lnstr == "")
                {
                    Utilities.SetMessage(lblMessage, "Invalid entry number has been specified for transaction line.", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    validationresult = false;
                }
            }
            // Dates are checked only when the control was not opened from the explorer, matching
            // the disabled date controls in Page_Load.
            if (CalledFrmVchrExplr == false)
            {
                // DateTime.Parse and Convert.ToDateTime use the current culture. Unparsable text
                // throws, and the caller's catch reports it.
                DateTime fromdt = FromDate.Text == "" ? DateTime.MinValue : DateTime.Parse(FromDate.Text);
                DateTime todt = ToDate.Text == "" ? DateTime.MinValue : Convert.ToDateTime(ToDate.Text);

                if (DateCheckBox.Checked)
                {
                    if ((ToDate.Text == "" || FromDate.Text == ""))
                    {
                        Utilities.SetMessage(lblMessage, " Please select Date!", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        validationresult = false;
                    }
                    else if (FromDate.Text != "" && ToDate.Text != "")
                    {
                        // The from date must not be after the to date. Equal dates pass.
                        if (fromdt > todt)
                        {
                            Utilities.SetMessage(lblMessage, " Please select valid Dates!", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            validationresult = false;
                        }
                    }
                    else if (fromdt < UXUtilities.ActiveMonthStartDate)
                    {
                        Utilities.SetMessage(lblMessage, "'Date from' must be from Current Period", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                    else if (todt < UXUtilities.ActiveMonthEndDate)
                    {
                        Utilities.SetMessage(lblMessage, "'Date To' must be from Current Period'", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }


                }
            }


            return validationresult;
        }
        /// <summary>
        /// Currency mode excludes the defined, printed and transaction options. Unticking it
        /// re-enables only the transaction option and its line box, and leaves Defined and Printed
        /// as they were.
        /// </summary>
        protected void CurrCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if(CurrCheckBox.Checked == true)
            {
                DefinedCB.Enabled = false;
                PrintedCB.Enabled = false;
                PrttransactionCB.Enabled = false;
                PrttranTextBox.Enabled = false;
                Labelll.Enabled = false;
                CurrencyList.Enabled = true;
                ClubCB.Enabled = true;
            }
            else
            {
                CurrencyList.Enabled = false;
                PrttransactionCB.Enabled = true;
                PrttranTextBox.Enabled = true;
                Labelll.Enabled = true;
                KnockoffCB.Enabled = false;
                ClubCB.Enabled = false;
            }
            
        }

        /// <summary>
        /// Defined mode disables every other option, including currency mode. Unticking restores
        /// them all except KnockoffCB, which stays off.
        /// </summary>
        protected void DefinedCB_CheckedChanged(object sender, EventArgs e)
        {
            if(DefinedCB.Checked == true)
            {
                PrintedCB.Enabled = false;
                PrttransactionCB.Enabled = false;
                PrttranTextBox.Enabled = false;
                Labelll.Enabled = false;
                KnockoffCB.Enabled = false;
                ClubCB.Enabled = false;
                CurrencyList.Enabled = false;
                DebitEntriesCB.Enabled = false;
                GrpLvlCB.Enabled = false;

                
                CurrCheckBox.Enabled = false;
                
            }
            else
            {
                PrintedCB.Enabled = true;
                PrttransactionCB.Enabled = true;
                PrttranTextBox.Enabled = true;
                Labelll.Enabled = true;
                KnockoffCB.Enabled = false;
                ClubCB.Enabled = true;
                CurrencyList.Enabled = true;
                DebitEntriesCB.Enabled = true;
                GrpLvlCB.Enabled = true;
                CurrCheckBox.Enabled = true;
            }
           
        }

        /// <summary>
        /// Printed mode leaves only DebitEntriesCB enabled among the other options. Unticking
        /// re-enables the rest, but ClubCB and KnockoffCB stay off.
        /// </summary>
        protected void PrintedCB_CheckedChanged(object sender, EventArgs e)
        {
            if (PrintedCB.Checked == true)
            {
                CurrCheckBox.Enabled = false;
                DefinedCB.Enabled = false;
                PrttransactionCB.Enabled = false;
                PrttranTextBox.Enabled = false;
                Labelll.Enabled = false;
                KnockoffCB.Enabled = false;
                ClubCB.Enabled = false;
                CurrencyList.Enabled = false;
                DebitEntriesCB.Enabled = true;
                GrpLvlCB.Enabled = false;
            }
            else
            {
                CurrCheckBox.Enabled = true;
                PrttransactionCB.Enabled = true;
                PrttranTextBox.Enabled = true;
                Labelll.Enabled = true;
                KnockoffCB.Enabled = false;
                ClubCB.Enabled = false;
                CurrencyList.Enabled = true;
                DebitEntriesCB.Enabled = true;
                GrpLvlCB.Enabled = true;
                DefinedCB.Enabled = true;
            }
            
        }

        /// <summary>
        /// Transaction mode keeps debit-entries and group-level enabled and disables the currency
        /// and other print modes.
        /// </summary>
        protected void PrttransactionCB_CheckedChanged(object sender, EventArgs e)
        {
            if (PrttransactionCB.Checked == true)
            {
                DefinedCB.Enabled = false;
                PrintedCB.Enabled = false;
                KnockoffCB.Enabled = false;
                ClubCB.Enabled = false;
                CurrencyList.Enabled = false;
                DebitEntriesCB.Enabled = true;
                GrpLvlCB.Enabled = true;
                CurrCheckBox.Enabled = false;
            }
            else
            {
                DefinedCB.Enabled = true;
                PrintedCB.Enabled = true;
                PrttransactionCB.Enabled = true;
                PrttranTextBox.Enabled = true;
                Labelll.Enabled = true;
                KnockoffCB.Enabled = false;
                ClubCB.Enabled = false;
                CurrencyList.Enabled = true;
                DebitEntriesCB.Enabled = true;
                GrpLvlCB.Enabled = true;
                CurrCheckBox.Enabled = true;
            }
            // Forces the control visible after this postback, whatever the host had set.
            this.Visible = true;

           
        }

        /// <summary>
        /// Clubbing accounts excludes knock-off and group-level output.
        /// </summary>
        protected void ClubCB_CheckedChanged(object sender, EventArgs e)
        {
            if (ClubCB.Checked == true)
            {
                KnockoffCB.Enabled = false;
                GrpLvlCB.Enabled = false;
            }
            else
            {
                KnockoffCB.Enabled = true;
                GrpLvlCB.Enabled = true;
            }
        }


        public void cancel_Click(object sender, EventArgs e)
        {
            closeModalPopup(this, e);
        }

        public void GetSearchExpression()
        {

            int index = 0;
            if (CalledFrmVchrExplr == false)
            {
                if (DateCheckBox.Checked == true)
                {
                    // Parsed before the null test on the controls. Empty or invalid text throws
                    // here, so Validations must pass first.
                    DateTime fromedt = DateTime.Parse(FromDate.Text);
                    DateTime todt = Convert.ToDateTime(ToDate.Text);
                    if (FromDate != null && ToDate != null)
                    {
                        if (!string.IsNullOrEmpty(SearchExpression))
                        {
                            SearchExpression = SearchExpression + " and (VD_DT >=@" + index++ + " and VD_DT <=@" + index++ + ")";
                            // The format specifier is applied to a string, so the value
                            // round-trips through the current culture's default DateTime text
                            // rather than the dd/MMM/yyyy pattern.
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromedt.ToString())));
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", todt.ToString())));
                        }
                        else
                        {
                            SearchExpression = SearchExpression + " (VD_DT >=@" + index++ + " and VD_DT <=@" + index++ + ")";
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromedt.ToString())));
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", todt.ToString())));
                        }
                    }
                }
            }
            // A voucher-number range is used only when the date filter is off. In date mode, the
            // voucher boxes do not restrict the query.
            if (DateCheckBox.Checked == false)
            {

                if (!string.IsNullOrEmpty(SearchExpression))
                {
                    SearchExpression = SearchExpression + " and (VM_NO >=@" + index++ + " and VM_NO <=@" + index++ + ")";
                    objList.Add(FromVoucher);
                    objList.Add(ToVoucher);
                }

                else
                {
                    SearchExpression = SearchExpression + " (VM_NO >=@" + index++ + " and VM_NO <=@" + index++ + ")";
                    objList.Add(FromVoucher.Text);
                    objList.Add(ToVoucher.Text);
                }

            }
        }
    }
    #region Custom Web Controls
    /// <summary>
    /// ListBox with a fixed 400-pixel width, set in OnInit before the base initialisation runs.
    /// </summary>
    public class CustomAspListBox : ListBox
    {

        protected override void OnInit(EventArgs e)
        {
            this.Width = Unit.Pixel(400);
            base.OnInit(e);
        }
    }

    /// <summary>
    /// Telerik date picker with a fixed skin and date range. Its date format follows
    /// UXUtilities.DateTimeObjectFormat.
    /// </summary>
    public class CustomAspDatepicker : Telerik.Web.UI.RadDatePicker
    {
        private bool _blankAllowed = true;
        private string _friendlyName = "";
        private string _errorMessage;

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// Read in OnInit, so it only takes effect when set declaratively or before the control
        /// initialises.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public bool AllowBlank
        {
            get
            {
                return _blankAllowed;
            }
            set
            {
                _blankAllowed = value;
            }
        }

        public string FriendlyName
        {
            get
            {
                return _friendlyName;
            }
            set
            {
                _friendlyName = value;
            }
        }
        /// <summary>
        /// Loads the skin from ~/Skins/Calendar instead of the embedded skin. It also marks today
        /// with a CSS class through a repeating special day and widens the selectable range.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {

            // Autoskining
            this.Calendar.Skin = "Office2007";
            this.Calendar.EnableEmbeddedSkins = false;
            Calendar.ImagesPath = "~/Skins/Calendar";
            Calendar.ShowRowHeaders = false;
            Calendar.ShowOtherMonthsDays = false;
            Telerik.Web.UI.RadCalendarDay RootDay = new Telerik.Web.UI.RadCalendarDay();
            RootDay.Repeatable = Telerik.Web.UI.Calendar.RecurringEvents.Today;
            RootDay.ItemStyle.CssClass = "radCalToday_Dravolia";
            Calendar.SpecialDays.Add(RootDay);

            this.DateInput.Skin = "Office2007";
            this.DateInput.EnableEmbeddedSkins = false;

            // With day and month both 1, the string reads as January 1 in either day/month order.
            this.MaxDate = DateTime.Parse("1/1/9999");
            this.MinDate = DateTime.Parse("1/1/1111");
            // When blanks are not allowed, adds a validate="true" attribute for client-side
            // checks.
            if (!AllowBlank)
                DateInput.Attributes.Add("validate", "true");
            base.OnInit(e);
        }

        public override DateTime? SelectedDate
        {
            get
            {
                return base.SelectedDate;
            }
            set
            {
                base.SelectedDate = value;
            }
        }

        /// <summary>
        /// The date format is reapplied on every read, so code that sets DateInput.DateFormat
        /// elsewhere is overridden the next time the property is read.
        /// </summary>
        public override Telerik.Web.UI.RadDateInput DateInput
        {
            get
            {
                base.DateInput.DateFormat = UXUtilities.DateTimeObjectFormat;
                return base.DateInput;
            }
        }

        /// <summary>
        /// The getter always returns false and the Skin getter always returns "Office2007". Values
        /// passed to either setter reach the base control but are never read back through these
        /// properties.
        /// </summary>
        public override bool EnableEmbeddedSkins
        {
            get
            {
                return false;
            }
            set
            {
                base.EnableEmbeddedSkins = value;
            }
        }

        public override string Skin
        {
            get
            {
                return "Office2007";
            }
            set
            {
                base.Skin = value;
            }
        }
    }
    #endregion
}

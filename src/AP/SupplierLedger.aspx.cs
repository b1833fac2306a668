/*
 * Builds the supplier ledger report page: the user picks a supplier range, a cost-centre range, a
 * date range, a currency and a set of column options, and then asks for the report. On the first
 * load the page binds the currency lists and keeps the currency table in ViewState, so the query
 * step can find currencies on later postbacks. The four checklist controls raise events that fill
 * the title boxes next to them, and the radio lists turn those pickers on or off. btnPdf_Click
 * checks the dates, calls SeaExpStatement for the data, loads a Crystal report with that data,
 * sets its parameters and page size, and keeps the report in Session under a new key.
 * SeaExpStatement turns the form state into two numbered-parameter filter strings and their
 * argument lists for the supplier ledger business layer.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using Telerik.Web.UI;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.SqlClient;
using System.Drawing.Printing;
using Microsoft.Practices.EnterpriseLibrary.Data;
using alroRex.AP;

namespace alroRex.AP
{
    public partial class SupplierLedger : System.Web.UI.Page
    {
        IBLVoucher vchr_BL = new Voucher_BL();
            /// <summary>
            /// Set by the checklist event handlers. The page object is rebuilt on each request, so
            /// these codes last only for the request that raised the event.
            /// </summary>
            string acc_code = "";
            string acc_code1 = "";
        string cc_code = "";
        string cc_code1 = "";
        IBLForeignCurrencyType Currencies = new ForeginCurrencyType();
        
        IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        
        /// <summary>
        /// Kept in ViewState so the currency table survives postbacks. It is null until the first
        /// non-postback load sets it. SeaExpStatement filters its first table to find the chosen
        /// currency.
        /// </summary>
        public DataSet _dsCurr
        {
            get
            {
                if (ViewState["_dsCurr"] != null) return (DataSet)ViewState["_dsCurr"];
                else return null;
            }
            set
            {
                ViewState["_dsCurr"] = value;
            }
        }

        #region Page Events
        /// <summary>
        /// Wires the setvalue event of each checklist to the handler that copies the chosen code
        /// and title onto the page.
        /// </summary>
        private void addEventHandlers()
        {
            SupplierCheckListFrom.setvalue += new EventHandler(SupCheckListFrom);
            SupplierCheckListTo.setvalue += new EventHandler(SupCheckListTo);
            CostOfCenterCheckListFrom.setvalue += new EventHandler(CC_CODE_TextChangedFrom);
            CostOfCenterCheckListTo.setvalue += new EventHandler(CC_CODE_TextChangedTo);
        }

        /// <summary>
        /// Handlers are attached during Init on every request, so they are in place before postback
        /// events from the user controls are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //call oninit to add eventhandler
            addEventHandlers();
        }

        /// <summary>
        /// The sender is cast with as, so the handler relies on being wired only to a
        /// SupplierCheckList. A different sender would give null, and the next line would then
        /// throw.
        /// </summary>
        protected void SupCheckListFrom(object sender, EventArgs e)
        {
            var Id = sender as UserControls.CheckLists.SupplierCheckList;
          acc_code= Id.Cstsup_code;
            RadTxtBtn_Ttl.Text = Id.Coa_title;
        }
        protected void SupCheckListTo(object sender, EventArgs e)
        {
            var Id = sender as UserControls.CheckLists.SupplierCheckList;
            acc_code1 = Id.Cstsup_code;
            RadTxt__To.Text = Id.Coa_title;
        }

        /// <summary>
        /// Same pattern as the supplier handlers, but the code comes from Coa_code of a
        /// CostOfCenterCheckList.
        /// </summary>
        protected void CC_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            var Id = sender as UserControls.CheckLists.CostOfCenterCheckList;
            cc_code = Id.Coa_code;
            txt_From_CC_Title.Text = Id.Coa_title;
        }
        protected void CC_CODE_TextChangedTo(object sender, EventArgs e)
        {
            var Id = sender as UserControls.CheckLists.CostOfCenterCheckList;
            cc_code1 = Id.Coa_code;
            txt_To_CC_Title.Text = Id.Coa_title;
        }
        /// <summary>
        /// Runs on every request. It sets the master page title and shows the content area, then
        /// clears any earlier message and status images. Only the first load binds lists and sets
        /// defaults.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl ctnTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            ctnTitle.InnerText = "Supplier Ledger";

            //to display contents in main div
            HtmlGenericControl maindiv = (HtmlGenericControl)Master.FindControl("contentcolumn");
            maindiv.Visible = true;

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;

            if (!IsPostBack)
            {
                // Both currency combos bind to this one DataSet, and the same DataSet is kept in
                // _dsCurr for filtering when the report is run.
                DataSet dsCurr = (DataSet)Currencies.GetGLRptConfigureCurrencies().GetMaster();
                _dsCurr = dsCurr;

                ddl_CurrencyDE.Items.Insert(0, new RadComboBoxItem("--All Currencies--"));
                if (dsCurr.Tables[0] != null && dsCurr.Tables[0].Rows.Count > 0)
                {
                    ddl_CurrencyDE.DataSource = dsCurr;
                    ddl_CurrencyDE.DataValueField = "CR_CODE";
                    ddl_CurrencyDE.DataTextField = "CR_TITLE";
                    ddl_CurrencyDE.DataBind();
                }
                // This item is inserted at position 0 after binding, so index 0 is the
                // all-currencies choice. SeaExpStatement adds a currency condition only when
                // another index is selected.
                ddl_CurrencyDE.Items.Insert(0, new RadComboBoxItem("All currencies"));

                // The "show report in" list gets its own default item ahead of the bound
                // currencies. Its text, not its value, is later placed in the report heading.
                ddl_CurrencySR.Items.Insert(0, new RadComboBoxItem("As entered by user"));

                if (dsCurr.Tables[0] != null && dsCurr.Tables[0].Rows.Count > 0)
                {
                    ddl_CurrencySR.DataSource = dsCurr;
                    ddl_CurrencySR.DataValueField = "CR_CODE";
                    ddl_CurrencySR.DataTextField = "CR_TITLE";
                    ddl_CurrencySR.DataBind();
                }

                // The date range defaults to the active month, so the report can be run at once
                // without picking dates.
                fromDate.SelectedDate = UXUtilities.ActiveMonthStartDate;
                toDate.SelectedDate = UXUtilities.ActiveMonthEndDate;

                // The pickers start disabled to match the default "all" choice. Selecting value
                // "1" on the radio lists turns them on.
                SupplierCheckListFrom.modalEnabled(false);
                SupplierCheckListTo.modalEnabled(false);
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
            }

            
        }

        /// <summary>
        /// Value "0" means all suppliers: it disables the pickers and clears both codes and titles,
        /// so no old range stays in the text boxes. Value "1" enables the pickers for a chosen
        /// range.
        /// </summary>
        protected void Sup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SupRadioButtonList.SelectedValue == "0")
            {
                SupplierCheckListFrom.modalEnabled(false);
                SupplierCheckListTo.modalEnabled(false);

                SupplierCheckListFrom.Text = "";
                SupplierCheckListTo.Text = "";
                RadTxtBtn_Ttl.Text = "";
                RadTxt__To.Text = "";

            }
            else if (SupRadioButtonList.SelectedValue == "1")
            {
                SupplierCheckListFrom.modalEnabled(true);
                SupplierCheckListTo.modalEnabled(true);

            }
        }

        /// <summary>
        /// Same on/off rule as the supplier list, applied to the two cost-centre pickers and their
        /// title boxes.
        /// </summary>
        protected void rdbCstCntr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdbCstCntr.SelectedValue == "0")
            {
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);

                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
                txt_From_CC_Title.Text = "";
                txt_To_CC_Title.Text = "";
            }
            else if (rdbCstCntr.SelectedValue == "1")
            {
                CostOfCenterCheckListFrom.modalEnabled(true);
                CostOfCenterCheckListTo.modalEnabled(true);

            }
        }

        /// <summary>
        /// Summary mode disables the eight detail-column boxes. Disabling does not clear Checked,
        /// so their current ticks are still read by the report parameters and by SeaExpStatement.
        /// </summary>
        protected void ChkSummary_OnCheckedChanged(object sender, EventArgs e)
        {
            if (ChkSummary.Checked)
            {
                TrnsctnType.Enabled = false;
                DocNo.Enabled = false;
                ValExTax.Enabled = false;
                Dscnt.Enabled = false;
                CstCntrDesc.Enabled = false;
                SalesTax.Enabled = false;
                Ref.Enabled = false;
                VchrTypeInfo.Enabled = false;
            }
            else if (!ChkSummary.Checked)
            {
                TrnsctnType.Enabled = true;
                DocNo.Enabled = true;
                ValExTax.Enabled = true;
                Dscnt.Enabled = true;
                CstCntrDesc.Enabled = true;
                SalesTax.Enabled = true;
                Ref.Enabled = true;
                VchrTypeInfo.Enabled = true;
            }
        }
        #endregion

        #region Report Generation
        /// <summary>
        /// Validates the date pickers, fetches data through SeaExpStatement, and prepares the
        /// Crystal report only when rows come back. Otherwise it shows a message in lblMessage with
        /// the error image.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                string year = UXUtilities.Curr_Year;
                string acc_from = fromDate.SelectedDate.ToString();
                string acc_to = toDate.SelectedDate.ToString();
                int prd_from = 0;
                int  prd_to = 0;
                //Connection for iSHerp database
                string isConStr = ConfigurationManager.ConnectionStrings["ISHERPEntities"] == null ? null : ConfigurationManager.ConnectionStrings["ISHERPEntities"].ConnectionString;

                //Connection for iSherp oracle database
                string ioConStr = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"] == null ? null : ConfigurationManager.ConnectionStrings["iSherpOracleEntities"].ConnectionString;

                if (isConStr != null)
                {
                }

                if (ioConStr != null)
                {
                    if (prd_from > prd_to)
                    {
                        Utilities.SetMessage(lblMessage, " Please enter valid range of periods", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }


                // A Nullable DateTime's ToString returns an empty string when no date is picked,
                // so this message appears when either picker is empty.
                if (acc_from == "" || acc_to == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }

                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;

                    // If the query threw, SeaExpStatement returns a DataSet with no tables.
                    // Tables[0] then throws, and the catch at the end of this method logs it
                    // without showing a message.
                    DataSet ds = SeaExpStatement();
                    ReportDocument rptH = new ReportDocument();

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Crystal matches the tables of a data set to the report's tables by name,
                        // so the first table is renamed before SetDataSource.
                        if (ds != null && ds.Tables.Count > 0) ds.Tables[0].TableName = "SupplierLedger";

                        string reppath_pdf = Server.MapPath("~/" + "AP_REPORTS/MainReports/RptSupplierLedger.rpt");
                        rptH.Load(reppath_pdf); rptH.SetDataSource(ds);

                        // The array has three slots, but only slots 0 and 2 are filled and sent to
                        // the report.
                        string[] arr_ctrl_title = new string[(2 + 1)];

                        string SupCodeFrom = SupplierCheckListFrom.Text;
                        string SupCodeTo = SupplierCheckListTo.Text;
                        string CC_codeFrom = CostOfCenterCheckListFrom.Text;
                        string CC_codeTo= CostOfCenterCheckListTo.Text;
                        // This index comes from the cost-centre radio list. It chooses between the
                        // all-cost-centre heading and the heading that lists the currency and
                        // cost-centre range.
                        string Supradio = rdbCstCntr.SelectedIndex.ToString();
                        // Both dates have a value here: the check above stops an empty one.
                        string fromDateval = fromDate.SelectedDate.Value.ToShortDateString();
                        string toDateval = toDate.SelectedDate.Value.ToShortDateString();
                        string fromdateval = "";
                        string todatetoval = "";
                        string ddlTxt1 = ddl_CurrencySR.Text;
                        string SupSummary = "Supplier: " + SupCodeFrom + " to " + SupCodeTo;
                        string CcSummary = "Cost Centre From" + CC_codeFrom + " to " + CC_codeTo;

                        fromdateval = "From Date " + fromDateval.ToString();
                        todatetoval = " To  " + toDateval;

                        // Example: dates 01/07/2024 and 31/07/2024 with suppliers S1 to S9 give
                        // "(From Date 01/07/2024,  To  31/07/2024, From Supplier: S1 to S9)". The
                        // date text follows the server culture's short date format.
                        arr_ctrl_title[0] = "(" + fromdateval + ", " + todatetoval + ", From " + SupSummary + ")";
                        arr_ctrl_title[2] = Supradio == "0" ? "( All Cost Centre)" : "(" + ddlTxt1 + " , " + CcSummary + ")";

                        string username = UXUtilities.User_ID;
                        string version = UXUtilities.version;
                        // The footer adds the current server date and time to the configured
                        // footer text. The time pattern keeps a space after the first colon.
                        string footer = UXUtilities.RptFooter + " -  " + DateTime.Now.ToString("dd/MM/yyyy") + ", " + DateTime.Now.ToString("HH: mm:ss");

                        bool CostDesc = CstCntrDesc.Checked;
                        bool VchrTypeInfoDesc = VchrTypeInfo.Checked;
                        bool ShwSTSPAmntDesc = ShwSTSPAmnt.Checked;
                        bool RefDesc = Ref.Checked;
                        bool DscntDesc = Dscnt.Checked;
                        bool DocNoDesc = DocNo.Checked;
                        bool SalesTaxDesc = SalesTax.Checked;
                        bool ValExTaxDesc = ValExTax.Checked;
                        bool TrnsctnTypeDesc = TrnsctnType.Checked;
                        bool SummaryDesc = ChkSummary.Checked;

                        // Each column checkbox is passed as a boolean parameter, so the report
                        // layout can show or hide its section. These names must match the
                        // parameter names defined in the .rpt file.
                        rptH.SetParameterValue("Summary", SummaryDesc);
                        rptH.SetParameterValue("TrnsctnType", TrnsctnTypeDesc);

                        rptH.SetParameterValue("ValExTax", ValExTaxDesc);
                        rptH.SetParameterValue("SalesTax", SalesTaxDesc);
                        rptH.SetParameterValue("DocNo", DocNoDesc);
                        rptH.SetParameterValue("Dscnt", DscntDesc);
                        rptH.SetParameterValue("Ref", RefDesc);
                        rptH.SetParameterValue("ShwSTSPAmnt", ShwSTSPAmntDesc);
                        rptH.SetParameterValue("VchrTypeInfo", VchrTypeInfoDesc);
                        rptH.SetParameterValue("CostDesc", CostDesc);


                        rptH.SetParameterValue("Footer", footer);
                        rptH.SetParameterValue("yearPara", arr_ctrl_title[0]);
                        rptH.SetParameterValue("currpara", arr_ctrl_title[2]);

                        // Each of the nine column boxes adds 12 when checked, so totalColumns
                        // ranges from 0 to 108. Example: three boxes checked gives 36, and the
                        // width is 1200 + 36 * 15 = 1740. The smallest width is 1200.
                        int totalColumns = (TrnsctnTypeDesc ? 12 : 0) + (ValExTaxDesc ? 12 : 0) + (SalesTaxDesc ? 12 : 0) + (DocNoDesc ? 12 : 0) + (DscntDesc ? 12 : 0) + (RefDesc ? 12 : 0) + (ShwSTSPAmntDesc ? 12 : 0) + (VchrTypeInfoDesc ? 12 : 0) + (CostDesc ? 12 : 0);
                        int fixedWidth = 1200;
                        int width = fixedWidth + totalColumns * 15;
                        rptH.SetParameterValue("TitleWidth", width <= 827 ? 6000 : 6000);
                        PrinterSettings ps = new PrinterSettings();
                        PrinterSettings dps = new PrinterSettings();
                        ps.PrinterName = dps.PrinterName;
                        // PrinterSettings reports this text when the machine has no default
                        // printer. A named printer is put in its place so that PageSettings has a
                        // printer to build on.
                        if (dps.PrinterName == "Default printer is not set.")
                            ps.PrinterName = "DummyCRPrinter";
                        PageSettings pgs = new PageSettings(ps);
                        // The width is always at least 1200, more than 827, so the height is 850
                        // and Landscape is set to true for every run.
                        pgs.PaperSize = new PaperSize("PageSize", width, width <= 827 ? 1170 : 850);
                        pgs.PrinterResolution = new PrinterResolution();
                        pgs.Margins = new Margins(3, 2, 1, 1);
                        pgs.Landscape = width > 827 ? true : false; 
                        // Dissociating the page size from the printer's paper lets the custom
                        // PaperSize above take effect instead of the printer's own sizes.
                        rptH.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        rptH.PrintOptions.CopyFrom(ps, pgs);

                        imgsuccess.Visible = false;
                        lblMessage.Visible = false;
                        imgerror.Visible = false;
                        // A fresh GUID key gives each generated report its own Session slot, so
                        // runs do not overwrite each other. The key is passed to the client-side
                        // showAlert function, and anything that reads Session with that key gets
                        // this loaded ReportDocument.
                        string key = Guid.NewGuid().ToString();
                        Session[key] = rptH;
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + key + "');", true);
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
                // Exceptions are only logged here. No message is set, so the page shows no error
                // after a failure.
                iSherp_Core.ErrorLogger.AddError(ex);
            }


        }
        #endregion

        #region Method for Json Request
        public DataSet SeaExpStatement()
        {
            DataSet dsRpt = new DataSet();

            iSherp_Core.AP.Reports.MainReports.IBLSupplierLedger objSea = new GLSetup.AP.Reports.MainReports.SupplierLedger_BL();
            try
            {
                // SelectedIndex is compared with "0" and "1" below, so the position of each radio
                // item decides whether a fixed full range or the picked range is used.
                string suppradio = SupRadioButtonList.SelectedIndex.ToString();
                string sup_From_code = SupplierCheckListFrom.Text;
                // Hyphens are removed from the picked codes before they are compared, for example
                // "SUP-001" becomes "SUP001".
                string s1 = sup_From_code.Replace("-", string.Empty); 
                string sup_To_code = SupplierCheckListTo.Text;
                string s2 = sup_To_code.Replace("-", string.Empty);
                string costcenterradio = rdbCstCntr.SelectedIndex.ToString();
                string cc_From_code = CostOfCenterCheckListFrom.Text;
                string cc_To_code = CostOfCenterCheckListTo.Text;
                string s3 = cc_From_code.Replace("-", string.Empty);
                string s4 = cc_To_code.Replace("-", string.Empty);
                string From_Date = fromDate.ToString();
                string To_Date = toDate.ToString();
                string TrnsctnTypeState = TrnsctnType.Checked ? "1" : "0";
                string DocNoState = DocNo.Checked ? "1" : "0";
                string ValExTaxState = ValExTax.Checked ? "1" : "0";
                string DscntState = Dscnt.Checked ? "1" : "0";
                string currState = ddl_CurrencyDE.SelectedIndex.ToString();
                string CstCntrDescState = CstCntrDesc.Checked ? "1" : "0";
                string SalesTaxState = SalesTax.Checked ? "1" : "0";
                string RefState = Ref.Checked ? "1" : "0";
                string VchrTypeInfoState = VchrTypeInfo.Checked ? "1" : "0";
                string ShwSTSPAmntState = ShwSTSPAmnt.Checked ? "1" : "0";
                string SmrStateeState = ChkSummary.Checked ? "1" : "0";
                string SupActvtyState = SupActvty.Checked ? "1" : "0";


                // intArgCount numbers each placeholder in the order its argument is added.
                // Placeholder @n must match position n of the argument array.
                int intArgCount = 0;
                string filterString = string.Empty;
                List<object> arglist = new List<object>();

                string Year = UXUtilities.Curr_Year;
                string SupCode = string.Empty;
                string strSrchType = "1";
                int row_num = 0;
                string vchrName = string.Empty;
                List<object> arglist1 = new List<object>();

                // For all suppliers, the range is bounded by two fixed strings, so the SQL keeps
                // the same shape in both modes. SupCode starts empty, so the first clause always
                // goes through the else branch.
                if (suppradio =="0")
                {
                    if (!String.IsNullOrEmpty(SupCode))
                    {
                        SupCode = SupCode + " and (SUP_CODE >=@" + intArgCount++ + " and SUP_CODE <=@" + intArgCount++ + ")";
                        arglist.Add("0000000000");
                        arglist.Add("zzzzzzzzzz");
                    }
                    else
                    {
                        SupCode = "(SUP_CODE >=@" + intArgCount++ + " and SUP_CODE <=@" + intArgCount++ + ")";
                        arglist.Add("0000000000");
                        arglist.Add("zzzzzzzzzz");
                    }
                }
                if (suppradio == "1")
                {
                    if (!String.IsNullOrEmpty(SupCode))
                    {
                        SupCode = SupCode + " and (SUP_CODE >=@" + intArgCount++ + " and SUP_CODE <=@" + intArgCount++ + ")";
                        arglist.Add(s1.ToString());
                        arglist.Add(s2.ToString());
                    }
                    else
                    {
                        SupCode = " (SUP_CODE >=@" + intArgCount++ + " and SUP_CODE <=@" + intArgCount++ + ")";
                        arglist.Add(s1.ToString());
                        arglist.Add(s2.ToString());
                    }
                }
                // The cost-centre clause follows the same all-or-range rule, using its own fixed
                // bounds or the hyphen-free picked codes.
                if (costcenterradio == "0")
                {
                    if (!String.IsNullOrEmpty(SupCode))
                    {
                        SupCode = SupCode + " and (COSTCENTER_CODE >=@" + intArgCount++ + " and COSTCENTER_CODE <=@" + intArgCount++ + ")";
                        arglist.Add("0000000000");
                        arglist.Add("zzzzzzzzzz");
                    }
                    else
                    {
                        SupCode = "(COSTCENTER_CODE >=@" + intArgCount++ + " and COSTCENTER_CODE <=@" + intArgCount++ + ")";
                        arglist.Add("0000000000");
                        arglist.Add("zzzzzzzzzz");
                    }
                }
                if (costcenterradio == "1")
                {
                    if (!String.IsNullOrEmpty(SupCode))
                    {
                        SupCode = SupCode + " and (COSTCENTER_CODE >=@" + intArgCount++ + " and COSTCENTER_CODE <=@" + intArgCount++ + ")";
                        arglist.Add(s3.ToString());
                        arglist.Add(s4.ToString());
                    }
                    else
                    {
                        SupCode = " (COSTCENTER_CODE >=@" + intArgCount++ + " and COSTCENTER_CODE <=@" + intArgCount++ + ")";
                        arglist.Add(s3.ToString());
                        arglist.Add(s4.ToString());
                    }
                }
                // Index 0 is the all-currencies item, so any other selection adds an equality on
                // CURR_CODE bound to the combo's SelectedValue.
                if (ddl_CurrencyDE.SelectedIndex != 0)
                {
                    // The filter selects the row whose title matches the chosen item. Rows[0]
                    // throws if no title matches, and that lands in the catch below.
                    _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_CurrencyDE.SelectedItem.Text + "'";
                    DataTable dtCurrency = _dsCurr.Tables[0].DefaultView.ToTable();
                    string CurrNameTempFlag = dtCurrency.Rows[0]["CR_CODE"].ToString();
                    if (!String.IsNullOrEmpty(SupCode))
                    {
                        SupCode = SupCode + " and (CURR_CODE =@" + intArgCount++ + " )";
                        arglist.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                    else
                    {
                        SupCode = "  (CURR_CODE =@" + intArgCount++ + " )";
                        arglist.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                }

                // arWhere1 refers to the same list object as arglist, so values added through
                // either name end up in both arrays passed to Supplier_Ledger.
                var strWhere1 = SupCode;
                var arWhere1 = arglist;
                if (fromDate.SelectedDate.HasValue)
                {

                    // The date clauses are added only when both pickers have a value.
                    if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
                    {

                        if (!String.IsNullOrEmpty(SupCode))
                        {
                            SupCode = SupCode + " and (DOC_DATE >=@" + intArgCount++ + " and DOC_DATE <=@" + intArgCount++ + ")";

                            // Each date is turned into text with the current culture and parsed
                            // back by Convert.ToDateTime into a DateTime argument.
                            arglist.Add(Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", (fromDate.SelectedDate).ToString())));
                            arglist.Add(Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", (toDate.SelectedDate).ToString())));


                            // Example with all suppliers and all cost centres: @0–@1 are the
                            // supplier bounds, @2–@3 the cost-centre bounds, @4–@5 the period, and
                            // @6 the from date. The shared list holds seven values, so @6 in
                            // strWhere1 lines up with index 6.
                            strWhere1 = strWhere1 + " and (DOC_DATE <@" + intArgCount++ + ")";

                            arWhere1.Add(Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", (fromDate.SelectedDate).ToString())));
                        }
                        else
                        {
                            SupCode = " (DOC_DATE >=@" + intArgCount++ + " and DOC_DATE <=@" + intArgCount++ + ")";

                            arglist.Add(Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", (fromDate.SelectedDate).ToString())));
                            arglist.Add(Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", (toDate.SelectedDate).ToString())));


                            strWhere1 = " (DOC_DATE <@" + intArgCount++ + ")";

                            arWhere1.Add(Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", (fromDate.SelectedDate).ToString())));
                        }
                    }
                }

                // Both arrays are taken from the same list, so each holds every argument added
                // above, in placeholder order.
                dsRpt = (DataSet)objSea.Supplier_Ledger(SupCode, arglist.ToArray(), strWhere1, arWhere1.ToArray()).GetMaster();
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so callers receive the empty DataSet
                // created at the start.
                iSherp_Core.ErrorLogger.AddError(ex);
            }
            return dsRpt;
        }



        #endregion
  
    }
}

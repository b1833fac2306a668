/*
 * Produces the party-wise activity report, in summary or detail form, as a Crystal Reports
 * document held in session state. On first load the page fills an account grid, a currency combo
 * and a currency checklist. The currency rows go into view state so later postbacks can reuse
 * them. Filter controls (sub-ledger, cost-center and account ranges, discrete accounts, currency,
 * dates) drive GetSetvalue, which builds two parallel parameterized WHERE clauses and their
 * argument lists for PW. btnPdf_Click runs Validates, then GetSetvalue, binds the result to an
 * .rpt file, sets the report parameters and page size, and hands the client a session key for the
 * finished document.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using GLSetup;
using GLSetup.Reports.Main_Reports;
using alroRex.UserControls.CheckLists;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;
using Telerik.Web.UI;


namespace alroRex.GL
{
    public partial class PartywiseActivity : Page
    {
        /// <summary>
        /// One report document per page instance; btnPdf_Click loads, fills and parameterizes it,
        /// then stores this same object in Session so it outlives the request.
        /// </summary>
        ReportDocument rd = new ReportDocument();

        /// <summary>
        /// Two separate chart-of-account business objects: _bl serves the first-load grid fill, the
        /// filter handlers and the level lookups in btnPdf_Click, while _bls is used only by
        /// GridPopulationCustomPaging.
        /// </summary>
        private IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        private IBLChartOfAccount _bls = new GLSetup.ChartOfAccount();
        IEnvelope _Envelope = new Envelope();
        IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        /// <summary>
        /// Runs the report query; RptPartyWise receives both WHERE clauses and argument arrays
        /// built by GetSetvalue plus the closing-balance flag.
        /// </summary>
        private IBLPartywiseActivity PW = new RptPartywiseactivity();

        /// <summary>
        /// Only tested for null in btnPdf_Click to decide how the account level column is read; a
        /// missing entry yields null through the ?. operator instead of throwing.
        /// </summary>
        string SqlConnStr = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
        string OrclConnStr = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
        /// <summary>
        /// Read once when the page object is built and later passed unchanged as the sitecode, user
        /// and RptFooter report parameters.
        /// </summary>
        string user = UXUtilities.User;
        string sitecode = UXUtilities.SiteCode;
        string RptFooter = UXUtilities.RptYearEndFooter;

        /// <summary>
        /// Source for the discrete-account grid when it is filtered by status, type, nature,
        /// account type or open-item flag.
        /// </summary>
        private RptIBLChartOfAccount filterCOA = new RptChartOfAccount();
        /// <summary>
        /// Default range written into the two date pickers on first load only; after that the
        /// pickers' own posted values are used.
        /// </summary>
        DateTime fromdate = Convert.ToDateTime("01-Jul-2019");
        DateTime todate = Convert.ToDateTime("31-Mar-2020");

      
        /// <summary>
        /// Kept in view state so the currency rows loaded on first request are still available on
        /// postbacks, where GetSetvalue maps a currency title to its code and btnPdf_Click lists
        /// all titles; returns null until Page_Load has set it.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (this.ViewState["_dsReportingCurrency"] != null)
                    return (System.Data.DataSet)this.ViewState["_dsReportingCurrency"];
                else return null;
            }
            set { this.ViewState["_dsReportingCurrency"] = value; }
        }

        /// <summary>
        /// Subscribes to the picker controls' setvalue events on every request, including
        /// postbacks, because handlers are not persisted; without this the title text boxes would
        /// not be filled when a code is chosen.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {           
            addEventHandlersCOA();
            addEventHandlersCC();
            addEventHandlersSubLedger();
        }
        /// <summary>
        /// The four pairs of handlers below each copy the title of the code picked in a From or To
        /// picker into the read-only text box beside it.
        /// </summary>
        void addEventHandlersSubLedger()
        {
            SubLedgerCheckListFrom.setvalue += new EventHandler(VD_SL_TextChangedFrom);
            SubLedgerCheckListTo.setvalue += new EventHandler(VD_SL_TextChangedTo);
        }
        void VD_SL_TextChangedTo(object sender, EventArgs e)
        {
            SubLedgerCheckList SACode = sender as SubLedgerCheckList;

            RDSubLedgerTo.Text = SACode.Title;

            RadTextBox st = (RadTextBox)FindControl("RDSubLedgerTo");
        }
        void VD_SL_TextChangedFrom(object sender, EventArgs e)
        {
            SubLedgerCheckList SACode = sender as SubLedgerCheckList;

           
            RDSubLedgerFrom.Text = SACode.Title;

            RadTextBox st = (RadTextBox)FindControl("RDSubLedgerFrom");
        }

        void addEventHandlersCC()
        {
            CostOfCenterCheckListFrom.setvalue += new EventHandler(VD_CC_TextChangedFrom);
            CostOfCenterCheckListTo.setvalue += new EventHandler(VD_CC_TextChangedTo);
        }

        protected void VD_CC_TextChangedTo(object sender, EventArgs e)
        {
            CostOfCenterCheckList COCTo = sender as CostOfCenterCheckList;

            RBCCTo.Text = COCTo.Coa_title;

            RadTextBox st = (RadTextBox)FindControl("RBCCTo");
        }

        protected void VD_CC_TextChangedFrom(object sender, EventArgs e)
        {
            CostOfCenterCheckList COCFrom = sender as CostOfCenterCheckList;
            RBCCFrom.Text = COCFrom.Coa_title;
            RadTextBox st = (RadTextBox)FindControl("RBCCFrom");
        }
        void addEventHandlersCOA()
        {
            ChartOfAccountCheckListFrom.setvalue += new EventHandler(VD_CODE_TextChangedFrom);
            ChartOfAccountCheckListTo.setvalue += new EventHandler(VD_CODE_TextChangedTo);
        }

        protected void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            ChartOfAccountCheckList COAFrom = sender as ChartOfAccountCheckList;
            RBCOAFrom.Text = COAFrom.Coa_title;
            RadTextBox st = (RadTextBox)FindControl("RBCOAFrom");
        }

        protected void VD_CODE_TextChangedTo(object sender, EventArgs e)
        {
            ChartOfAccountCheckList COATo = sender as ChartOfAccountCheckList;
            RBCOATo.Text = COATo.Coa_title;
            RadTextBox st = (RadTextBox)FindControl("RBCOATo");

        }
        /// <summary>
        /// Sets the master page title and menu state on every request; the block below runs only on
        /// the first GET, since on postbacks the controls keep their state from view state.
        /// </summary>
        protected  void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl tag = (HtmlGenericControl)Master.FindControl("contenttitle");
            tag.InnerText = "Party wise Activity";

            HtmlGenericControl tag2 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            tag2.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 5, 24);
            UXUtilities.ShowGroups(Master, 0);

            if (!IsPostBack)
            {
                string AcccodeCurrentFilterValue = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE").CurrentFilterValue;
                string AcctitleCurrentFilterValue = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                int PageNo = GCOA_Discrete.CurrentPageIndex;
                int PageSize = GCOA_Discrete.PageSize;
                // Fetches one page of accounts, using the grid's current filter values and page
                // index, plus the total row count, so the grid can page through all accounts while
                // holding only one page.
                _Envelope = _bl.GridPopulationResult(PageNo, PageSize, AcccodeCurrentFilterValue, AcctitleCurrentFilterValue);

                DataSet ds = (DataSet)_Envelope.GetMaster();
                int totalRows = (int)_Envelope.GetDetail();

                // The grid is bound only when the first page has rows; VirtualItemCount with
                // custom paging lets the pager show the full total although only one page was
                // fetched.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = ds;
                    GCOA_Discrete.VirtualItemCount = totalRows;
                    GCOA_Discrete.AllowCustomPaging = true;
                    GCOA_Discrete.DataBind();
                }

                // Starts in the state RBAccCode_SelectedIndexChanged sets for value "0": range
                // pickers disabled and the discrete grid hidden; cost-center pickers likewise
                // disabled until RbCCs selects "1".
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                RBCOAFrom.Enabled = false;
                RBCOATo.Enabled = false;
                GCOA_Discrete.Visible = false;


                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                RBCCFrom.Enabled = false;
                RBCCTo.Enabled = false;

                // Closing balance starts unchecked and locked; only RbReport_SelectedIndexChanged
                // with the summary option unlocks it.
                CBClosingBal.Checked = false;
                CBClosingBal.Enabled = false;

                RDDateFrom.DbSelectedDate = fromdate;
                RDDateTo.DbSelectedDate = todate;

                // The same currency rows feed both lists: the combo filters the query by one
                // currency, the checklist picks which currency columns the report shows.
                _dsReportingCurrency = (System.Data.DataSet)this._blFC.GetAllFcRateType().GetMaster();
                if ((_dsReportingCurrency.Tables[0] != null) && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {

                    ddl_Currency.DataSource = _dsReportingCurrency;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                }
                // Inserted after DataBind so the binding does not clear it; index 0 is therefore
                // the "all currencies" entry that GetSetvalue tests for.
                ddl_Currency.Items.Insert(0, new RadComboBoxItem("--All Currencies--"));


                if ((_dsReportingCurrency.Tables[0] != null) && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    // Both text and value come from CR_TITLE, so checklist values are titles, not
                    // codes.
                    ddl_Currency11.DataSource = _dsReportingCurrency.Tables[0];
                    ddl_Currency11.DataTextField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();
                    ddl_Currency11.DataValueField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();
                    ddl_Currency11.SelectedIndex = 0;
                    ddl_Currency11.DataBind();
                }
                // Also placed at index 0 after binding; btnPdf_Click counts this item in its
                // selected flags, so the flag list is one longer than the currency list.
                ddl_Currency11.Items.Insert(0, new ListItem("as entered by user"));


            }
          

        }


        public DataSet GetSetvalue()
        {
            DataSet ds = new DataSet();
            try
            {
                string where = string.Empty;
                List<object> args = new List<object>();

                var paramCount = 0;

              

                // Sub-ledger bounds go into the arguments as typed, while the cost-center and
                // account bounds below go in with every "-" removed; for example, "01-002" becomes
                // "01002".
                string AccFrom = SubLedgerCheckListFrom.Text;
                string AccTo = SubLedgerCheckListTo.Text;

                string AccFrom1 = AccFrom.Replace("-", string.Empty);
                string AccTo1 = AccTo.Replace("-", string.Empty);

                string CocFrom = CostOfCenterCheckListFrom.Text;
                string CocTo = CostOfCenterCheckListTo.Text;
                string CocFrom1 = CocFrom.Replace("-", string.Empty);
                string CocTo1 = CocTo.Replace("-", string.Empty);

                string CoaFrom = ChartOfAccountCheckListFrom.Text;
                string CoaTo = ChartOfAccountCheckListTo.Text;
                string CoaFrom1 = CoaFrom.Replace("-", string.Empty);
                string CoaTo1 = CoaTo.Replace("-", string.Empty);

                string FCcurr = "";

                string swhere1 = string.Empty;
                List<object> args1 = new List<object>();
                var paramCount1 = 0;

                #region subledgercode
                // Checks the picker text directly, so this range applies whenever both sub-ledger
                // boxes are filled, whatever the radio buttons say.
                if (SubLedgerCheckListFrom.Text != "" && SubLedgerCheckListTo.Text != "")
                {
                    if (!string.IsNullOrEmpty(where))
                        {
                            where += " and (PS_PARTY_CODE >=@" + paramCount++ +
                                    " and PS_PARTY_CODE <=@" + paramCount++ + ")";

                            swhere1 += " and (PS_PARTY_CODE >=@" + paramCount1++ +
                                    " and PS_PARTY_CODE <=@" + paramCount1++ + ")";


                            args.Add(AccFrom);
                            args.Add(AccTo);

                            args1.Add(AccFrom);
                            args1.Add(AccTo);
                        }
                        else
                        {
                            where += "  (PS_PARTY_CODE >=@" + paramCount++ +
                                    " and PS_PARTY_CODE <=@" + paramCount++ + ")";

                            swhere1 += "  (PS_PARTY_CODE >=@" + paramCount1++ +
                                " and PS_PARTY_CODE <=@" + paramCount1++ + ")";


                            args.Add(AccFrom);
                            args.Add(AccTo);

                            args1.Add(AccFrom);
                            args1.Add(AccTo);

                        }
                }
                #endregion


                    #region Ccs
                    // Cost-center range applies only when RbCCs is "1"; Validates has already
                    // required both bounds in that mode.
                    if (RbCCs.SelectedValue == "1")
                    {
                        if (!string.IsNullOrEmpty(where))
                        {
                            where += " and (VD_COSTCNTR_CODE >=@" + paramCount++
                                    + " and VD_COSTCNTR_CODE <=@" + paramCount++ + ")";

                            swhere1 += " and (VD_COSTCNTR_CODE >=@" + paramCount1++
                                    + " and VD_COSTCNTR_CODE <=@" + paramCount1++ + ")";

                            args.Add(CocFrom1);
                            args.Add(CocTo1);

                            args1.Add(CocFrom1);
                            args1.Add(CocTo1);
                        }
                        else
                        {
                            where += "  (VD_COSTCNTR_CODE >=@" + paramCount++
                                    + " and VD_COSTCNTR_CODE <=@" + paramCount++ + ")";

                            swhere1 += "  (VD_COSTCNTR_CODE >=@" + paramCount1++
                                    + " and VD_COSTCNTR_CODE <=@" + paramCount1++ + ")";

                            args.Add(CocFrom1);
                            args.Add(CocTo1);

                            args1.Add(CocFrom1);
                            args1.Add(CocTo1);
                        }
                    }
                    #endregion


                    #region FCCurr
                    // Index 0 is the inserted "--All Currencies--" item, so any other index
                    // narrows both clauses to one currency.
                    if (ddl_Currency.SelectedIndex != 0)
                {
                    // Looks up the code for the chosen title in the view-state currency table;
                    // single quotes are doubled so a title containing one still forms a valid
                    // RowFilter literal.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text.Replace("'", "''") + "'";
                    DataTable currencyTable = _dsReportingCurrency.Tables[0].DefaultView.ToTable();


                    // Takes the first matching row, so if titles repeat, the first row's code is
                    // used.
                    FCcurr = currencyTable.Rows[0]["CR_CODE"].ToString(); //Forex Currency code



                    if (!string.IsNullOrEmpty(where))
                    {
                        where += " and (VD_CURR_CODE =@" + paramCount++ + ")";
                        swhere1 += " and (VD_CURR_CODE =@" + paramCount1++ + ")";
                        args.Add(FCcurr);
                        args1.Add(FCcurr);
                    }
                    else
                    {
                        where += "  (VD_CURR_CODE =@" + paramCount++ + ")";
                        swhere1 += "  (VD_CURR_CODE =@" + paramCount1++ + ")";
                        args.Add(FCcurr);
                        args1.Add(FCcurr);
                    }

                }

                #endregion

                #region AccountCode
                

                // Account selection mode "1" adds a from/to range on VD_ACC_CODE; mode "0" adds no
                // account condition at all.
                if (RBAccCode.SelectedValue == "1") //range
                {
                    if (!string.IsNullOrEmpty(where))
                    {
                        where += " and (VD_ACC_CODE >=@" + paramCount++
                                + " and VD_ACC_CODE <=@" + paramCount++ + ")";

                        swhere1 += " and (VD_ACC_CODE >=@" + paramCount1++
                                     + " and VD_ACC_CODE <=@" + paramCount1++ + ")";


                        args.Add(CoaFrom1);
                        args.Add(CoaTo1);

                        args1.Add(CoaFrom1);
                        args1.Add(CoaTo1);
                    }
                    else
                    {
                        where += "  (VD_ACC_CODE >=@" + paramCount++
                                + " and VD_ACC_CODE <=@" + paramCount++ + ")";

                        swhere1 += "  (VD_ACC_CODE >=@" + paramCount1++
                                + " and VD_ACC_CODE <=@" + paramCount1++ + ")";

                        args.Add(CoaFrom1);
                        args.Add(CoaTo1);

                        args1.Add(CoaFrom1);
                        args1.Add(CoaTo1);
                    }
                }

                // Mode "2" turns the checked rows of the discrete grid into an OR list of equality
                // tests, one placeholder per checked account.
                if (RBAccCode.SelectedValue == "2") //Discrete
                {

                    string Ocode = "";
                    string ScodeNew = "";
                    string CodeMask = "";
                    string filter1 = "";
                    string sargs1 = "";

                    // Walks the rows held in the grid's item collection and reads each account
                    // code from the row's data key, not from a cell.
                    foreach (GridDataItem dataItem in GCOA_Discrete.MasterTableView.Items)
                    {
                        CheckBox cbox = dataItem.FindControl("CheckBox1") as CheckBox;

                        if (cbox != null)
                        {
                            if (cbox.Checked)
                            {
                                Ocode = dataItem.GetDataKeyValue("CA_ACC_CODE").ToString();
                                // Both counters advance per discrete account; the second filter
                                // reuses these placeholder numbers, so they line up with its own
                                // values only when earlier sections leave both counters equal.
                                filter1 = filter1 + " VD_ACC_CODE =@" + paramCount++ + "".Trim() + " OR ";
                                paramCount1++;
                                ScodeNew = ScodeNew + Ocode + ",";
                                CodeMask = ScodeNew.Length > 0 ? ScodeNew.Remove(ScodeNew.Length - 1, 1) : string.Empty;
                            }
                        }
                    }

                    // CodeMask holds the codes joined by commas, so splitting it restores them in
                    // the same order as their placeholders.
                    string[] sargs = CodeMask.Split(',');

                    // Strips the final "OR " left by the loop; with codes X and Y at counters 2
                    // and 3 this gives " VD_ACC_CODE =@2 OR  VD_ACC_CODE =@3 ".
                    sargs1 = filter1.Length > 0 ? filter1.Remove(filter1.Length - 3, 3) : string.Empty;


                    // When no box is checked the OR list is empty, and no account condition or
                    // argument is added.
                    if (sargs1 != "")
                    {
                        if (!string.IsNullOrEmpty(where))
                        {

                            where = where + "and(" + sargs1 + ")";
                            swhere1 += "and(" + sargs1 + ")";

                            args.AddRange(sargs);
                            args1.AddRange(sargs);
                        }
                        else
                        {
                            where = where + "(" + sargs1 + ")";

                            swhere1 += "(" + sargs1 + ")";


                            args.AddRange(sargs);
                            args1.AddRange(sargs);
                        }
                    }



                }


                #endregion



                #region EffectiveDate
                // The main clause takes the inclusive range from the start date to the end date.
                if (RDDateFrom.SelectedDate.HasValue && RDDateTo.SelectedDate.HasValue && (RDDateFrom.SelectedDate.ToString() != "") && (RDDateTo.SelectedDate.ToString() != ""))
                {
                    if (!string.IsNullOrEmpty(where))
                    {
                        where += " and (VD_DT >=@" + paramCount++
                                + " and VD_DT <=@" + paramCount++ + ")";

                        // The second clause keeps only rows dated strictly before the start date
                        // and takes only the start date as its argument.
                        swhere1 += " and (VD_DT <@" + paramCount1++ + " )";

                        args.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateFrom.SelectedDate.ToString())));
                        args.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateTo.SelectedDate.ToString())));

                        args1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateFrom.SelectedDate.ToString())));
                    }
                    else
                    {
                        where += "  (VD_DT >=@" + paramCount++
                                + " and VD_DT <=@" + paramCount++ + ")";

                        swhere1 += " and (VD_DT <@" + paramCount1++ + " )";

                        args.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateFrom.SelectedDate.ToString())));
                        args.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateTo.SelectedDate.ToString())));

                        args1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateFrom.SelectedDate.ToString())));
                        args1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateTo.SelectedDate.ToString())));

                    }
                }
                #endregion


                // Both clauses go to one call; the closing-balance box is passed as a flag, and
                // the master part of the returned envelope holds the report rows.
                ds = (DataSet)PW.RptPartyWise(where,args.ToArray(), CBClosingBal.Checked, swhere1, args1.ToArray()).GetMaster();

                if (ds != null && ds.Tables.Count > 0)
                    //Insert table name in dataset Case sensitive for reports
                    ds.Tables[0].TableName = "RptPartywise";



            }
            catch (Exception ex)
            {
                // Errors are logged and shown in the page label rather than rethrown, so callers
                // get whatever ds held when the exception occurred.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return ds;
        }


        /// <summary>
        /// Validates the inputs, fetches data, picks the summary or detail .rpt, fills its
        /// parameters, sizes the page by the number of currency columns shown, and stores the
        /// document in Session for the client to collect. Exceptions anywhere are only logged.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();

                string param1 = "";
                string reportgrp = "";
                string ReportLoc = "";
                string SortPara = "";
                string statusparam = "";
                string selected = "";

                int width = 1000;
                int approvalstatus = 1000;

                int currcnt = 0;

                // Validates sets the error label itself; a false result skips all work, so the
                // previous message stays visible.
                bool vd = Validates(); // Validtions
                if (vd)
                {

                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;


                    ds = GetSetvalue();

                    // With no rows, the "no record" message replaces report generation.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        #region Summary
                        // RbReport "0" uses the summary layout as is; "1" uses the detail layout
                        // and first adds a masked account code column.
                        if (RbReport.SelectedValue == "0")
                        {
                            ReportLoc = Server.MapPath("~/Reports/MainReports/RptPartywiseSummary.rpt");

                        }
                        #endregion Summary

                        #region Detail
                        else if (RbReport.SelectedValue == "1")
                        {

                            //Levelwidths
                            ds.Tables[0].Columns.Add(new System.Data.DataColumn("MAS_ACC_CODE", typeof(string)));

                            // For each row the account's level is looked up by its code, so a
                            // detail report with many rows makes one business-layer call per row.
                            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                            {
                                string VD_ACC_CODE = dr["VD_ACC_CODE"].ToString();
                                DataSet ds2 = (DataSet)_bl.GetDataByCode(VD_ACC_CODE).GetMaster();

                                string Level = "";
                                // CA_LVL is converted through int under the SQL Server
                                // configuration and read as text under the Oracle one; when both
                                // strings are configured, the Oracle reading is the one kept.
                                if (SqlConnStr != null)
                                {
                                    int lvl = Convert.ToInt32(ds2.Tables[0].Rows[0]["CA_LVL"]);
                                    Level = lvl.ToString();
                                }
                                if (OrclConnStr != null)
                                {
                                    Level = ds2.Tables[0].Rows[0]["CA_LVL"].ToString();
                                }
                                // Formats the raw account code into its masked form using the
                                // account's level and the per-level widths stored in Session under
                                // "LevelWidth".
                                string macode = Utilities.GenerateMask(VD_ACC_CODE, int.Parse(Level), Session["LevelWidth"] as int[]);


                                dr["MAS_ACC_CODE"] = macode;
                                // AcceptChanges commits every pending change in the table and
                                // leaves the row Unchanged; SetModified then marks this row
                                // Modified again.
                                ds.Tables[0].AcceptChanges();
                                dr.SetModified();
                            }
                            ReportLoc = Server.MapPath("~/Reports/MainReports/RptPartywiseActivity.rpt");

                        }
                        #endregion Detail

                        
                        // The data source is set after the detail column exists, so the detail
                        // report can bind MAS_ACC_CODE.
                        rd.Load(ReportLoc);
                        rd.SetDataSource(ds);


                       #region TitleFilterRight
                    // reportgrp and SortPara mirror the chosen layout: "0" with the summary
                    // heading, "1" with the detail heading.
                    if (RbReport.SelectedValue == "0")
                        {
                            SortPara = "Sub-Ledger wise Activity- Summary";
                            reportgrp = "0";

                            rd.SetParameterValue("reportgrp", reportgrp);
                            rd.SetParameterValue("SortPara", SortPara);
                        }
                        else if (RbReport.SelectedValue == "1")
                        {
                            SortPara = "Sub-Ledger wise Activity- Detail";
                            reportgrp = "1";

                            rd.SetParameterValue("reportgrp", reportgrp);
                            rd.SetParameterValue("SortPara", SortPara);
                        }

                      
                        rd.SetParameterValue("sitecode", sitecode);
                        rd.SetParameterValue("user", user);
                        rd.SetParameterValue("RptFooter", RptFooter);

                        #endregion TitleFilterRight

                        #region //Currency Report
                        

                        // Collects every currency title from the view-state table, not only the
                        // selected ones, with a trailing comma that is trimmed further down.
                        foreach (System.Data.DataRow dr in this._dsReportingCurrency.Tables[0].Select())
                        {
                            string CR_TITLE = dr["CR_TITLE"].ToString();
                            param1 = param1 + CR_TITLE + ",";

                        }

                        // The range is shown only when both pickers hold a date; Validates only
                        // rejects the case where both are empty.
                        if (RDDateFrom.SelectedDate.HasValue && RDDateTo.SelectedDate.HasValue)
                        {
                            string Fromdt = RDDateFrom.SelectedDate.Value.ToShortDateString();
                            string Todt = RDDateTo.SelectedDate.Value.ToShortDateString();
                            string DateRange = "( From Date " + Fromdt + "  To " + Todt + ")";

                            rd.SetParameterValue("PaymentDate", DateRange);
                        }
                        else
                        {
                            string DateRange = " ";

                            rd.SetParameterValue("PaymentDate", DateRange);
                        }


                        // The sub-ledger caption is set only when both boxes are filled or both
                        // are empty; Validates has already rejected a run with only one filled.
                        if (SubLedgerCheckListFrom.Text != "" && SubLedgerCheckListTo.Text != "")
                        {
                            statusparam = "Sub-Ledger Description To:" + SubLedgerCheckListTo.Text;
                            rd.SetParameterValue("gridstatus", statusparam);
                        }
                        else if (SubLedgerCheckListFrom.Text == "" && SubLedgerCheckListTo.Text == "")
                        {
                            statusparam = " ";
                            rd.SetParameterValue("gridstatus", statusparam);
                        }



                     
                        // Builds one "true"/"false" flag per checklist item in list order; currcnt
                        // counts the checked items, and the page width below depends on it.
                        for (int i = 0; i < ddl_Currency11.Items.Count; i++)
                        {
                            if (ddl_Currency11.Items[i].Selected)
                            {
                                selected += "true" + ",";
                                currcnt = currcnt + 1;
                            }
                            else
                            {
                                selected += "false" + ",";
                            }
                        }

                        // Drops the trailing comma; for three items with the second checked this
                        // gives "false,true,false".
                        selected = selected.Remove(selected.Length - 1, 1);

                        //Filter column to show used currency
                        param1 = param1.Remove(param1.Length - 1);
                        // The title list is padded to five entries with "NoCurr"; for example,
                        // titles A,B,C become "A,B,C,NoCurr,NoCurr".
                        string[] str = param1.Split(',');
                        List<string> strlist = str.ToList<string>();
                        for (var i = str.Length; i < 5; i++)
                        {
                            strlist.Add("NoCurr");
                        }
                        str = strlist.ToArray();
                        string strstr = String.Join(",", str);
                        rd.SetParameterValue("Currencytitle", strstr);

                        // Flags are padded to six, one more than the titles, because the first
                        // flag belongs to the "as entered by user" item at index 0.
                        string[] displaycurr = selected.Split(',');
                        List<string> strlist1 = displaycurr.ToList<string>();
                        for (var j = displaycurr.Length; j < 6; j++)
                        {
                            strlist1.Add("false");
                        }
                        displaycurr = strlist1.ToArray();
                        string strdisplay = String.Join(",", displaycurr);
                        rd.SetParameterValue("DisplayCurrency", strdisplay);
                        #endregion //Currency Report


                        #region Report

                        // Detail layout widths grow with the number of checked currency items;
                        // with none, or more than six, width stays at its starting value of 1000.
                        if (RbReport.SelectedValue == "1")
                        {
                            if (currcnt == 1)
                            {
                                width = 1900;
                            }
                            else if (currcnt == 2)
                            {
                                width = 2200;
                            }
                            else if (currcnt == 3)
                            {
                                width = 2500;
                            }
                            else if (currcnt == 4)
                            {
                                width = 2900;
                            }
                            else if (currcnt == 5)
                            {
                                width = 3300;
                            }
                            else if (currcnt == 6)
                            {
                                width = 3700;
                            }
                        }

                        // Summary layout uses its own width steps for one to six checked items,
                        // e.g. three checked items give 1900.
                        if (RbReport.SelectedValue == "0")
                        {
                            if (currcnt == 1)
                            {
                                width = 900;
                            }
                            else if (currcnt == 2)
                            {
                                width = 1400;
                            }
                            else if (currcnt == 3)
                            {
                                width = 1900;
                            }
                            else if (currcnt == 4)
                            {
                                width = 2400;
                            }
                            else if (currcnt == 5)
                            {
                                width = 2900;
                            }
                            else if (currcnt == 6)
                            {
                                width = 3400;
                            }
                        }

                        PrinterSettings set = new PrinterSettings();
                        // The flag is 1 for any width above 850; for example, one checked item on
                        // the summary layout gives width 900 and so 1.
                        rd.SetParameterValue("TitleWidth", width > 850 ? 1 : 0);
                        PrinterSettings printerSettings = new PrinterSettings();
                        set.PrinterName = printerSettings.PrinterName;
                        // When the machine's default printer is reported as not set, a fixed
                        // printer name is used instead so the page settings can still be built.
                        if (printerSettings.PrinterName == "Default printer is not set.") set.PrinterName = "DummyCRPrinter";
                        PageSettings pageSettings = new PageSettings(set);
                        // Custom landscape paper with the computed width; height is 1170 only when
                        // width is exactly 800, otherwise 850.
                        pageSettings.PaperSize = new PaperSize("PageSize", width, width == 800 ? 1170 : 850);
                        pageSettings.PrinterResolution = new PrinterResolution();
                        pageSettings.Margins = new Margins(3, 2, 1, 1);
                        pageSettings.Landscape = true;
                        // Lets the custom paper size apply regardless of the printer's own paper
                        // sizes before the settings are copied into the report.
                        rd.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        rd.PrintOptions.CopyFrom(set, pageSettings);


                        // A fresh GUID key keeps each generated report apart in Session, even for
                        // several reports in one session.
                        string exportfile = Guid.NewGuid().ToString();
                        Session[exportfile] = rd;

                        // The key is passed to the client script function showAlert, which is the
                        // only link from the browser to the stored report.
                        Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + exportfile + "');", true);
                        #endregion Report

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
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Runs every check rather than stopping at the first failure, so the label ends up showing
        /// the message of the last failing check; returns false if any check failed. An exception
        /// is logged and the flag as it stood is returned.
        /// </summary>
        private bool Validates()
        {

            bool bookCode = true;

            try
            {
                // In range mode both account codes are required; the other account modes need no
                // codes here.
                if (RBAccCode.SelectedValue == "1")
                {
                    if (String.IsNullOrEmpty(ChartOfAccountCheckListFrom.Text) || String.IsNullOrEmpty(ChartOfAccountCheckListTo.Text))
                    {
                        Utilities.SetMessage(lblMessage, " You have specified an invalid Account code ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        bookCode = false;
                    }
                }

                if (RbCCs.SelectedValue == "1")
                {
                    if (String.IsNullOrEmpty(CostOfCenterCheckListFrom.Text) || String.IsNullOrEmpty(CostOfCenterCheckListTo.Text))
                    {
                        Utilities.SetMessage(lblMessage, " You have specified an invalid Cost Center code ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        bookCode = false;
                    }

                }

                // Fails only when both date pickers are empty; a single empty picker passes this
                // check.
                if (!RDDateFrom.SelectedDate.HasValue && !RDDateTo.SelectedDate.HasValue && (RDDateFrom.SelectedDate.ToString() == "") && (RDDateTo.SelectedDate.ToString() == ""))
                {
                    Utilities.SetMessage(lblMessage, " Please Enter Date ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    bookCode = false;

                }

                //Make Date
                if (RDDateFrom.SelectedDate.HasValue && RDDateTo.SelectedDate.HasValue && (RDDateFrom.SelectedDate.ToString() != "") && (RDDateTo.SelectedDate.ToString() != ""))
                {
                    // Only the year parts are compared, so the range is rejected when the start
                    // year is later than the end year, e.g. a 2021 start with a 2020 end.
                    string date = RDDateFrom.SelectedDate.ToString();
                    var year = Convert.ToDateTime(date);
                    int a = year.Year;

                    string date2 = RDDateTo.SelectedDate.ToString();
                    var year2 = Convert.ToDateTime(date2);
                    int b = year2.Year;

                    if (a > b)
                    {
                        Utilities.SetMessage(lblMessage, " Invalid ss date range ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        bookCode = false;
                    }
                }

                // Both sub-ledger codes are required in every mode, so GetSetvalue's sub-ledger
                // condition is always applied for a validated run.
                if (String.IsNullOrEmpty(SubLedgerCheckListFrom.Text) || String.IsNullOrEmpty(SubLedgerCheckListTo.Text))
                {
                    Utilities.SetMessage(lblMessage, " You have specified an invalid SubLedger code ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    bookCode = false;
                }


            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }


            return bookCode;
        }

        /// <summary>
        /// Switches the account inputs between the three modes GetSetvalue reads: "0" clears and
        /// disables the range pickers, "1" enables them, "2" clears them and shows the discrete
        /// grid.
        /// </summary>
        protected void RBAccCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBAccCode.SelectedValue == "0")
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                RBCOAFrom.Enabled = false;
                RBCOATo.Enabled = false;
                // Clearing the codes as well as the titles means a later switch back to range mode
                // starts empty and Validates will ask for new codes.
                RBCOAFrom.Text = "";
                RBCOATo.Text = "";
                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListTo.Text = "";
                GCOA_Discrete.Visible = false;

            }
            else if (RBAccCode.SelectedValue == "1")
            {
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
                RBCOAFrom.Enabled = true;
                RBCOATo.Enabled = true;
                GCOA_Discrete.Visible = false;
            }
            else if (RBAccCode.SelectedValue == "2")
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                RBCOAFrom.Enabled = false;
                RBCOATo.Enabled = false;
                RBCOAFrom.Text = "";
                RBCOATo.Text = "";
                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListTo.Text = "";
                GCOA_Discrete.Visible =true;
                
                

            }

        }

        /// <summary>
        /// Mirrors the account handler for cost centers: "0" disables and clears both pickers and
        /// title boxes, "1" enables them for the range GetSetvalue adds.
        /// </summary>
        protected void RbCCs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RbCCs.SelectedValue == "0")
            {
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                RBCCFrom.Enabled = false;
                RBCCTo.Enabled = false;
                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
                RBCCFrom.Text = "";
                RBCCTo.Text = "";

            }
            else if (RbCCs.SelectedValue == "1")
            {
                CostOfCenterCheckListFrom.modalEnabled(true);
                CostOfCenterCheckListTo.modalEnabled(true);
                RBCCFrom.Enabled = true;
                RBCCTo.Enabled = true;
            }

        }

        
        #region GridPopulations

        /// <summary>
        /// Called by the grid whenever it needs data, such as on paging, sorting or filtering; it
        /// supplies one page of accounts, and the grid binds it after this handler returns.
        /// </summary>
        protected void GCOA_Discrete_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("CA_ACC_CODE", "CA_TITLE", GCOA_Discrete, _bl);
        }
        private void GridPopulationCustomPaging(string v1, string v2, RadGrid gCOA_Discrete, IBLChartOfAccount _bl)
        {
            IEnvelope _Envelope = new Envelope();
            RadGrid COA = gCOA_Discrete;

            string ColumnNameCode = v1;
            string ColumnNameTitle = v2;

            string AcccodeCurrentFilterValue = COA.MasterTableView.Columns.FindByUniqueName(ColumnNameCode).CurrentFilterValue;
            string AcctitleCurrentFilterValue = COA.MasterTableView.Columns.FindByUniqueName(ColumnNameTitle).CurrentFilterValue;
            int PageNo = COA.CurrentPageIndex;
            int PageSize = COA.PageSize;
            // Filter values are read from the columns named by v1 and v2, and the data comes from
            // _bls.
            _Envelope = _bls.GridPopulationResult(PageNo, PageSize, AcccodeCurrentFilterValue, AcctitleCurrentFilterValue);

            DataSet ds = (DataSet)_Envelope.GetMaster();
            int totalRows = (int)_Envelope.GetDetail();

            // The total count drives the pager while DataSource holds only the current page.
            COA.VirtualItemCount = totalRows;
            COA.AllowPaging = true;
            COA.AllowCustomPaging = true;
            COA.DataSource = ds;
        }

        #endregion GridPopulations



       

        #region Radio for Selection

        /// <summary>
        /// Status values "0" and "1" load a status-filtered account set without custom paging; any
        /// other value restores the paged, column-filtered list as on first load.
        /// </summary>
        protected void RbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            string ActiveCode = RbStatus.SelectedValue.ToString();

            if (ActiveCode == "0")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByStatusCOA(ActiveCode).GetMaster();

                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (ActiveCode == "1")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByStatusCOA(ActiveCode).GetMaster();

                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else 
            {
                string AcccodeCurrentFilterValue = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE").CurrentFilterValue;
                string AcctitleCurrentFilterValue = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                int PageNo = GCOA_Discrete.CurrentPageIndex;
                int PageSize = GCOA_Discrete.PageSize;
                _Envelope = _bl.GridPopulationResult(PageNo, PageSize, AcccodeCurrentFilterValue, AcctitleCurrentFilterValue);

                DataSet ds = (DataSet)_Envelope.GetMaster();
                int totalRows = (int)_Envelope.GetDetail();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = ds;
                    GCOA_Discrete.VirtualItemCount = totalRows;
                    GCOA_Discrete.AllowCustomPaging = true;
                    GCOA_Discrete.DataBind();
                }
                
            }
        }

        /// <summary>
        /// Any type other than "0" loads the accounts of that type; "0" restores the paged list.
        /// </summary>
        protected void RBTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            string rbtxt = RBTyp.SelectedValue.ToString();

            if (rbtxt != "0")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByTypeCOA(rbtxt).GetMaster();

                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else
            {
                string AcccodeCurrentFilterValue = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE").CurrentFilterValue;
                string AcctitleCurrentFilterValue = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                int PageNo = GCOA_Discrete.CurrentPageIndex;
                int PageSize = GCOA_Discrete.PageSize;
                _Envelope = _bl.GridPopulationResult(PageNo, PageSize, AcccodeCurrentFilterValue, AcctitleCurrentFilterValue);

                DataSet ds = (DataSet)_Envelope.GetMaster();
                int totalRows = (int)_Envelope.GetDetail();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = ds;
                    GCOA_Discrete.VirtualItemCount = totalRows;
                    GCOA_Discrete.AllowCustomPaging = true;
                    GCOA_Discrete.DataBind();
                }
            }


        }

        /// <summary>
        /// Maps the chosen label to a filter call and its code argument: "4" and "5" pass through
        /// as nature codes, while named entries call the nature, account-type or open-item filter
        /// with a fixed code. Anything unmatched restores the paged list.
        /// </summary>
        protected void RDCNAture_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            if ((RDCNAture.SelectedValue == "5") || (RDCNAture.SelectedValue == "4"))
            {
                DataSet ds = (DataSet)filterCOA.GetdataByNatureCOA(RDCNAture.SelectedValue.ToString()).GetMaster();

                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "Assets")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByNatureCOA("1").GetMaster();

                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "Customers")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA("1").GetMaster();

                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "Open Items")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByOpenItemCOA("1").GetMaster();

                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "Income")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByNatureCOA("3").GetMaster();

                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "Banks")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA("3").GetMaster();

                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();

            }
            else if (RDCNAture.SelectedValue == "Liability")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByNatureCOA("2").GetMaster();

                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "Suppliers")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA("2").GetMaster();

                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();

            }
            else 
            {
                string AcccodeCurrentFilterValue = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE").CurrentFilterValue;
                string AcctitleCurrentFilterValue = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                int PageNo = GCOA_Discrete.CurrentPageIndex;
                int PageSize = GCOA_Discrete.PageSize;
                _Envelope = _bl.GridPopulationResult(PageNo, PageSize, AcccodeCurrentFilterValue, AcctitleCurrentFilterValue);

                DataSet ds = (DataSet)_Envelope.GetMaster();
                int totalRows = (int)_Envelope.GetDetail();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = ds;
                    GCOA_Discrete.VirtualItemCount = totalRows;
                    GCOA_Discrete.AllowCustomPaging = true;
                    GCOA_Discrete.DataBind();
                }
            }
        }
        #endregion Radio for Selection

        /// <summary>
        /// Summary selection checks and unlocks the closing-balance box; detail unchecks and locks
        /// it, so a detail run always passes false to RptPartyWise.
        /// </summary>
        protected void RbReport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RbReport.SelectedValue == "0")
            {
                CBClosingBal.Checked = true;
                CBClosingBal.Enabled = true;

     
            }
            else if (RbReport.SelectedValue == "1")
            {
                CBClosingBal.Checked = false;
                CBClosingBal.Enabled = false;
            }
        }
    }
}

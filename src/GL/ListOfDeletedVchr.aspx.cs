/*
 * Builds a printable Crystal report listing deleted vouchers, filtered by the options the user
 * picks on the page. On the first request, Page_Load fills the voucher-type grid, the currency
 * lists and the period lists, and it disables every range input. The checkbox handlers then enable
 * or clear those inputs. When the button is clicked, btnPdf_Click runs Validates and then
 * GetSetvalue, which turns the checked options into a parameterized filter and fetches the rows.
 * It then loads the report, sets its parameters and page layout, and stores it in Session under a
 * new key that it passes to a client script. The reporting-currency DataSet is loaded only once
 * and is kept in ViewState so that later postbacks can still read it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using CrystalDecisions.Shared;
using iSherp_Core.GL;
using Telerik.Web.UI;
using GLSetup;
using GLSetup.Reports.Main_Reports;
using iSherp_Core.GL.Reports.Main_Reports;
using alroRex.UserControls.CustomDrivedControls;

namespace alroRex.GL
{
    public partial class ListOfDeletedVchr : System.Web.UI.Page
    {
        /// <summary>
        /// A new report document is made for each page instance, so each request loads the .rpt
        /// file again before it sets parameters on it.
        /// </summary>
        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
        private IBLVoucher vchr_BL = new Voucher_BL();
        private RptIBLCancelledCheq PS_rptCA = new RptCancelledCheq();
        /// <summary>
        /// These values are read from UXUtilities when the page object is built, which happens once
        /// per request. They are later used as report header and footer text.
        /// </summary>
        private string currentyear = UXUtilities.Curr_Year;
        /// <summary>
        /// value and getCode hold the code of the selected voucher type. GetSetvalue writes value
        /// first, and btnPdf_Click then overwrites it with the header label ("All" or the code).
        /// </summary>
        private string value = "";
        private string getCode = "";
        private IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        private IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        /// <summary>
        /// The 31-slot array is replaced by the chart-of-accounts level widths in btnPdf_Click
        /// before it is stored in Session.
        /// </summary>
        private int[] levelWidth = new int[31];
        private string siteCode = UXUtilities.SiteCode;
        private string User = UXUtilities.User;
        private string version = UXUtilities.RptYearEndFooter;

        /// <summary>
        /// The reporting-currency DataSet lives in ViewState because Page_Load fills it only when
        /// IsPostBack is false. Without this property, GetSetvalue and btnPdf_Click would see null
        /// on every postback.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                return (ViewState["_dsReportingCurrency"] == null) ? null : (DataSet)ViewState["_dsReportingCurrency"];
            }
            set
            {
                ViewState["_dsReportingCurrency"] = value;
            }

        }

        /// <summary>
        /// Loads the GL parameters, then enables each of the five analysis checkboxes only when its
        /// matching PAR_ISANALYSISn flag is exactly "1". Any other value, null included, leaves
        /// that box disabled. Any exception is shown on the message label and is not thrown
        /// further.
        /// </summary>
        public void AnalysisParameters()
        {
            try
            {
                UXUtilities.GLParameters();
                if (iSherp_Core.Parameters.PAR_ISANALYSIS1 == "1")
                {
                    CBAna.Enabled = true;
                }
                else
                {
                    CBAna.Enabled = false;
                }

                if (iSherp_Core.Parameters.PAR_ISANALYSIS2 == "1")
                {
                    CBAna2.Enabled = true;
                }
                else
                {
                    CBAna2.Enabled = false;
                }

                if (iSherp_Core.Parameters.PAR_ISANALYSIS3 == "1")
                {
                    CBAna3.Enabled = true;
                }
                else
                {
                    CBAna3.Enabled = false;
                }

                if (iSherp_Core.Parameters.PAR_ISANALYSIS4 == "1")
                {
                    CBAna4.Enabled = true;
                }
                else
                {
                    CBAna4.Enabled = false;
                }

                if (iSherp_Core.Parameters.PAR_ISANALYSIS5 == "1")
                {
                    CBAna5.Enabled = true;
                }
                else
                {
                    CBAna5.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// The title, menus and groups are set on every request. The controls are filled and the
        /// defaults applied only on the first request, because a postback keeps these values in
        /// view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl div = (HtmlGenericControl)Master.FindControl("contenttitle");
            div.InnerText = "List Of Deleted Voucher";

            HtmlGenericControl s = (HtmlGenericControl)Master.FindControl("contentcolumn");
            s.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 8);
            UXUtilities.ShowGroups(Master, 0);

            // This local business object is the one handed to the first grid bind. Later binds
            // through NeedDataSource use the field of the same name.
            IBLVoucher vchr_BL = new Voucher_BL();

            if (!IsPostBack)
            {
                AnalysisParameters();
                // All three date ranges start at the active month's first and last days. They stay
                // disabled until their checkbox is ticked.
                RDVchrdateFrom.DbSelectedDate = UXUtilities.ActiveMonthStartDate;
                RDVchrdateTo.DbSelectedDate = UXUtilities.ActiveMonthEndDate;
                RDEntrydateFrom.DbSelectedDate = UXUtilities.ActiveMonthStartDate;
                RDEntrydateTo.DbSelectedDate = UXUtilities.ActiveMonthEndDate;
                RDModifyDateFrom.DbSelectedDate = UXUtilities.ActiveMonthStartDate;
                RDModifyDateTo.DbSelectedDate = UXUtilities.ActiveMonthEndDate;
                // The grid is filled by hand and bound here so that row 0, the synthetic "****"
                // row, exists and can be selected. GetSetvalue treats that selection as no
                // voucher-type filter.
                GridPopulationCustomPaging("VT_CODE", "VT_TITLE", VchrTypeGrid, vchr_BL);
                VchrTypeGrid.DataBind();
                VchrTypeGrid.MasterTableView.Items[0].Selected = true;

                // The currency rows feed two controls: the combo used for filtering, with CR_CODE
                // as value, and the checkbox list that controls which currency columns the report
                // shows.
                _dsReportingCurrency = (DataSet)_blFC.GetAllFcRateType().GetMaster();
                if ((_dsReportingCurrency.Tables[0] != null) && (_dsReportingCurrency.Tables[0].Rows.Count > 0))
                {
                    ddl_Currency.DataSource = _dsReportingCurrency;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                }
                // The combo's position 0 is always "--All Currencies--", even when no currencies
                // were bound. GetSetvalue and btnPdf_Click take index 0 to mean no currency
                // filter.
                ddl_Currency.Items.Insert(0, (new RadComboBoxItem("--All Currencies--")));

                if ((_dsReportingCurrency.Tables[0] != null) && (_dsReportingCurrency.Tables[0].Rows.Count > 0))
                {
                    // In the checkbox list, the currency title serves as both text and value. Item
                    // 0 is then "as entered by user", so checkbox positions run one ahead of the
                    // currency rows.
                    ddl_Currency11.DataSource = _dsReportingCurrency.Tables[0];
                    ddl_Currency11.DataTextField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();//each listItem and text name
                    ddl_Currency11.DataValueField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();//each listItem and text valu
                    ddl_Currency11.SelectedIndex = 0;
                    ddl_Currency11.DataBind();
                }
                ddl_Currency11.Items.Insert(0, (new ListItem("as entered by user")));



                // Both period combos share the current year's period list, with CL_PER as the
                // value that Validates and GetSetvalue later convert to decimal.
                DataSet periodsds = (DataSet)vchr_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();
                ddl_PerFrom.DataSource = periodsds;
                ddl_PerFrom.DataValueField = "CL_PER";
                ddl_PerFrom.DataTextField = "CL_TITLE";
                ddl_PerFrom.DataBind();

                ddl_PerTo.DataSource = periodsds;
                ddl_PerTo.DataValueField = "CL_PER";
                ddl_PerTo.DataTextField = "CL_TITLE";
                ddl_PerTo.DataBind();

                // The upper bound defaults to the current period. The lower bound stays on the
                // first bound item.
                ddl_PerTo.SelectedValue = UXUtilities.Curr_Per.ToString();

                // Every range input starts disabled to match its unchecked checkbox, so none of
                // them feeds the filter until the user turns it on.
                txtFrom.Enabled = false;
                txtTo.Enabled = false;
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
                RDVchrdateFrom.Enabled = false;
                RDVchrdateTo.Enabled = false;
                RDModifyDateFrom.Enabled = false;
                RDModifyDateTo.Enabled = false;
                RDEntrydateFrom.Enabled = false;
                RDEntrydateTo.Enabled = false;



            }
        }

        /// <summary>
        /// Telerik raises this event when the grid needs data, for example on paging or filtering.
        /// It rebuilds the current page through the same routine Page_Load uses.
        /// </summary>
        protected void VouchrType_Discrete_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("VT_CODE", "VT_TITLE", VchrTypeGrid, vchr_BL);
        }


        /// <summary>
        /// Fetches one page of voucher types, using the grid's current page index and size and the
        /// filter text typed in the VT_CODE and VT_TITLE columns. It then puts a synthetic "All
        /// Voucher Type" row at the top of that page. The caller must still bind the grid, or let
        /// Telerik bind it in NeedDataSource.
        /// </summary>
        public void GridPopulationCustomPaging(String FilterColumnCode, String FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLVoucher _bls)
        {
            iSherp_Core.IEnvelope Envl = new iSherp_Core.Envelope();

            RadGrid grid = GridID;

            string filtercolumncode = FilterColumnCode;
            string filtercolumndescri = FilterColumnDescri;
            // FindByUniqueName needs grid columns whose unique names equal the passed column
            // names. CurrentFilterValue is the text typed in that column's filter box.
            string filtervaluecode = grid.MasterTableView.Columns.FindByUniqueName(filtercolumncode).CurrentFilterValue;
            string filtervaluedescri = grid.MasterTableView.Columns.FindByUniqueName(filtercolumndescri).CurrentFilterValue;
            int page_index = grid.CurrentPageIndex;
            int page_size = grid.PageSize;
            string userid = UXUtilities.User_ID;
            string Compcode = UXUtilities.CompanyCode;


            // The envelope's master holds a DataSet with a GL_VCHRTYPE table. Its detail holds the
            // total row count across all pages, which is cast to int below.
            Envl = _bls.GridPopulationResult(page_index, page_size, filtervaluecode, filtervaluedescri, userid, Compcode);
            DataSet countrdsGrid = (DataSet)Envl.GetMaster();
            int tablevelcount = (int)(Envl.GetDetail());
            DataTable dt = countrdsGrid.Tables["GL_VCHRTYPE"];

            DataRow dRow1;
            // The synthetic row fills each column with an empty string so that it has a value in
            // every field the grid might display.
            dRow1 = dt.NewRow();
            dRow1["VT_CODE"] = "****";
            dRow1["VT_TITLE"] = "All Voucher Type";

            dRow1["VT_AUTO_NO"] = string.Empty;
            dRow1["VT_INIT_AT_PER_END"] = string.Empty;
            dRow1["VT_DFLT_NARRATION"] = string.Empty;
            dRow1["VT_SHOW_VCHRNUMBER"] = string.Empty;
            dRow1["VT_DFLT_ACCOUNT"] = string.Empty;
            dRow1["VT_F2_DESC"] = string.Empty;

            dRow1["VT_F3_DESC"] = string.Empty;

            dRow1["VT_F4_DESC"] = string.Empty;

            dRow1["VT_F5_DESC"] = string.Empty;

            dRow1["VT_F6_DESC"] = string.Empty;

            dRow1["VT_F7_DESC"] = string.Empty;

            dRow1["VT_F8_DESC"] = string.Empty;

            dRow1["VT_F9_DESC"] = string.Empty;

            dRow1["VT_F10_DESC"] = string.Empty;

            dRow1["VT_F11_DESC"] = string.Empty;

            dRow1["VT_F12_DESC"] = string.Empty;

            dRow1["VT_F2_DESC_ARB"] = string.Empty;

            dRow1["VT_F3_DESC_ARB"] = string.Empty;

            dRow1["VT_F4_DESC_ARB"] = string.Empty;

            dRow1["VT_F5_DESC_ARB"] = string.Empty;

            dRow1["VT_F6_DESC_ARB"] = string.Empty;

            dRow1["VT_F7_DESC_ARB"] = string.Empty;

            dRow1["VT_F8_DESC_ARB"] = string.Empty;

            dRow1["VT_F9_DESC_ARB"] = string.Empty;

            dRow1["VT_F10_DESC_ARB"] = string.Empty;

            dRow1["VT_F11_DESC_ARB"] = string.Empty;

            dRow1["VT_F12_DESC_ARB"] = string.Empty;

            dRow1["VT_SHORT_NAME"] = string.Empty;

            dRow1["VTU_VERLVL"] = string.Empty;

            dRow1["VTU_USRID"] = string.Empty;
            dRow1["VT_ACTIVE"] = string.Empty;

            dRow1["VT_LINKSITE"] = string.Empty;
            dRow1["VT_SYSTYPE"] = string.Empty;
            // The row is added to the page just fetched, so every page shows "All Voucher Type"
            // first. On a page of 10 the grid lists 11 rows.
            dt.Rows.InsertAt(dRow1, 0);

            // With custom paging, VirtualItemCount is the total count from the business layer, not
            // the number of rows in dt. The pager can then offer every page while only one page is
            // loaded.
            grid.VirtualItemCount = tablevelcount;
            grid.AllowPaging = true;
            grid.AllowCustomPaging = true;
            grid.DataSource = dt;
        }

        /// <summary>
        /// When the box is ticked, the voucher-number bounds are enabled. When it is cleared, they
        /// are disabled and emptied, so stale numbers do not linger in the form.
        /// </summary>
        protected void CBVchrRange_CheckedChanged(object sender, EventArgs e)
        {
            if (CBVchrRange.Checked)
            {
                txtFrom.Enabled = true;
                txtTo.Enabled = true;
            }
            else
            {
                // Validates and GetSetvalue read these boxes only while CBVchrRange is checked.
                // Clearing them means that ticking the box again starts from empty text, which
                // Validates rejects as not numeric.
                txtFrom.Enabled = false;
                txtTo.Enabled = false;
                txtFrom.Text = "";
                txtTo.Text = "";
            }
        }

        protected void CBPeriodRange_CheckedChanged(object sender, EventArgs e)
        {
            if (CBPeriodRange.Checked)
            {
                ddl_PerFrom.Enabled = true;
                ddl_PerTo.Enabled = true;
            }
            else
            {
                // Unlike the other range handlers, this one only disables the combos. The selected
                // periods are kept and reused if the box is ticked again.
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
            }
        }

        protected void CBVchrDate_CheckedChanged(object sender, EventArgs e)
        {
            if (CBVchrDate.Checked)
            {
                RDVchrdateFrom.Enabled = true;
                RDVchrdateTo.Enabled = true;
            }
            else
            {
                RDVchrdateFrom.Enabled = false;
                RDVchrdateTo.Enabled = false;
                // Clearing the dates means that ticking the box again leaves SelectedDate null.
                // Validates then converts an empty string and reports the error until dates are
                // picked.
                RDVchrdateFrom.DbSelectedDate = "";
                RDVchrdateTo.DbSelectedDate = "";
            }
        }

        protected void CBEntryDate_CheckedChanged(object sender, EventArgs e)
        {
            if (CBEntryDate.Checked)
            {
                RDEntrydateFrom.Enabled = true;
                RDEntrydateTo.Enabled = true;
            }
            else
            {
                RDEntrydateFrom.Enabled = false;
                RDEntrydateTo.Enabled = false;
                RDEntrydateFrom.DbSelectedDate = "";
                RDEntrydateTo.DbSelectedDate = "";
            }
        }

        protected void CBMOdifyDate_CheckedChanged(object sender, EventArgs e)
        {
            if (CBMOdifyDate.Checked)
            {
                RDModifyDateFrom.Enabled = true;
                RDModifyDateTo.Enabled = true;
            }
            else
            {
                RDModifyDateFrom.Enabled = false;
                RDModifyDateTo.Enabled = false;
                RDModifyDateFrom.DbSelectedDate = "";
                RDModifyDateTo.DbSelectedDate = "";
            }
        }

        protected void ddl_Currency_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // SelectedIndex 0 is the "--All Currencies--" entry. In that case any checkbox item
            // whose value is "0" is disabled. Any other choice does nothing here.
            if (ddl_Currency.SelectedIndex.ToString() == "0")
            {
                ListItem zeroItem = ddl_Currency11.Items.FindByValue("0");
                if (zeroItem != null)
                {
                    zeroItem.Enabled = false;
                }
            }
            else
            {

            }
        }

        /// <summary>
        /// Returns false, and fills the message label, when no currency checkbox is ticked or when
        /// any ticked range is reversed. Each failed check overwrites the message, so only the last
        /// failure is shown. If any conversion throws, the error is logged and shown and the method
        /// returns false.
        /// </summary>
        public bool Validates()
        {
            bool flag = true;
            try
            {
                // Because item 0 ("as entered by user") counts as a selection, ticking only that
                // item passes this check.
                if (ddl_Currency11.Items.Cast<ListItem>().Count(dd => dd.Selected) > 0)
                {
                    flag = true;
                }
                else
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, " Atleast one currency must be selected ", iSherp_Core.MessageType.Failed);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    flag = false;
                }

                // The voucher-number bounds are compared as integers. For example, from "20" to
                // "5" fails because 20 > 5.
                if (CBVchrRange.Checked)
                {
                    string from = txtFrom.Text;
                    // Non-numeric or empty bounds throw FormatException. The catch below then
                    // sets flag to false.
                    int f3 = Convert.ToInt32(from);
                    string to = txtTo.Text;
                    int t3 = Convert.ToInt32(to);

                    if (f3 > t3)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, " You have specified an invalid range of voucher. Please enter valid voucher range. ", iSherp_Core.MessageType.Failed);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        flag = false;
                    }
                }

                if (this.CBPeriodRange.Checked)
                {
                    // Period values are compared as decimals, so the comparison is numeric rather
                    // than by text.
                    decimal f2 = Convert.ToDecimal(ddl_PerFrom.SelectedValue.ToString());
                    decimal t2 = Convert.ToDecimal(ddl_PerTo.SelectedValue.ToString());

                    if (f2 > t2)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, " Invalid range of periods", iSherp_Core.MessageType.Failed);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        flag = false;
                    }
                }

                if (this.CBVchrDate.Checked)
                {
                    // SelectedDate is turned into a string and parsed back, and only the Year
                    // parts are compared. For example, 2023-12-01 to 2024-01-01 passes because
                    // 2023 is not greater than 2024.
                    string f5 = RDVchrdateFrom.SelectedDate.ToString();
                    DateTime f4 = Convert.ToDateTime(f5);
                    int year1 = f4.Year;
                    string t5 = RDVchrdateTo.SelectedDate.ToString();
                    DateTime t4 = Convert.ToDateTime(t5);
                    int year2 = t4.Year;

                    if (year1 > year2)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, " You have specified an invalid range of Vouchers date. Please enter a valid range ", iSherp_Core.MessageType.Failed);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        flag = false;
                    }
                }

                if (this.CBEntryDate.Checked)
                {
                    string f7 = RDEntrydateFrom.SelectedDate.ToString();
                    DateTime f6 = Convert.ToDateTime(f7);
                    int year3 = f6.Year;
                    string t7 = RDEntrydateTo.SelectedDate.ToString();
                    DateTime t6 = Convert.ToDateTime(t7);
                    int year4 = t6.Year;

                    if (year3 > year4)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, " You have specified an invalid range of Entry date. Please enter a valid range ", iSherp_Core.MessageType.Failed);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        flag = false;
                    }
                }
                if (this.CBMOdifyDate.Checked)
                {
                    string f9 = RDModifyDateFrom.SelectedDate.ToString();
                    DateTime f8 = Convert.ToDateTime(f9);
                    int year5 = f8.Year;
                    string t9 = RDModifyDateTo.SelectedDate.ToString();
                    DateTime t8 = Convert.ToDateTime(t9);
                    int year6 = t8.Year;

                    if (year5 > year6)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, " You have specified an invalid range of Modified date. Please enter a valid range ", iSherp_Core.MessageType.Failed);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        flag = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every conversion error lands here, so an empty or malformed bound appears to the
                // user as the exception message, not as a range message.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Validates the options, fetches the rows, and when there are any, loads the report, sets
        /// every header, visibility and currency parameter, and sizes the page. The finished report
        /// is stored in Session, and a client script is started with its key. Errors are logged and
        /// shown on the message label.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet dts = new DataSet();
                // The level widths go into Session under "LevelWidth" before validation, so they
                // are stored even when validation fails.
                levelWidth = _bl.GetCOALevelsWidth();

                Session["LevelWidth"] = levelWidth;
                // When validation fails, nothing else runs, and the message set by Validates stays
                // on screen.
                bool validate = this.Validates();
                string currency = "";
                string currrncy = "";
                bool hideVchr = CBVchr.Checked;
                bool HideVchrType = CBVchrType.Checked;
                bool HidePeriod = CBPeriod.Checked;
                bool HideDate = CBDtate.Checked;
                string boolarry = "";
                int falscount = 0;
                if (validate)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    dts = GetSetvalue();
                    // If GetSetvalue caught an error, it returns a DataSet with no tables.
                    // Tables[0] then throws, and the catch below replaces the earlier message with
                    // this exception's message.
                    if (dts.Tables[0].Rows.Count > 0)
                    {
                        String reportpath = Server.MapPath("~/Reports/MainReports/ListOfDeletedVchr.rpt");
                        rd.Load(reportpath);
                        rd.SetDataSource(dts);
                        // When several rows are selected, the last one's code wins. "****" is
                        // shown in the header as "All".
                        foreach (GridDataItem item in VchrTypeGrid.SelectedItems)
                        {
                            getCode = (item.GetDataKeyValue("VT_CODE")).ToString();
                        }
                        if (getCode == "****")
                        {
                            value = "All";
                        }
                        else
                        {
                            value = getCode;
                        }



                        // The header label is the selected currency title. Index 0 means all
                        // currencies.
                        string ddl_Curr = ddl_Currency.SelectedIndex.ToString();

                        // Any index other than 0 takes the combo's text, so the header shows the
                        // selected currency title.
                        if (ddl_Curr == "0")
                        {
                            currency = "All Currencies";
                        }
                        else if (ddl_Curr != "0")
                        {
                            currency = ddl_Currency.SelectedItem.Text;
                        }
                        else if (ddl_Curr == "2")
                        {
                            currency = "USD";
                        }
                        else if (ddl_Curr == "3")
                        {
                            currency = "Pound";
                        }
                        else if (ddl_Curr == "4")
                        {
                            currency = "Euros";
                        }

                        // For example, type JV with currency USD gives "( Voucher Type : JV  ,
                        // USD)", which is passed as the voucherType parameter.
                        string allparametersvalues = "( Voucher Type : " + value + "  ,  " + currency + ")";

                        if (this.CBVchrRange.Checked)
                        {
                            string rangevalues = "( From Voucher " + txtFrom.Text + "  To " + txtTo.Text + ")";
                            rd.SetParameterValue("VchrRange", rangevalues);
                        }

                        if (this.CBPeriodRange.Checked)
                        {
                            string rangevalues = "( From Period " + ddl_PerFrom.Text + " " + currentyear + " To " + ddl_PerTo.Text + currentyear + ")";
                            rd.SetParameterValue("PeriodRange", rangevalues);
                        }
                        // The period and date parameters are set to either range text or an empty
                        // value (a single space for ModifyDate), so the report gets a value for
                        // each of them whether or not the box is ticked.
                        if (CBPeriodRange.Checked != true)
                        {
                            string rangevalues = "";
                            rd.SetParameterValue("PeriodRange", rangevalues);

                        }
                        if (this.CBVchrDate.Checked)
                        {
                            string vchrfromdate = RDVchrdateFrom.SelectedDate.Value.ToShortDateString();
                            string vchrtodate = RDVchrdateTo.SelectedDate.Value.ToShortDateString();
                            string rangevalues = "( From Voucher Date " + vchrfromdate + "  To " + vchrtodate + ")";
                            rd.SetParameterValue("vchrDate", rangevalues);
                        }
                        if (this.CBVchrDate.Checked != true)
                        {
                            string vchrdate = "";
                            rd.SetParameterValue("vchrDate", vchrdate);
                        }
                        if (this.CBEntryDate.Checked)
                        {
                            string entryfromdate = RDEntrydateFrom.SelectedDate.Value.ToShortDateString();
                            string entrytodate = RDEntrydateTo.SelectedDate.Value.ToShortDateString();
                            string rangevalues = "( From Entry Date " + entryfromdate + "  To " + entrytodate + ")";
                            rd.SetParameterValue("EntryrDate", rangevalues);
                        }
                        if (this.CBEntryDate.Checked != true)
                        {
                            string entrydate = "";
                            rd.SetParameterValue("EntryrDate", entrydate);
                        }
                        if (this.CBMOdifyDate.Checked)
                        {
                            string modifyfromdate = RDModifyDateFrom.SelectedDate.Value.ToShortDateString();
                            string modifytodate = RDModifyDateTo.SelectedDate.Value.ToShortDateString();
                            string rangevalues = "( From Modified Date " + modifyfromdate + "  To " + modifytodate + ")";
                            rd.SetParameterValue("ModifyDate", rangevalues);
                        }
                        if (this.CBMOdifyDate.Checked != true)
                        {
                            string entrydate = " ";
                            rd.SetParameterValue("ModifyDate", entrydate);
                        }


                        // The remaining parameters are passed straight from checkbox states and
                        // from values read when the page was built.
                        bool CheckedCreatedBy = CBCreatedBy.Checked;
                        bool checkeddelby = CBDeleted.Checked;
                        rd.SetParameterValue("CreatedBy", CheckedCreatedBy);
                        rd.SetParameterValue("DeletedBy", checkeddelby);
                        rd.SetParameterValue("Footer", version);
                        rd.SetParameterValue("siteCode", UXUtilities.SiteCode);
                        String userName = "User : " + User;
                        rd.SetParameterValue("User", userName);
                        rd.SetParameterValue("voucherType", allparametersvalues);
                        rd.SetParameterValue("currentyear", currentyear);
                        rd.SetParameterValue("HideVchr", hideVchr);
                        rd.SetParameterValue("HideVchrType", HideVchrType);
                        rd.SetParameterValue("HidePeriod", HidePeriod);
                        rd.SetParameterValue("HideDate", HideDate);
                        rd.SetParameterValue("ShowReference", CBRef.Checked);
                        rd.SetParameterValue("ShowCostCenter", CBCostC.Checked);
                        rd.SetParameterValue("ShowAnalysis", CBAna.Checked);
                        rd.SetParameterValue("ShowQuantity", CBQuantity.Checked);
                        rd.SetParameterValue("ShowSubLeder", CBSubLed.Checked);
                        rd.SetParameterValue("CBAna2", CBAna2.Checked);
                        rd.SetParameterValue("CBAna3", CBAna3.Checked);
                        rd.SetParameterValue("CBAna4", CBAna4.Checked);
                        rd.SetParameterValue("CBAna5", CBAna5.Checked);
                        // Select() returns every row of the table and ignores the RowFilter that
                        // GetSetvalue set on DefaultView, so all currency titles are joined here.
                        foreach (DataRow dRow in _dsReportingCurrency.Tables[0].Select())
                        {
                            string c5 = dRow["CR_TITLE"].ToString();
                            currrncy = currrncy + c5 + ",";
                        }
                        // Builds one true/false entry per checkbox item, including item 0 ("as
                        // entered by user"). falscount counts the ticked items.
                        for (int index = 0; index < ddl_Currency11.Items.Count; ++index)
                        {
                            if (ddl_Currency11.Items[index].Selected)
                            {
                                boolarry += "true,";
                                ++falscount;
                            }
                            else
                            {
                                boolarry += "false,";
                            }
                        }
                        // Removing the trailing comma from currrncy needs at least one currency
                        // row. With none, Remove gets -1 and throws, and the catch below reports
                        // it.
                        boolarry = boolarry.Remove(boolarry.Length - 1, 1);
                        currrncy = currrncy.Remove(currrncy.Length - 1);
                        string[] split = currrncy.Split(',');
                        var List2 = split.ToList();
                        // The title list is padded with "NoCurr" to at least 5 entries. For
                        // example, "AED,USD,EUR" becomes "AED,USD,EUR,NoCurr,NoCurr".
                        for (int i = split.Length; i < 5; i++)
                            List2.Add("NoCurr");
                        split = List2.ToArray();
                        string postCurrency = string.Join(",", split);
                        rd.SetParameterValue("Currencytitle", postCurrency);

                        string[] postBool = boolarry.Split(',');
                        var pstBool = postBool.ToList();
                        // The flag list is padded with "false" to at least 6 entries, one more
                        // than the title list because its first flag belongs to "as entered by
                        // user". For example, with 4 items of which the first and third are
                        // ticked, the result is "true,false,true,false,false,false".
                        for (int i = postBool.Length; i < 6; i++)
                            pstBool.Add("false");
                        postBool = pstBool.ToArray();
                        boolarry = string.Join(",", postBool);
                        rd.SetParameterValue("DisplayCurrency", boolarry);

                        // The page width starts at 827 and grows by 300 for each ticked currency
                        // item: 2 ticked gives 1427. Validates requires at least one ticked item,
                        // so the width here is at least 1127.
                        int size = 827;
                        size += falscount == 1 ? 300 : falscount * 300;
                        rd.SetParameterValue("TitleWidth", size > 827 ? 6000 : 6000);
                        var printerName = new PrinterSettings();

                        var currentPrinterSettings = new PrinterSettings();
                        printerName.PrinterName = currentPrinterSettings.PrinterName;
                        // If the printer name read from PrinterSettings equals that exact message
                        // text, the name "DummyCRPrinter" is used instead.
                        if (currentPrinterSettings.PrinterName == "Default printer is not set.") printerName.PrinterName = "DummyCRPrinter";

                        var pageSettings = new PageSettings(printerName);
                        // PaperSize takes its width and height in hundredths of an inch. A width
                        // above 827 selects a height of 850, so 1427 gives a 1427 by 850 page.
                        pageSettings.PaperSize = new PaperSize("PageSize", size, size <= 827 ? 1170 : 850);
                        pageSettings.PrinterResolution = new PrinterResolution();
                        pageSettings.Margins = new Margins(3, 2, 1, 1);
                        // Landscape follows the same test as the paper height, so any width above
                        // 827 is laid out in landscape.
                        pageSettings.Landscape = size > 827 ? true : false;

                        // configure to our own print options
                        rd.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        rd.PrintOptions.CopyFrom(printerName, pageSettings);
                        // A new GUID key keeps each generated report separate in Session. The same
                        // key is passed to the showAlert script call, and that call is the only
                        // place the key appears.
                        var reportKey = Guid.NewGuid().ToString();
                        Session[reportKey] = rd;

                        Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + reportKey + "');", true);
                    }
                    else
                    {
                        // An empty result shows the message without the error image, unlike the
                        // failure paths.
                        iSherp_Core.Utilities.SetMessage(lblMessage, "No record found", iSherp_Core.MessageType.Failed);
                        lblMessage.Visible = true;
                        imgerror.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }


        public DataSet GetSetvalue()
        {
            DataSet postDataSets = new DataSet();
            try
            {
                string filter = string.Empty;
                List<object> filtervalues = new List<object>();
                int paramcount = 0;

                string fromStr, toStr, Curr, CurrCode;
                // The period bounds are the combo values. Curr is the list position of the
                // selected currency.
                fromStr = ddl_PerFrom.SelectedValue.ToString();
                toStr = ddl_PerTo.SelectedValue.ToString();
                Curr = ddl_Currency.SelectedIndex.ToString();
                // When several rows are selected, the last one's code is used. With no selection,
                // value keeps whatever it held before.
                foreach (GridDataItem item in VchrTypeGrid.SelectedItems)
                {
                    value = (item.GetDataKeyValue("VT_CODE")).ToString();
                }

                // "****" is the synthetic "All Voucher Type" row, so it adds no type condition.
                if (value != "****")
                {
                    // paramcount++ is evaluated left to right inside each concatenation, so the
                    // numbers follow the order of the added values. For example, type V1 with
                    // periods 1 to 3 gives " (DVD_VCHR_TYPE =@0) and (DVD_VCHR_PER >=@1 and
                    // DVD_VCHR_PER <=@2)" with the values ["V1", 1, 3].
                    filter = filter + " (DVD_VCHR_TYPE =@" + paramcount++ + ")";
                    filtervalues.Add(value);
                }

                if (CBVchrRange.Checked)
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        // Each block checks whether filter is already non-empty to decide whether
                        // to prefix " and ". The voucher-number bounds are added as the raw text
                        // from the boxes.
                        filter += " and (DVD_VCHR_NO >=@" + paramcount++ + " and DVD_VCHR_NO <=@" + paramcount++ + ")";
                        filtervalues.Add(txtFrom.Text);
                        filtervalues.Add(txtTo.Text);

                    }
                    else
                    {
                        filter += "  (DVD_VCHR_NO >=@" + paramcount++ + " and DVD_VCHR_NO <=@" + paramcount++ + ")"; ;
                        filtervalues.Add(txtFrom.Text);
                        filtervalues.Add(txtTo.Text);

                    }
                }


                if (CBPeriodRange.Checked)
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter += " and (DVD_VCHR_PER >=@" + paramcount++ + " and DVD_VCHR_PER <=@" + paramcount++ + ")";
                        // Period bounds are the period values captured above, converted to
                        // decimal.
                        filtervalues.Add(Convert.ToDecimal(fromStr));
                        filtervalues.Add(Convert.ToDecimal(toStr));
                    }
                    else
                    {
                        filter += "  (DVD_VCHR_PER >=@" + paramcount++ + " and DVD_VCHR_PER <=@" + paramcount++ + ")"; ;
                        filtervalues.Add(Convert.ToDecimal(fromStr));
                        filtervalues.Add(Convert.ToDecimal(toStr));
                    }
                }

                if (CBVchrDate.Checked)
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter += " and (DVM_DT >=@" + paramcount++ + " and DVM_DT <=@" + paramcount++ + ")";
                        // The format pattern does not change a string argument, so this is the
                        // SelectedDate text parsed back to a DateTime. A null date gives an empty
                        // string, which throws.
                        filtervalues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDVchrdateFrom.SelectedDate.ToString())));
                        filtervalues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDVchrdateTo.SelectedDate.ToString())));
                    }
                    else
                    {
                        filter += "  (DVM_DT >=@" + paramcount++ + " and DVM_DT <=@" + paramcount++ + ")"; ;
                        filtervalues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDVchrdateFrom.SelectedDate.ToString())));
                        filtervalues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDVchrdateTo.SelectedDate.ToString())));

                    }
                }
                if (CBEntryDate.Checked)
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter += " and (DVM_CREATEDWHEN >=@" + paramcount++ + " and DVM_CREATEDWHEN <=@" + paramcount++ + ")";
                        filtervalues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDEntrydateFrom.SelectedDate.ToString())));
                        filtervalues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDEntrydateTo.SelectedDate.ToString())));
                    }
                    else
                    {
                        filter += "  (DVM_CREATEDWHEN >=@" + paramcount++ + " and DVM_CREATEDWHEN <=@" + paramcount++ + ")"; ;
                        filtervalues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDEntrydateFrom.SelectedDate.ToString())));
                        filtervalues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDEntrydateTo.SelectedDate.ToString())));
                    }

                }

                if (CBMOdifyDate.Checked)
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter += " and (DVM_MODIFIEDWHEN >=@" + paramcount++ + " and DVM_MODIFIEDWHEN <=@" + paramcount++ + ")";
                        filtervalues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDModifyDateFrom.SelectedDate.ToString())));
                        filtervalues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDModifyDateTo.SelectedDate.ToString())));
                    }
                    else
                    {
                        filter += "  (DVM_MODIFIEDWHEN >=@" + paramcount++ + " and DVM_MODIFIEDWHEN <=@" + paramcount++ + ")"; ;
                        filtervalues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDModifyDateFrom.SelectedDate.ToString())));
                        filtervalues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDModifyDateTo.SelectedDate.ToString())));
                    }
                }

                // Curr is the combo's list index, and "0" is "--All Currencies--". Any other index
                // adds a condition on the currency code.
                if (Curr != "0")
                {
                    // Single quotes in the title are doubled so the RowFilter expression stays
                    // valid. The code is taken from the first matching row, so the title must
                    // match one currency row.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text.Replace("'", "''") + "'";
                    DataTable dtLeadSum = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                    CurrCode = dtLeadSum.Rows[0]["CR_CODE"].ToString();
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter += " and (DVD_CURR_CODE =@" + paramcount++ + ")";

                        filtervalues.Add(CurrCode);
                    }
                    else
                    {
                        filter += " (DVD_CURR_CODE =@" + paramcount++ + ")";

                        filtervalues.Add(CurrCode);
                    }
                }





                // With no conditions, the query that takes no filter is used instead of passing an
                // empty filter string.
                if (filter != "")
                {
                    postDataSets = (DataSet)PS_rptCA.RptListOfDeletedVchr(filter, filtervalues.ToArray()).GetMaster();
                }
                else
                {
                    postDataSets = (DataSet)PS_rptCA.RptListOfDeletedVchrWithoutSE().GetMaster();
                }

                // The first table is renamed before btnPdf_Click passes the DataSet to the report
                // as its data source.
                if (postDataSets != null && postDataSets.Tables.Count > 0)
                    postDataSets.Tables[0].TableName = "RptDeletedVchr";
            }
            catch (Exception ex)
            {
                // After an error, postDataSets is still the new empty DataSet from the start of
                // the method, so callers get a DataSet with no tables rather than null.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return postDataSets;
        }
    }
}

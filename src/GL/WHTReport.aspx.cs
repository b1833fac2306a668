/*
 * An ASP.NET Web Forms page that collects criteria for a withholding tax report, turns them into a
 * filter with numbered @n placeholders and a matching argument list, and renders the result with
 * Crystal Reports. On the first request, Page_Load sets default dates and fills the currency
 * combo, keeping that currency DataSet in ViewState for later lookups. The radio lists and
 * checkboxes switch criteria inputs on and off, and the WHT type grid fetches one page at a time
 * through GridPopulationCustomPaging. When the PDF button is clicked, Validates runs, then
 * GetSetvalue, and then the loaded report document is stored in Session under a new GUID that is
 * handed to a browser script. The startDate and endDate fields both hold the moment the page
 * object was created; they serve as default dates and as the current-year bounds for validation.
 */
#region NameSpaces
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Linq;
using System.Collections.Generic;
using Telerik.Web.UI;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using iSherp_Core.GL.Reports.Main_Reports;
using iSherp_Core;
using iSherp_Core.GL;
using AjaxControlToolkit;
using System.Data.SqlClient;
using System.ServiceModel;
using alroRex.UserControls.CheckLists;
using GLSetup;
using GLSetup.Reports.Main_Reports;

#endregion

namespace alroRex.GL
{
    #region Class Decration
    public partial class WHTReport : System.Web.UI.Page
    {

        #region Global Declaration

        public static string MASKING_PRE;

        #region Business Login

        /// <summary>
        /// Business objects are created for each page instance: _bls serves pages of WHT types to
        /// the grid, _blFC lists currencies, and WH runs the report query built by GetSetvalue.
        /// </summary>
        IBLWithHoldingTax _bls = new GLSetup.WithHoldingTax();
        IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        IBLRptWHTReport WH = new GLSetup.Reports.Main_Reports.RptWHTReport();

        #endregion

        #region Crystal Report
        /// <summary>
        /// A new report document is made for each request; btnPdf_Click loads the .rpt into it,
        /// sets its parameters and leaves it in Session for the browser to fetch.
        /// </summary>
        ReportDocument rd = new ReportDocument();
        /// <summary>
        /// These are read from UXUtilities when the page object is constructed and are passed to
        /// the report as the Footer, User and sitecode parameters.
        /// </summary>
        string version = UXUtilities.RptYearEndFooter;
        string User = UXUtilities.User;
        string sitecode = UXUtilities.SiteCode;
        /// <summary>
        /// Both fields hold the same instant, so in Validates year3 and year4 are equal; for
        /// example, if the page is built in 2024, every chosen date has to fall in 2024.
        /// </summary>
        DateTime startDate = System.DateTime.Now;
        DateTime endDate = System.DateTime.Now;
        #endregion


        #endregion

        #region Event Handler

        /// <summary>
        /// Event subscriptions on controls don't survive a postback, so the account picker handlers
        /// are attached again during init on every request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();

        /// <summary>
        /// Each picker raises setvalue when an account is chosen, and its handler copies that
        /// account's title into the text box beside it.
        /// </summary>
        private void addEventHandlers()
        {          
            ChartOfAccountCheckListFrom.setvalue += VD_CODE_TextChangedFrom;
            ChartOfAccountCheckListTo.setvalue += VD_CODE_TextChangedTo;
        }

        private void VD_CODE_TextChangedTo(object sender, EventArgs e)
        {
            // The sender is cast with as, so obj is null if the event comes from another control
            // type, and reading Coa_title would then throw.
            ChartOfAccountCheckList obj = sender as ChartOfAccountCheckList;
            RBCOATo.Text = obj.Coa_title;
            RadTextBox txt = (RadTextBox)this.FindControl("RBCOATo");
        }
        private void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            ChartOfAccountCheckList obj = sender as ChartOfAccountCheckList;
            RBCOAFrom.Text = obj.Coa_title;
            RadTextBox txt = (RadTextBox)this.FindControl("RBCOAFrom");
        }



        #endregion

        #region Private Sub

        /// <summary>
        /// This part runs on every request: it sets the master page caption, shows the content
        /// column and selects the module menus and groups.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {


            HtmlGenericControl _divCaption = (HtmlGenericControl)Master.FindControl("contenttitle");//Page Title
            _divCaption.InnerText = "WHT Report";

            HtmlGenericControl _div = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _div.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 5, 16);//Set the Module Menu
            UXUtilities.ShowGroups(Master, 0);


            // Defaults are set only on the first GET, so values the user enters survive postbacks.
            // Both pay dates start at today, and the inputs start in the state for a pay-date
            // range with no account or cheque limits.
            if (IsPostBack == false)
            {

        
                RDPayDateFrom.DbSelectedDate = startDate;
                RDPayDateTo.DbSelectedDate = endDate;

                //Load ReportCurrency
                _dsReportingCurrency = (DataSet)_blFC.GetAllFcRateType().GetMaster();
                // The combo is bound only when the first table has rows; otherwise it stays
                // unbound. The DataSet is kept in ViewState either way so GetSetvalue can map the
                // selected title back to CR_CODE.
                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = _dsReportingCurrency;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                }

                //Print Query State Selection
                TxtFromIssue.Enabled = false;
                TxtToIssue.Enabled = false;
                RBCOAFrom.Enabled = false;
                RBCOATo.Enabled = false;
                // modalEnabled(false) keeps the account pickers from opening until RBSupplier
                // selects a range.
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);

                RDDueDateFrom.Enabled = false;
                RDDueDateTo.Enabled = false;
                RDPayDateFrom.Enabled = true;
                RDPayDateTo.Enabled = true;

            }

        }


        #endregion

        #region  Grid Population

        /// <summary>
        /// The DataSet is kept in ViewState so it survives postbacks, and the getter returns null
        /// if it was never set. The currency filter in GetSetvalue dereferences it, so a missing
        /// value surfaces there as an error message.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get { if (ViewState["_dsReportingCurrency"] != null) return (DataSet)ViewState["_dsReportingCurrency"]; else return null; }
            set { ViewState["_dsReportingCurrency"] = value; }
        }

        #endregion

        #region WHT Report Criteria

        /// <summary>
        /// Cheque numbers are editable only while the box is ticked; unticking also blanks them, so
        /// ticking again starts empty. GetSetvalue and Validates read them only when the box is
        /// ticked.
        /// </summary>
        protected void CBChequeIssue_CheckedChanged(object sender, EventArgs e)
        {
            if (CBChequeIssue.Checked)
            {
                TxtFromIssue.Enabled = true;
                TxtToIssue.Enabled = true;
            }
            else
            {
                TxtFromIssue.Enabled = false;
                TxtToIssue.Enabled = false;
                TxtFromIssue.Text = "";
                TxtToIssue.Text = "";
            }

        }

        /// <summary>
        /// Value "0" picks a pay-date range and "1" a due-date range. Only the active pair stays
        /// enabled and the other pair is cleared, matching the pair that Validates and GetSetvalue
        /// read for the same selection.
        /// </summary>
        protected void RBRangeOF_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBRangeOF.SelectedValue == "0")
            {
                RDPayDateFrom.Enabled = true;
                RDPayDateTo.Enabled = true;
                RDDueDateFrom.Enabled = false;
                RDDueDateTo.Enabled = false;
                RDDueDateFrom.DbSelectedDate = "";
                RDDueDateTo.DbSelectedDate = "";
            }
            else if (RBRangeOF.SelectedValue == "1")
            {

                RDDueDateFrom.Enabled = true;
                RDDueDateTo.Enabled = true;
                RDPayDateFrom.Enabled = false;
                RDPayDateTo.Enabled = false;
                RDPayDateFrom.DbSelectedDate = "";
                RDPayDateTo.DbSelectedDate = "";
            }


        }

        /// <summary>
        /// Value "0" means no account limit: the pickers are disabled and both the codes and titles
        /// are cleared. Value "1" enables them so a from/to account range can be chosen.
        /// </summary>
        protected void RBSupplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBSupplier.SelectedValue == "0")
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                RBCOAFrom.Enabled = false;
                RBCOATo.Enabled = false;
                RBCOAFrom.Text = "";
                RBCOATo.Text = "";
                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListTo.Text = "";
            }
            else if (RBSupplier.SelectedValue == "1")
            {
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
                RBCOAFrom.Enabled = true;
                RBCOATo.Enabled = true;
            }
        }

        #endregion

        #region WHT Service

        /// <summary>
        /// RadGrid raises this event whenever it needs data, such as on first bind, on paging and
        /// on filtering; it is passed the code and description column names used for filtering.
        /// </summary>
        protected void SuppliyTypeGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", SuppliyTypeGrid, _bls);

        }

        #endregion

        #region Grid Populator

        /// <summary>
        /// The current filter text of the two named columns and the page position are read from the
        /// grid, and only that page is requested from the business object. The envelope's master is
        /// the page's DataSet and its detail is the total row count. FindByUniqueName returns null
        /// for an unknown column name, which makes the filter read throw.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLWithHoldingTax _bls)
        {
            IEnvelope _IEnvelope = new Envelope();
            RadGrid _RadGridCurrentGrid = GridID;
            string FilterColumnNameCode = FilterColumnCode;
            string FilterColumnNameDescri = FilterColumnDescri;
            string FilterColumnValueCode = _RadGridCurrentGrid.MasterTableView.Columns.FindByUniqueName(FilterColumnNameCode).CurrentFilterValue;
            string FilterColumnValueDescri = _RadGridCurrentGrid.MasterTableView.Columns.FindByUniqueName(FilterColumnNameDescri).CurrentFilterValue;
            int CurrentPageIndex = _RadGridCurrentGrid.CurrentPageIndex;
            int PageSize = _RadGridCurrentGrid.PageSize;
            _IEnvelope = _bls.GridPopulationResult(CurrentPageIndex, PageSize, FilterColumnValueCode, FilterColumnValueDescri);
            DataSet ds = (DataSet)_IEnvelope.GetMaster();
            int vCnt = (int)_IEnvelope.GetDetail();
            // With custom paging, VirtualItemCount lets the pager span every row while only one
            // page is bound; for example, a count of 45 with PageSize 10 shows 5 pages, and page
            // index 2 asks for that third page.
            _RadGridCurrentGrid.VirtualItemCount = vCnt;
            _RadGridCurrentGrid.AllowPaging = true;
            _RadGridCurrentGrid.AllowCustomPaging = true;
            _RadGridCurrentGrid.DataSource = ds;

        }

        #endregion

        #region Get Value

        public DataSet GetSetvalue()
        {
            DataSet ds = new DataSet();

            try
            {
                string _criteria = string.Empty;
                List<object> _args = new List<object>();
                int count = 0;
                string SuppliytypeCode = "";
                string checkedSO = "";
                string concatSO = "";
                string checkitem = "";
                string[] Words;
                string COACodeFrom = ChartOfAccountCheckListFrom.Text;
                string COACodeTo = ChartOfAccountCheckListTo.Text;

                // Hyphens are stripped from the picker codes before the codes are used as the
                // SUP_BANKACCCODE bounds.
                string Supplierfromcode = COACodeFrom.Replace("-", string.Empty);
                string suppliertocode = COACodeTo.Replace("-", string.Empty);


                /*$$$$$$$$$$$$To Add SUPPLIER Checkbox column values $$$$$$$$$$$*/


                foreach (GridDataItem item in SuppliyTypeGrid.MasterTableView.Items)
                {
                    var Checkbox = item.FindControl("CheckBox1") as CheckBox;
                    if (Checkbox != null && Checkbox.Checked)
                    {
                        // For each ticked row, one OR term and one code are appended. With two
                        // ticked types X and Y, checkedSO becomes "CWD_WHT_TYPE =@0 OR
                        // CWD_WHT_TYPE =@1 OR " and checkitem becomes "X,Y".
                        SuppliytypeCode = item.GetDataKeyValue("ST_CODE").ToString();
                        checkedSO = checkedSO + "CWD_WHT_TYPE =@" + count++ + " OR ";
                        concatSO = concatSO + SuppliytypeCode + ",";
                        // checkitem is rebuilt on each match as concatSO without its trailing
                        // comma.
                        checkitem = concatSO.Length > 0 ? concatSO.Remove(concatSO.Length - 1, 1) : string.Empty;
                    }

                }

                // When nothing is ticked, checkitem is empty and Split gives one empty element,
                // but result is then empty too, so nothing from Words is added.
                Words = checkitem.Split(',');
                // Removing the last three characters drops the trailing "OR " and leaves
                // "CWD_WHT_TYPE =@0 OR CWD_WHT_TYPE =@1 ", whose trailing space is harmless inside
                // the parentheses.
                var result = checkedSO.Length > 0 ? checkedSO.Remove(checkedSO.Length - 3, 3) : string.Empty;

                if (result != "")
                {
                    if (!string.IsNullOrEmpty(_criteria))
                    {
                        _criteria += "and(" + result + ")";
                        // Words holds the codes in the order their placeholders were numbered, so
                        // adding them first keeps @0 to @(n-1) aligned with _args.
                        _args.AddRange(Words);
                    }
                    else
                    {
                        _criteria += "(" + result + ")";
                        _args.AddRange(Words);
                    }
                }

                //  Bypaydate

                if (RBRangeOF.SelectedValue == "0")
                {
                    // The pay-date bounds on CHQ_DT are inclusive. The two count++ calls are
                    // evaluated left to right, so with two types ticked the from date is @2 and
                    // the to date is @3, matching the order of the Add calls.
                    if (!string.IsNullOrEmpty(_criteria))
                    {
                        _criteria += " and (CHQ_DT >=@" + count++ + " and CHQ_DT <=@" + count++ + ")";
                        // A format spec has no effect on a string argument, so this re-parses the
                        // picker's date text in the current culture. An empty SelectedDate gives
                        // "", which Convert.ToDateTime rejects, and the catch below handles it.
                        _args.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDPayDateFrom.SelectedDate.ToString())));
                        _args.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDPayDateTo.SelectedDate.ToString())));
                    }

                    else
                    {
                        _criteria += "  (CHQ_DT >=@" + count++ + " and CHQ_DT <=@" + count++ + ")";
                        _args.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDPayDateFrom.SelectedDate.ToString())));
                        _args.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDPayDateTo.SelectedDate.ToString())));

                    }

                }

                else if (RBRangeOF.SelectedValue == "1")
                {
                    if (!string.IsNullOrEmpty(_criteria))
                    {
                        // This is the same scheme as the pay-date branch, but on CHQ_DUEDATE,
                        // using the due-date pickers enabled by RBRangeOF value "1".
                        _criteria += " and (CHQ_DUEDATE >=@" + count++ + " and CHQ_DUEDATE <=@" + count++ + ")";
                        _args.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDueDateFrom.SelectedDate.ToString())));
                        _args.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDueDateTo.SelectedDate.ToString())));
                    }

                    else
                    {
                        _criteria += "  (CHQ_DUEDATE >=@" + count++ + " and CHQ_DUEDATE <=@" + count++ + ")";
                        _args.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDueDateFrom.SelectedDate.ToString())));
                        _args.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDueDateTo.SelectedDate.ToString())));

                    }

                }


                if (RBSupplier.SelectedValue == "1")
                {
                    if (!string.IsNullOrEmpty(_criteria))
                    {
                        // The supplier bounds are the hyphen-stripped account codes, passed as
                        // strings.
                        _criteria += " and (SUP_BANKACCCODE  >=@" + count++ + " and SUP_BANKACCCODE <=@" + count++ + ")";
                        _args.Add(Supplierfromcode);
                        _args.Add(suppliertocode);
                    }

                    else
                    {
                        _criteria += "  (SUP_BANKACCCODE  >=@" + count++ + " and SUP_BANKACCCODE <=@" + count++ + ")";
                        _args.Add(Supplierfromcode);
                        _args.Add(suppliertocode);
                    }

                }

                if (CBChequeIssue.Checked)
                {
                    if (!string.IsNullOrEmpty(_criteria))
                    {
                        // The cheque numbers are passed as the raw text. Validates has already
                        // checked that they parse as Int32 values with from not greater than to.
                        _criteria += " and (CHQ_BANKCHQUENO >=@" + count++ + " and CHQ_BANKCHQUENO <=@" + count++ + ")";
                        _args.Add(TxtFromIssue.Text);
                        _args.Add(TxtToIssue.Text);
                    }

                    else
                    {
                        _criteria += "  (CHQ_BANKCHQUENO >=@" + count++ + " and CHQ_BANKCHQUENO <=@" + count++ + ")";
                        _args.Add(TxtFromIssue.Text);
                        _args.Add(TxtToIssue.Text);

                    }

                }

                string currency = "";

                // A selected value of "0" adds no currency filter. Otherwise the cached currency
                // table is filtered by the selected title, with quotes doubled for the RowFilter
                // literal, and CR_CODE is taken from the first match. If no row matches, Rows[0]
                // throws into the catch.
                if (ddl_Currency.SelectedValue.ToString() != "0")
                {
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text.Replace("'", "''") + "'";
                    DataTable _dtCurrency = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                    currency = _dtCurrency.Rows[0]["CR_CODE"].ToString();

                    if (!string.IsNullOrEmpty(_criteria))
                    {
                        _criteria += " and (CHQ_CURR_CODE =@" + count++ + ")";
                        _args.Add(currency);
                    }

                    else
                    {
                        _criteria += " (CHQ_CURR_CODE =@" + count++ + ")";
                        _args.Add(currency);
                    }
                }

                // The table is renamed so that btnPdf_Click can tell a real result, which has a
                // table named RptWHTReport, from the empty DataSet returned on failure.
                ds = (DataSet)WH.RptWHT(_criteria, _args.ToArray()).GetMaster();

                if (ds != null && ds.Tables.Count > 0)
                    ds.Tables[0].TableName = "RptWHTReport";



            }

            catch (System.Exception ex)
            {
                // On failure the message is shown here, and the empty ds declared at the top is
                // returned.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return ds;

        }

        #endregion

        #region Document Generator

        /// <summary>
        /// Steps run in this order: validate, fetch data, load the .rpt, set every report
        /// parameter, then store the document in Session and register a startup script. Validates
        /// and GetSetvalue write their own messages to lblMessage.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {

                DataSet pdsGrid = new DataSet();
                string SortCriteria = "";
                string Suppliyname = "";
                string SuppliyType = "";
                string Suppliy = "";
                bool pPrintPayee = CBPayee.Checked;

                string pSortCriteria = RBSortCriteria.SelectedValue.ToString();
                bool pDescending = CBDescending.Checked;
                bool Separate = CBSepratePage.Checked;
                

                // When validation fails, Validates has already shown its message and nothing more
                // happens.
                bool blValidates = Validates();
                if (blValidates == true)
                {

                    // Messages left by an earlier postback are cleared before the new attempt.
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;

                    pdsGrid = GetSetvalue();
                    // DataViewSettingCollectionString lists the DataSet's table names, so this is
                    // true only when GetSetvalue reached its rename step.
                    if (pdsGrid.DefaultViewManager.DataViewSettingCollectionString.Contains("RptWHTReport") == true)
                    {
                        if (pdsGrid.Tables[0].Rows.Count > 0)
                        {
                            string RptName = "RptWHTReport";
                            string path = Server.MapPath("~/Reports/MainReports/" + RptName + ".rpt");
                            // The data has to be attached after Load and before the parameters are
                            // set on the same document.
                            rd.Load(path);
                            rd.SetDataSource(pdsGrid);



                            // Payment parameters

                            if (RBRangeOF.SelectedValue == "0")
                            {
                                // Validates has already required both pay dates in this mode, so
                                // .Value is present. The label has the form "( From Payment Date
                                // d1  To d2)", using short dates in the current culture.
                                if (RDPayDateFrom.SelectedDate.Value.ToShortDateString() != "" || RDPayDateTo.SelectedDate.Value.ToShortDateString() != "")
                                {
                                    string s = RDPayDateFrom.SelectedDate.Value.ToShortDateString();
                                    string t = RDPayDateTo.SelectedDate.Value.ToShortDateString();

                                    string paymentDateText = "( From Payment Date " + s + "  To " + t + ")";
                                    rd.SetParameterValue("PaymentDate", paymentDateText);
                                }
                            }


                            else if (RBRangeOF.SelectedValue != "1" && (!RDPayDateFrom.SelectedDate.HasValue || !RDPayDateTo.SelectedDate.HasValue))
                            {

                                string paymentDateText = " ";
                                rd.SetParameterValue("PaymentDate", paymentDateText);

                            }

                            //Due Date parameters
                            else if (RBRangeOF.SelectedValue == "1")
                            {
                                // Due-date mode fills the same PaymentDate parameter with the same
                                // "From Payment Date" wording, built from the due-date pickers.
                                if (RDDueDateFrom.SelectedDate.Value.ToShortDateString() != "" || RDDueDateTo.SelectedDate.Value.ToShortDateString() != "")
                                {
                                    string s = RDDueDateFrom.SelectedDate.Value.ToShortDateString();
                                    string t = RDDueDateTo.SelectedDate.Value.ToShortDateString();

                                    string paymentDateText = "( From Payment Date " + s + "  To " + t + ")";
                                    rd.SetParameterValue("PaymentDate", paymentDateText);
                                }
                            }
                            else if (RDDueDateFrom.SelectedDate.Value.ToShortDateString() == "" || RDPayDateTo.SelectedDate.Value.ToShortDateString() == "")
                            {
                                string paymentDateText = " ";
                                rd.SetParameterValue("PaymentDate", paymentDateText);
                            }

                            // The raw selection is also passed below as sortCriteria; this text is
                            // only the report title, and it stays empty for any other value.
                            if (RBSortCriteria.SelectedValue == "0")
                            {
                                SortCriteria = "Withholding Tax Report ( Supplier-Wise )";

                            }
                            if (RBSortCriteria.SelectedValue == "1")
                            {
                                SortCriteria = "Withholding Tax Report ( Date-Wise )";

                            }

                            // The grid is walked again to join the descriptions of ticked types,
                            // such as "A,B", for the STCode parameter. GetDataKeyValue reads only
                            // fields listed in the grid's DataKeyNames.
                            foreach (GridDataItem item in SuppliyTypeGrid.MasterTableView.Items)
                            {
                                var Checkbox = item.FindControl("CheckBox1") as CheckBox;
                                if (Checkbox != null && Checkbox.Checked)
                                {
                                    Suppliy = item.GetDataKeyValue("ST_DESC").ToString();
                                    Suppliyname = Suppliyname + Suppliy + ",";
                                    SuppliyType = Suppliyname.Length > 0 ? Suppliyname.Remove(Suppliyname.Length - 1, 1) : string.Empty;
                                }
                            }

                            // Each name has to match a parameter defined in RptWHTReport.rpt;
                            // Crystal throws on an unknown name, and the catch below reports it.
                            rd.SetParameterValue("STCode", SuppliyType);
                            rd.SetParameterValue("SortPara", SortCriteria);
                            rd.SetParameterValue("Footer", version);
                            rd.SetParameterValue("User", User);
                            rd.SetParameterValue("printpayee", pPrintPayee);
                            rd.SetParameterValue("sitecode", sitecode);
                            rd.SetParameterValue("sortCriteria", pSortCriteria);
                            rd.SetParameterValue("descending", pDescending);
                            rd.SetParameterValue("singlerecord", Separate);

                            // A fresh GUID per report keeps documents from separate clicks in the
                            // same session from overwriting each other, and the browser-side
                            // showAlert function receives this key.
                            string FileName = System.Guid.NewGuid().ToString();
                            Session[FileName] = rd;

                            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + FileName + "');", true);

                        }
                        else
                        {
                            // The query ran but returned no rows.
                            Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                    }
                    else
                    {
                        // No RptWHTReport table exists, which happens when GetSetvalue failed and
                        // returned its empty DataSet.
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }





                }





            }
            catch (Exception ex)
            {
                // Exceptions from loading the report or setting parameters end here, and no
                // Session entry or script is registered.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Every check runs even after one fails, and each failure sets retVal to false and
        /// overwrites lblMessage, so only the last failed check's text is shown. If a conversion
        /// throws, the exception is logged and whatever retVal holds at that point is returned.
        /// </summary>
        private bool Validates()
        {
            bool retVal = true;
            // SelectedDate is a nullable DateTime whose ToString gives "" when no date is picked;
            // that empty string is the test used below.
            string RDPayDateFrom_1 = RDPayDateFrom.SelectedDate.ToString();
            string RDPayDateTo_1 = RDPayDateTo.SelectedDate.ToString();
            string RDDueDateFrom_1 = RDDueDateFrom.SelectedDate.ToString();
            string RDDueDateTo_1 = RDDueDateTo.SelectedDate.ToString();

            try
            {
                if (RBRangeOF.SelectedValue == "0")
                {
                    if (RDPayDateFrom_1 == "" || RDPayDateTo_1 == "")
                    {
                        Utilities.SetMessage(lblMessage, " Please enter a valid Payment date ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        retVal = false;
                    }

                    if (RDPayDateFrom_1 != "" && RDPayDateTo_1 != "")
                    {
                        string dtFrom = RDPayDateFrom.SelectedDate.ToString();
                        DateTime dtfrom = Convert.ToDateTime(dtFrom);
                        int year1 = dtfrom.Year;


                        string dtTo = RDPayDateTo.SelectedDate.ToString();
                        DateTime dtto = Convert.ToDateTime(dtTo);
                        int year2 = dtto.Year;


                        int year3 = startDate.Year;
                        int year4 = endDate.Year;

                        // Ordering is checked on years alone, so 10 March to 1 February of the
                        // same year passes this check.
                        if (year1 > year2)
                        {
                            Utilities.SetMessage(lblMessage, " Invalid Payment date range ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            retVal = false;
                        }

                        // Because year3 and year4 are both the year the page was built, a range
                        // from 31 Dec 2023 to 5 Jan 2024 checked in 2024 fails here.
                        if (year1 < year3 || year1 > year4)
                        {
                            Utilities.SetMessage(lblMessage, " Pay Date range should lie in current year ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            retVal = false;
                        }

                        if (year2 < year3 || year2 > year4)
                        {
                            Utilities.SetMessage(lblMessage, " Pay Date range should lie in current year ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            retVal = false;
                        }

                    }
                }

                else if (RBRangeOF.SelectedValue == "1")
                {
                    // This mirrors the pay-date checks for due-date mode, with the same year-only
                    // ordering and current-year rule.
                    if (RDDueDateFrom_1 == "" || RDDueDateTo_1 == "")
                    {
                        Utilities.SetMessage(lblMessage, " Please enter a valid Due date ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        retVal = false;
                    }



                    if (RDDueDateFrom_1 != "" && RDDueDateTo_1 != "")
                    {
                        string dtFrom = RDDueDateFrom.SelectedDate.ToString();
                        DateTime dtfrom = Convert.ToDateTime(dtFrom);
                        int year1 = dtfrom.Year;


                        string dtTo = RDDueDateTo.SelectedDate.ToString();
                        DateTime dtto = Convert.ToDateTime(dtTo);
                        int year2 = dtto.Year;


                        int year3 = startDate.Year;
                        int year4 = endDate.Year;

                        if (year1 > year2)
                        {
                            Utilities.SetMessage(lblMessage, " Invalid Due date range ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            retVal = false;
                        }

                        if (year1 < year3 || year1 > year4)
                        {
                            Utilities.SetMessage(lblMessage, " Due Date range should lie in current year ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            retVal = false;
                        }

                        if (year2 < year3 || year2 > year4)
                        {
                            Utilities.SetMessage(lblMessage, " Due Date range should lie in current year ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            retVal = false;
                        }

                    }

                }

                //condition for 0 selection of WHT Type

                var count = SuppliyTypeGrid.MasterTableView.Items.Cast<GridDataItem>().Count(r => ((CheckBox)r.FindControl("CheckBox1")).Checked);

                // Only rows in the grid's current Items are counted, and the same rows are read in
                // GetSetvalue. The cast assumes every row has a CheckBox1 and throws otherwise.
                if (count == 0)
                {
                    Utilities.SetMessage(lblMessage, " You have not selected any WHT Type ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    retVal = false;
                }




                // A range of accounts needs both picker codes filled in.
                if (RBSupplier.SelectedValue == "1")
                {
                    if (ChartOfAccountCheckListFrom.Text == "" || ChartOfAccountCheckListTo.Text == "")
                    {
                        Utilities.SetMessage(lblMessage, " Enter valid supplier code  ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        retVal = false;
                    }
                }

                // Both cheque numbers are required and must parse as Int32; non-numeric or
                // too-large text throws into the catch. For example, a from value of 120 and a to
                // value of 100 is rejected as a reversed range.
                if (CBChequeIssue.Checked)
                {
                    if (TxtFromIssue.Text == "" || TxtToIssue.Text == "")
                    {
                        Utilities.SetMessage(lblMessage, " You have specified an invalid issued cheque no ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        retVal = false;
                    }

                    else if (TxtFromIssue.Text != "" || TxtToIssue.Text != "")
                    {
                        int Frmissu = System.Convert.ToInt32(TxtFromIssue.Text);
                        int Toissu = System.Convert.ToInt32(TxtToIssue.Text);

                        if (Frmissu > Toissu)
                        {
                            Utilities.SetMessage(lblMessage, " From issued cheque no can not be greater than To issued cheque no ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            retVal = false;
                        }
                    }





                }




            }
            catch (Exception Ex)
            {
                // Only the exception is logged here, and no message is set.
                ErrorLogger.AddError(Ex);
            }
            return retVal;
        }



        #endregion


    }



    #endregion
}

/*
 * Builds a withholding-tax statement report page. On first load it fills a custom-paged grid of
 * WHT types, keeps the currency list in view state, binds two currency combo boxes and sets a
 * default date range. The PDF button handler checks the dates and then calls SeaExpStatement. That
 * method turns the dates, the optional currency and the checked grid rows into two parameterised
 * WHERE clauses for the business layer. A non-empty result is bound to a Crystal report with
 * caption and option parameters, then stored in session under a new GUID that is handed to client
 * script.
 */
#region WHT Statement

#region NameSpaces

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using CrystalDecisions.CrystalReports.Engine;
using System.Collections.Generic;
using Telerik.Web.UI;
using iSherp_Core;
using iSherp_Core.GL;
using GLSetup;
using iSherp_Core.GL.Reports.Main_Reports;
using GLSetup.Reports.Main_Reports;

#endregion

namespace alroRex.GL
{
    public partial class Statement_152 : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer currency object; Page_Load uses it on the first request to fetch the
        /// currency list.
        /// </summary>
        IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        /// <summary>
        /// Set in SeaExpStatement to the CR_CODE of the currency chosen in ddl_CurrencyDE.
        /// </summary>
        private string currencycode;
        /// <summary>
        /// Currency table kept in ViewState so it survives postbacks; Page_Load fills it on the
        /// first request and SeaExpStatement later filters it to look up a code. Returns null until
        /// set.
        /// </summary>
        public DataSet _dsCurr
        {
            get
            {
                if (ViewState["_dsCurr"] != null)
                    return (DataSet)ViewState["_dsCurr"];
                else
                    return null;
            }
            set
            {
                ViewState["_dsCurr"] = value;
            }
        }

        #region PageLoad
        /// <summary>
        /// Setup runs only on the first request; postbacks return at once so grid state, combo
        /// selections and dates entered by the user are not reset.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;

            HtmlGenericControl PgTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            PgTitle.InnerText = "Statement 152";

            HtmlGenericControl PgContColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            PgContColumn.Visible = true;

            UXUtilities.ShowMenus(Master, (int)MenuGroup.ModPreferences, (int)MenusModPreferences.GenLdgrStatementWthTax_152, (int)PageGroupsModPreferences.Reports);
            UXUtilities.ShowGroups(Master, (int)MenuGroup.ModPreferences);

            // Clears the message label and hides both status icons so the page opens with no
            // result shown.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            #region Starts Grid Bind code
            IBLWithHoldingTax _bls = new WithHoldingTax();
            // Binds the first page of WHT types, filtered by the ST_CODE and ST_DESC columns;
            // later paging and filtering go through WTH_Grid_NeedDataSource instead.
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _bls);
            WTH_Grid.DataBind();
            #endregion End Grid Bind Code
            _dsCurr = (DataSet)_blFC.GetAllFcRateType().GetMaster();
            // When the currency table has no rows, neither combo is bound and both stay empty.
            if (_dsCurr.Tables[0] != null && _dsCurr.Tables[0].Rows.Count > 0)
            {
                ddl_CurrencyDE.DataSource = _dsCurr;
                ddl_CurrencyDE.DataValueField = "CR_CODE";
                ddl_CurrencyDE.DataTextField = "CR_TITLE";
                ddl_CurrencyDE.DataBind();

                // Index 0 of ddl_CurrencyDE means no currency filter, because SeaExpStatement adds
                // a CHQ_CURR_CODE condition only for other indexes. ddl_CurrencySR gets no such
                // entry, so each of its items is a currency from the table.
                ddl_CurrencyDE.Items.Insert(0, new RadComboBoxItem("All Currencies"));

                ddl_CurrencySR.DataSource = _dsCurr;
                ddl_CurrencySR.DataValueField = "CR_CODE";
                ddl_CurrencySR.DataTextField = "CR_TITLE";
                ddl_CurrencySR.DataBind();
            }

            // The default range runs from a fixed start date to today, so the dates pass
            // btnPdf_Click validation without user input.
            fromDate.SelectedDate = DateTime.Parse("01/01/2020");
            toDate.SelectedDate = DateTime.Now.Date;

        }
        #endregion PageLoad

        #region Status Column Grid
        /// <summary>
        /// Marks the clicked checkbox's row as selected or not to match the box. It then sets the
        /// header checkbox to checked whatever the row's state, since checkHeader never changes.
        /// </summary>
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = WTH_Grid.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;
        }
        /// <summary>
        /// Copies the header checkbox state to every row checkbox and row selection on the current
        /// page; rows on other pages are not in MasterTableView.Items and are left as they are.
        /// </summary>
        protected void ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in WTH_Grid.MasterTableView.Items)
            {
                (dataItem.FindControl("chkH") as CheckBox).Checked = headerCheckBox.Checked;
                dataItem.Selected = headerCheckBox.Checked;
            }
        }

        private int[] levelWidth = new int[31];

        /// <summary>
        /// RadGrid raises this whenever it needs rows again, such as after paging or filtering; it
        /// only supplies the data source and the grid binds itself.
        /// </summary>
        protected void WTH_Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLWithHoldingTax _bl = new WithHoldingTax();
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _bl);
        }

        /// <summary>
        /// Fetches one page of WHT types from the business layer and gives the grid the total row
        /// count, so the pager covers every row while only the current page is loaded.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLWithHoldingTax _bls)
        {
            IEnvelope ienv = new Envelope();

            RadGrid grdObject = GridID;
            string CompleteGrid = FilterColumnCode;
            string ChildGrid = FilterColumnDescri;

            #region Grid Filter textbox text

            // Filter text typed into the code and description columns, passed to the business
            // layer as search values.
            string SItem = grdObject.MasterTableView.Columns.FindByUniqueName(CompleteGrid).CurrentFilterValue;
            string GLTitle = grdObject.MasterTableView.Columns.FindByUniqueName(ChildGrid).CurrentFilterValue;
            #endregion

            #region data for grid population on page
            // The page index is zero-based; with page size 10 and index 2, the grid is asking for
            // rows 21 to 30.
            int CurrentPage = grdObject.CurrentPageIndex;
            int pagesize = grdObject.PageSize;

            ienv = _bls.GridPopulationResult(CurrentPage, pagesize, SItem, GLTitle);

            DataSet ds = (DataSet)ienv.GetMaster();

            // The envelope carries the page's rows as its master and the total matching count as
            // its detail, which the cast expects to be a boxed int.
            int VirtualCount = (int)ienv.GetDetail();
            #endregion

            // With custom paging, the pager is built from VirtualItemCount rather than from the
            // data source size; for example, 45 rows at page size 10 give 5 pages.
            grdObject.VirtualItemCount = VirtualCount;
            grdObject.AllowPaging = true;
            grdObject.AllowCustomPaging = true;
            grdObject.DataSource = ds;

        }

        #endregion

        #region Events
        /// <summary>
        /// Value "1" disables the print-payee checkbox and any other choice enables it; the box's
        /// Checked state is kept and still sent to the report.
        /// </summary>
        protected void rdoReport_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdoReport.SelectedValue == "1")
            {
                PrntPayee.Enabled = false;
            }
            else
            {
                PrntPayee.Enabled = true;
            }
        }
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            string fromDtFrmt, toDtFrmt;
            try
            {
                // Short date strings serve both for the empty checks below and for the report
                // subtitle.
                fromDtFrmt = fromDate.SelectedDate.HasValue ? fromDate.SelectedDate.Value.ToShortDateString() : "";
                toDtFrmt = toDate.SelectedDate.HasValue ? toDate.SelectedDate.Value.ToShortDateString() : "";
                if (fromDtFrmt == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;

                }
                else if (toDtFrmt == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;

                }
                else if (fromDate.SelectedDate > toDate.SelectedDate)
                {
                    Utilities.SetMessage(lblMessage, " Please enter valid date range", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                // SeaExpStatement can return a dataset with no tables, either when no WHT type is
                // checked or after a logged error. In that case the outer if below fails and
                // nothing further happens, leaving any message it set on screen.
                DataSet ds = SeaExpStatement();
                ReportDocument document = new ReportDocument();
                // The else below belongs to the inner if, so the no-record message appears only
                // when a table exists but has no rows.
                if (ds.Tables.Count != 0) if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {

                        // Renames the result table so it matches the table name the report is
                        // bound to, since Crystal pairs data source tables by name.
                        if (ds != null && ds.Tables.Count > 0)
                            ds.Tables[0].TableName = "Statement152";
                        
                            // The report file is loaded first because the data source and
                            // parameters are applied to the loaded document.
                            string reportPath = Server.MapPath("~/Reports/MainReports/Statement_152.rpt");
                            document.Load(reportPath);

                            document.SetDataSource(ds);
                            string strCurYer = UXUtilities.Curr_Year;
                            bool blPrntPayee = PrntPayee.Checked;
                            // RptPara is true only when the second rdoReport option is picked.
                            bool rdoPara = (rdoReport.SelectedIndex == 1);
                            string CurrncyDE = ddl_CurrencyDE.Text;
                            string CurrncySR = ddl_CurrencySR.Text;

                            // With All Currencies and a currency titled X in ddl_CurrencySR, this
                            // gives "(For the period from <from> to <to>,All Currencies data in
                            // X)".
                            string strYear = "(For the period from " + fromDtFrmt + " to " + toDtFrmt + "," + CurrncyDE + " data in " + CurrncySR + ")";
                            document.SetParameterValue("PrntPayee", blPrntPayee);
                            document.SetParameterValue("RptPara", rdoPara);
                            document.SetParameterValue("yearPara", strYear);
                            document.SetParameterValue("ddl_ValDE", CurrncyDE);
                            document.SetParameterValue("ddl_ValSR", CurrncySR);

                            imgsuccess.Visible = false;
                            lblMessage.Visible = false;
                            imgerror.Visible = false;
                            // A new GUID keys the document in session, so reports made in one
                            // session do not overwrite each other; the startup script passes that
                            // key to showAlert when the page reloads.
                            string random = Guid.NewGuid().ToString();
                            Session[random] = document;
                            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + random + "');", true);
                        }
                        else
                        {

                            Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Failure);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
            }
            catch (Exception ex)
            {
                // Errors are logged here and a failure message is shown to the user.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, " Report could not be generated", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }


        public DataSet SeaExpStatement()
        {
            DataSet ds = new DataSet();
            IBLStatement_152 _bls = new RptStatement_152_BL();

            // IncldZero's checked state is passed unchanged to GetStatement_152.
            bool inlZeroBal = IncldZero.Checked;
            
            try
            {

                string fromDt = fromDate.ToString();
                string ToDt = toDate.ToString();
                string type = rdoReport.SelectedIndex.ToString();
                string Prnt = (PrntPayee.Checked ? "1" : "0");
                string CurrnDE = ddl_CurrencyDE.SelectedIndex.ToString();
                string CurrnSR = ddl_CurrencySR.SelectedIndex.ToString();

                int intCounter = 0;
                int intCounter1 = 0;
                string strWhere1 = string.Empty;
                List<object> lstParam1 = new List<object>();
                string strWhere2 = string.Empty;
                List<object> lstParam2 = new List<object>();
                string strCurYear = UXUtilities.Curr_Year;


                #region Black WHT

                // Guards callers that skip btnPdf_Click's checks; with both dates set, @0 and @1
                // take the from and to dates.
                if (fromDate.SelectedDate != null && toDate.SelectedDate != null)
                {

                    if (!string.IsNullOrEmpty(strWhere2))
                    {
                        strWhere2 = strWhere2 + " and (CHQ_DT >=@" + (intCounter++) + " and CHQ_DT <=@" + (intCounter++) + ")";
                        // The format pattern does not apply to a string argument, so each date
                        // becomes its current-culture text and Convert.ToDateTime parses it back
                        // with the same culture.
                        lstParam2.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        lstParam2.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                    else
                    {
                        strWhere2 = strWhere2 + " (CHQ_DT >=@" + (intCounter++) + " and CHQ_DT <=@" + (intCounter++) + ")";
                        lstParam2.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        lstParam2.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                }

                if (ddl_CurrencyDE.SelectedIndex != 0)
                {
                    // Filters the view-state currency table by the selected title to find its
                    // code, doubling single quotes for RowFilter's quoted literals. If no row
                    // matches, Rows[0] throws and the catch below logs it and returns the empty
                    // dataset.
                    _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_CurrencyDE.SelectedItem.Text.Replace("'", "''") + "'";
                    DataTable dtExc = _dsCurr.Tables[0].DefaultView.ToTable();
                    currencycode = dtExc.Rows[0]["CR_CODE"].ToString();

                    if (!string.IsNullOrEmpty(strWhere2))
                    {
                        strWhere2 = strWhere2 + " and (CHQ_CURR_CODE =@" + (intCounter++) + " )";
                        // SelectedValue is the item's CR_CODE, the value field bound in Page_Load;
                        // with both dates set this is @2.
                        lstParam2.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                    else
                    {
                        strWhere2 = strWhere2 + " (CHQ_CURR_CODE =@" + (intCounter++) + " )";
                        lstParam2.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                }


                // The checkboxes alone decide which WHT types are used, read from the current
                // page's items.
                if (WTH_Grid.SelectedItems != null)
                {
                    string Code = "";

                    string Code1 = "";
                    string Code2 = "";
                    string myString = "";
                    string myStr = "";

                    foreach (GridDataItem dataItem in WTH_Grid.MasterTableView.Items)
                    {
                        CheckBox chk = dataItem.FindControl("chkH") as CheckBox;
                        if (chk != null && chk.Checked == true)
                        {
                            Code1 = dataItem.GetDataKeyValue("ST_CODE").ToString();
                            // Each checked row adds one placeholder followed by an OR joiner;
                            // ")".Trim() leaves just the closing parenthesis.
                            Code2 = Code2 + " (ST_CODE =@" + (intCounter++) + ")".Trim() + "OR";
                            Code = Code + Code1 + ",";
                            // Recomputed for every checked row, it ends as the comma-joined codes
                            // without the trailing comma.
                            myStr = Code.Length > 0 ? Code.Remove(Code.Length - 1, 1) : string.Empty;
                        }
                    }

                    string[] strYR = myStr.Split(',');
                    // With dates and a currency set (counter at 3) and codes A and B checked,
                    // Code2 is " (ST_CODE =@3)OR (ST_CODE =@4)OR". myString drops the last OR, and
                    // strYR {A, B} becomes items 3 and 4 of lstParam2.
                    myString = Code2.Length > 0 ? Code2.Remove(Code2.Length - 2, 2) : string.Empty;

                    if (myString != "")
                    {
                        if (!string.IsNullOrEmpty(strWhere2))
                        {
                            // The type condition is joined with and, so a row must also match one
                            // of the checked types.
                            strWhere2 = strWhere2 + "and(" + myString + ")";
                            lstParam2.AddRange(strYR);
                        }
                        else
                        {
                            strWhere2 = strWhere2 + "(" + myString + ")";
                            lstParam2.AddRange(strYR);
                        }
                    }
                    else
                    {
                        // With no type checked, the empty dataset is returned; btnPdf_Click then
                        // finds no tables and leaves this message showing.
                        Utilities.SetMessage(lblMessage, " You have not selected any WHT type", MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        return ds;
                    }
                }

                #endregion

                #region Red WHT

                // strWhere1 repeats the date and currency conditions with its own counter and
                // list, starting again at @0, but has no WHT type condition.
                if (fromDate.SelectedDate != null && toDate.SelectedDate != null)
                {

                    if (!string.IsNullOrEmpty(strWhere1))
                    {
                        strWhere1 = strWhere1 + " and (CHQ_DT >=@" + (intCounter1++) + " and CHQ_DT <=@" + (intCounter1++) + ")";
                        lstParam1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        lstParam1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                    else
                    {
                        strWhere1 = strWhere1 + " (CHQ_DT >=@" + (intCounter1++) + " and CHQ_DT <=@" + (intCounter1++) + ")";
                        lstParam1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        lstParam1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                }

                // Same lookup as above, run again on the shared DefaultView, whose filter is still
                // set from the first pass.
                if (ddl_CurrencyDE.SelectedIndex != 0)
                {
                    _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_CurrencyDE.SelectedItem.Text.Replace("'", "''") + "'";
                    DataTable dtExc = _dsCurr.Tables[0].DefaultView.ToTable();
                    currencycode = dtExc.Rows[0]["CR_CODE"].ToString();

                    if (!string.IsNullOrEmpty(strWhere1))
                    {
                        strWhere1 = strWhere1 + " and (CHQ_CURR_CODE =@" + (intCounter1++) + " )";
                        lstParam1.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                    else
                    {
                        strWhere1 = strWhere1 + " (CHQ_CURR_CODE =@" + (intCounter1++) + " )";
                        lstParam1.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                }


                #endregion


                //Method On BLL. 

                ds = (DataSet)_bls.GetStatement_152(strWhere1, lstParam1.ToArray(), strWhere2, lstParam2.ToArray(), inlZeroBal).GetMaster();


            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
            }
            // Returns the business layer's master dataset, or the empty new DataSet when an
            // exception was logged before the call finished.
            return ds;
        }
        #endregion

    }
}
#endregion

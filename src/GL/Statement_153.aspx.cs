/*
 * Serves a web page that produces the Statement 153 withholding-tax report as a Crystal Reports
 * document. On first load it fills a custom-paged grid of withholding tax types and two currency
 * combo boxes, and keeps the currency table in ViewState for later postbacks. When the PDF button
 * is clicked, btnPdf_Click validates the date range and calls SeaExpStatement, which builds
 * parameterized filter strings from the dates, the data-entry currency and the checked grid rows
 * and passes them to the statement business object. A non-empty result is loaded into the report
 * with its parameters, stored in Session under a fresh GUID, and handed to client script by that
 * key.
 */
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GLSetup;
using CrystalDecisions.CrystalReports.Engine;
using GLSetup.Reports.Main_Reports;

namespace alroRex.GL
{
    public class Statement_153 : System.Web.UI.Page
    {
        /// <summary>
        /// Business object used in Page_Load to fetch the currency list, whose master table
        /// supplies the CR_CODE and CR_TITLE columns.
        /// </summary>
        private IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        int[] levelWidth = new int[31];
        /// <summary>
        /// Receives the CR_CODE that SeaExpStatement looks up for the currency chosen in
        /// ddl_CurrencyDE.
        /// </summary>
        private string currencycode;

        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected Panel pnlDoPymnt;
        protected Label from;
        protected Telerik.Web.UI.RadDatePicker fromDate;
        protected Label to;
        protected Telerik.Web.UI.RadDatePicker toDate;
        protected Panel pnlReport;
        protected RadioButtonList rdoReport;
        protected CheckBox PrntPayee;
        protected CheckBox IncldZero;
        protected CheckBox ColNo;
        protected Label DataEntrd;
        protected Telerik.Web.UI.RadComboBox ddl_CurrencyDE;
        protected Label Crncy;
        protected Telerik.Web.UI.RadComboBox ddl_CurrencySR;
        protected Telerik.Web.UI.RadAjaxPanel pnlList;
        protected Telerik.Web.UI.RadGrid WTH_Grid;

        /// <summary>
        /// Currency table kept in ViewState so it survives postbacks; Page_Load fills it only on
        /// the first request, and SeaExpStatement reads it to map a currency title back to its
        /// code. Returns null until set.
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

        protected void Page_Load(object sender, EventArgs e)
        {
            #region Check Postback
            // Everything below runs only on the first request; later postbacks rely on ViewState
            // for the grid, the combo boxes, the dates and _dsCurr.
            if (Page.IsPostBack) return;
            #endregion

            #region Page Title and Menus
            HtmlGenericControl Title = (HtmlGenericControl)Master.FindControl("contenttitle");
            Title.InnerText = "Statement 153";
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("contentcolumn");
            body.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 20);
            UXUtilities.ShowGroups(Master, 0);
            #endregion

            #region Control Initialization
            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            #endregion


            //Gathering the withholding tax types
            IBLWithHoldingTax objwh = new WithHoldingTax();
            // Sets the grid's data source to the first page of withholding tax types, read with
            // the grid's initial page index and filters; the DataBind that follows renders it.
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, objwh);
            WTH_Grid.DataBind();

            _dsCurr = _blFC.GetAllFcRateType().GetMaster() as DataSet;
            // Both combos are bound only when the currency table has rows; otherwise they stay
            // empty.
            if (_dsCurr.Tables[0] != null && _dsCurr.Tables[0].Rows.Count > 0)
            {
                ddl_CurrencyDE.DataSource = _dsCurr;
                ddl_CurrencyDE.DataValueField = "CR_CODE";
                ddl_CurrencyDE.DataTextField = "CR_TITLE";
                ddl_CurrencyDE.DataBind();
                // Index 0 of the data-entry combo is "All Currencies", which SeaExpStatement
                // treats as no currency filter.
                ddl_CurrencyDE.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("All Currencies"));

                // The second combo gets no "All" item, so each of its entries is a real currency.
                ddl_CurrencySR.DataSource = _dsCurr;
                ddl_CurrencySR.DataValueField = "CR_CODE";
                ddl_CurrencySR.DataTextField = "CR_TITLE";
                ddl_CurrencySR.DataBind();

            }
            // The default range runs from a fixed start date, parsed with the server's current
            // culture, to today.
            this.fromDate.SelectedDate = DateTime.Parse("01/01/2020");
            this.toDate.SelectedDate = DateTime.Now.Date;
        }

        /// <summary>
        /// Runs when a row checkbox changes: marks that grid row selected to match the checkbox,
        /// then sets the header checkbox to checked.
        /// </summary>
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as Telerik.Web.UI.GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            Telerik.Web.UI.GridHeaderItem headerItem =
                    WTH_Grid.MasterTableView.GetItems(Telerik.Web.UI.GridItemType.Header)[0] as Telerik.Web.UI.GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;
        }

        /// <summary>
        /// Header checkbox handler: copies its state to the chkH checkbox and the selection of each
        /// row in MasterTableView.Items, which holds only the rows of the page currently shown
        /// because the grid pages on the server.
        /// </summary>
        protected void ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (Telerik.Web.UI.GridDataItem dataitem in WTH_Grid.MasterTableView.Items)
            {
                (dataitem.FindControl("chkH") as CheckBox).Checked = headerCheckBox.Checked;
                dataitem.Selected = headerCheckBox.Checked;
            }
        }

        /// <summary>
        /// Raised when the grid needs its data again, for example after paging or filtering; the
        /// same one-page query is rerun with the grid's current page and filter values.
        /// </summary>
        protected void WTH_Grid_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            //Call our function which is used for getting the records of the current page
            IBLWithHoldingTax objwh = new WithHoldingTax();
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, objwh);
        }

        /// <summary>
        /// Fetches a single page of rows: it reads the current filter values of the code and
        /// description columns plus the page index and size, asks the business object for that
        /// page, and gets the rows back as the envelope's master and the total matching count as
        /// its detail. It only sets DataSource; binding is left to the caller or to the grid's
        /// NeedDataSource cycle.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, IBLWithHoldingTax _bls)
        {
            //create envelope object that is used to get data from data layer.
            IEnvelope _env = new Envelope();

            //we use this id to refer our Grid
            Telerik.Web.UI.RadGrid _Rdv = GridID;

            //get filter column code name
            var codefilter = FilterColumnCode;

            //get filter column description name
            var descriptionfilter = FilterColumnDescri;

            //get the values for filtering
            var CurrentcodeFilterValue = _Rdv.MasterTableView.Columns.FindByUniqueName(codefilter).CurrentFilterValue;
            // FindByUniqueName has to find both columns, so the grid needs columns whose unique
            // names are the two names passed in.
            var CurrentdescriptionFilterValue = _Rdv.MasterTableView.Columns.FindByUniqueName(descriptionfilter).CurrentFilterValue;

            //get current page index and page size
            var currentpageIndex = _Rdv.CurrentPageIndex;
            var pagesize = _Rdv.PageSize;


            //this function return us the records by using these parameters
            _env = _bls.GridPopulationResult(currentpageIndex, pagesize, CurrentcodeFilterValue, CurrentdescriptionFilterValue);
            //from envelope data layer returns two things 
            //first is record set and second is to GET count of that records
            //make records list

            DataSet resultDataSet = _env.GetMaster() as DataSet;
            //get count from envelope
            int count = (int)_env.GetDetail();

            // now we assign these values to our grid
            _Rdv.VirtualItemCount = count;
            // With custom paging the pager counts pages from VirtualItemCount rather than from the
            // rows supplied: a count of 45 with a page size of 10 shows 5 pages while the data set
            // holds at most 10 rows.
            _Rdv.AllowPaging = true;
            _Rdv.AllowCustomPaging = true;
            _Rdv.DataSource = resultDataSet;
        }

        protected void rdoReport_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Report option "1" turns off the print-payee choice; any other option turns it back
            // on.
            if (rdoReport.SelectedValue == "1")
            {
                PrntPayee.Enabled = false;
            }
            else
            {
                PrntPayee.Enabled = true;
            }
        }

        /// <summary>
        /// Validates the picked dates, builds the report data and hands the finished report to the
        /// browser; any exception is only logged, with no message shown for it.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                var from_Date = this.fromDate.SelectedDate;
                // An empty picker gives an empty string, which the checks below report.
                var strFrom = from_Date.HasValue ? from_Date.Value.ToShortDateString() : "";
                var to_Date = this.toDate.SelectedDate;
                var strTo = to_Date.HasValue ? to_Date.Value.ToShortDateString() : "";
                if (strFrom == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                else if (strTo == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                from_Date = this.fromDate.SelectedDate;
                to_Date = this.toDate.SelectedDate;

                // Nullable comparison: if either date were null this is false, but the checks
                // above have already required both.
                if (from_Date > to_Date)
                {
                    Utilities.SetMessage(lblMessage, " Please enter valid date range", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    // SeaExpStatement may already have set its own error message and returned a
                    // DataSet with no tables; the Tables.Count check below then skips both
                    // branches so that message stays on screen.
                    DataSet dsExpStatement = SeaExpStatement();
                    var RegRpt = new ReportDocument();
                    if (dsExpStatement.Tables.Count != 0)
                        if (dsExpStatement != null && dsExpStatement.Tables[0].Rows.Count > 0)
                        {
                            // Crystal Reports matches supplied data to the report by table name,
                            // so the first table is named Statement153 before SetDataSource.
                            if (dsExpStatement != null && dsExpStatement.Tables.Count > 0)
                                dsExpStatement.Tables[0].TableName = "Statement153";
                            String RptFile = Server.MapPath("~/Reports/MainReports/Statement_153.rpt");
                            RegRpt.Load(RptFile);
                            RegRpt.SetDataSource(dsExpStatement);
                            string yearPara = UXUtilities.Curr_Year;
                            bool PrntPa = PrntPayee.Checked;
                            // RptPara is true only for the second report option (index 1).
                            bool RptPa = rdoReport.SelectedIndex == 1 ? true : false;
                            string ddlCurr1 = ddl_CurrencyDE.Text;
                            string ddlCurr2 = ddl_CurrencySR.Text;
                            // Builds the heading passed as yearPara, e.g. "(For the period from F
                            // to T,All Currencies data in X)", where F and T are the short date
                            // strings checked above and X is the second combo's text.
                            string period = "(For the period from " + strFrom + " to " + strTo + "," + ddlCurr1 + " data in " + ddlCurr2 + ")";
                            RegRpt.SetParameterValue("PrntPayee", PrntPa);
                            RegRpt.SetParameterValue("RptPara", RptPa);
                            RegRpt.SetParameterValue("yearPara", period);
                            RegRpt.SetParameterValue("ddl_ValDE", ddlCurr1);
                            RegRpt.SetParameterValue("ddl_ValSR", ddlCurr2);
                            imgsuccess.Visible = false;
                            lblMessage.Visible = false;
                            imgerror.Visible = false;

                            // The report object stays in Session under a new GUID key, and the
                            // startup script passes that key to the client-side showAlert function
                            // so a later request can fetch the report by it.
                            String id = Guid.NewGuid().ToString();
                            Session[id] = RegRpt;
                            Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + id + "');", true);
                        }
                        else
                        {
                            // Reached when the first table exists but has no rows.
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

        public DataSet SeaExpStatement()
        {

            DataSet _dsGetData = new DataSet();
            IBLStatement_153 _bl = new RptStatement_153_BL();
            // Passed as the last argument so the business layer decides whether zero amounts are
            // included.
            bool Incldzeroamount = IncldZero.Checked;

            try
            {
                string fromDateText = fromDate.ToString();
                string toDateText = toDate.ToString();
                int reporttype = rdoReport.SelectedIndex;
                string oRpTypee = reporttype.ToString();
                string PrntPayeee = PrntPayee.Checked ? "1" : "0";
                string ColNoo = ColNo.Checked ? "1" : "0";
                int ddlCurrencyDEint = ddl_CurrencyDE.SelectedIndex;
                string ddlCurrencyDE = ddlCurrencyDEint.ToString();
                int ddlCurrencySRint = ddl_CurrencySR.SelectedIndex;
                string ddlCurrencySR = ddlCurrencySRint.ToString();
                int paramCounter = 0;
                int paramCounter2 = 0;
                string condition = String.Empty;
                List<object> fileds = new List<object>();
                string whereClause = String.Empty;
                List<object> whereParams = new List<object>();
                string DateRange = UXUtilities.Curr_Year;
                #region checking the null cases
                //if from date and to date is not null
                if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
                {
                    // whereClause is still empty at this point, so the date range takes
                    // placeholders @0 and @1: " (CHQ_DT >=@0 and CHQ_DT <=@1)".
                    if (!String.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " and (CHQ_DT >=@" + paramCounter++ + " and CHQ_DT <=@" + paramCounter++ + ")";

                        // Each picker date is turned into text under the current culture and
                        // parsed back into a DateTime by Convert.ToDateTime for the parameter.
                        whereParams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        whereParams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                    else
                    {
                        whereClause = whereClause + " (CHQ_DT >=@" + paramCounter++ + " and CHQ_DT <=@" + paramCounter++ + ")";
                        whereParams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        whereParams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                }
                //Condition for Primary Condition + Currency Dropdown Code

                if (ddl_CurrencyDE.SelectedIndex != 0)
                {
                    // Index 0 is "All Currencies", so no currency filter is added for it.
                    // Otherwise the currency table is filtered by title, with single quotes
                    // doubled for the RowFilter expression, to find its CR_CODE; if no row
                    // matches, Rows[0] throws and the catch below returns the empty DataSet.
                    _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_CurrencyDE.SelectedItem.Text.Replace("'", "''") + "'";
                    DataTable myviewtable = _dsCurr.Tables[0].DefaultView.ToTable();
                    currencycode = myviewtable.Rows[0]["CR_CODE"].ToString();
                    if (!String.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " and (CHQ_CURR_CODE =@" + paramCounter++ + " )";
                        // The value bound to the placeholder is the combo's selected value, which
                        // is bound to CR_CODE; with both dates set this placeholder is @2.
                        whereParams.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                    else
                    {
                        whereClause = whereClause + " (CHQ_CURR_CODE =@" + paramCounter++ + " )";
                        whereParams.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                }

                // Only rows on the grid's current page are scanned, since MasterTableView.Items
                // holds just the displayed page.
                if (WTH_Grid.SelectedItems != null)
                {
                    string value = "";
                    string selectedRsult = "";
                    string typeConditions = "";
                    string typeCodeList = "";
                    string typeCondition = "";
                    foreach (Telerik.Web.UI.GridDataItem dataitem in WTH_Grid.MasterTableView.Items)
                    {
                        CheckBox cc = (dataitem.FindControl("chkH") as CheckBox);
                        if (cc != null && (cc.Checked))
                        {
                            selectedRsult = dataitem.GetDataKeyValue("ST_CODE").ToString();
                            // The placeholder number continues from the date and currency
                            // placeholders of whereClause, so its values must be appended to
                            // whereParams after theirs.
                            typeConditions = typeConditions + " (ST_CODE =@" + paramCounter++ + ")" + "".Trim() + "OR";
                            // value collects the codes, each followed by a comma, and typeCodeList
                            // is value without its last comma, e.g. A after one checked row, then
                            // A,B after two.
                            value = value + selectedRsult + ",";
                            typeCodeList = value.Length > 0 ? value.Remove(value.Length - 1, 1) : string.Empty;
                        }


                    }

                    string[] typeCodes = (typeCodeList).Split(',');
                    // Strips the final "OR": with dates, a currency and two checked types,
                    // typeCondition becomes " (ST_CODE =@3)OR (ST_CODE =@4)" and typeCodes is {A,
                    // B}, in the same order as the placeholders.
                    typeCondition = typeConditions.Length > 0 ? typeConditions.Remove(typeConditions.Length - 2, 2) : string.Empty;
                    if (typeCondition != "")
                    {
                        if (!String.IsNullOrEmpty(whereClause))
                        {
                            // No space precedes "and(", which works because whereClause ends with
                            // a closing parenthesis here.
                            whereClause = whereClause + "and(" + typeCondition + ")";
                            whereParams.AddRange(typeCodes);
                        }
                        else
                        {
                            whereClause = whereClause + "(" + typeCondition + ")";
                            whereParams.AddRange(typeCodes);
                        }
                    }
                    else
                    {
                        // With no checked row the method stops before querying; the empty DataSet
                        // makes btnPdf_Click skip its own messages so this one is shown.
                        Utilities.SetMessage(lblMessage, " You have not selected any WHT type", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        return _dsGetData;
                    }
                }

                //if from date and to date is not null
                if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
                {
                    // Builds the second filter the same way but without the type list; its counter
                    // starts again at zero, so the dates take @0 and @1 and a currency takes @2.
                    if (!String.IsNullOrEmpty(condition))
                    {
                        condition = condition + " and (CHQ_DT >=@" + paramCounter2++ + " and CHQ_DT <=@" + paramCounter2++ + ")";
                        fileds.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        fileds.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                    else
                    {
                        condition = condition + " (CHQ_DT >=@" + paramCounter2++ + " and CHQ_DT <=@" + paramCounter2++ + ")";
                        fileds.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        fileds.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }

                }

                //Condition for Primary Condition + Currency Dropdown Code

                if (ddl_CurrencyDE.SelectedIndex != 0)
                {
                    // Repeats the currency lookup so that currencycode is set and the second
                    // parameter list gets the same currency value as the first.
                    _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_CurrencyDE.SelectedItem.Text.Replace("'", "''") + "'";
                    DataTable myviewtable = _dsCurr.Tables[0].DefaultView.ToTable();

                    currencycode = myviewtable.Rows[0]["CR_CODE"].ToString();
                    if (!String.IsNullOrEmpty(condition))
                    {
                        condition = condition + " and (CHQ_CURR_CODE =@" + paramCounter2++ + " )";
                        fileds.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));

                    }
                    else
                    {
                        condition = condition + " (CHQ_CURR_CODE =@" + paramCounter2++ + " )";
                        fileds.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));

                    }
                }



                #endregion
                // The business layer receives both filter and value pairs plus the zero-amount
                // flag; its envelope's master is the report data, and if that master is not a
                // DataSet the result is null.
                _dsGetData = _bl.GetStatement_153(condition, fileds.ToArray(), whereClause, whereParams.ToArray(), Incldzeroamount).GetMaster() as DataSet;
            }
            catch (Exception ex)
            {
                // Errors are logged and the method still returns _dsGetData, which is the empty
                // DataSet created at the top unless the query has already replaced it.
                ErrorLogger.AddError(ex);
            }



            return _dsGetData;
        }

    }
}

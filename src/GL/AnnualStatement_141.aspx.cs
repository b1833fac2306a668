/*
 * Produces the annual statement 141 report from cheque records, either as a Crystal Reports
 * document handed to the browser or as an Excel export. On first load it sets the page title and
 * menus, binds a withholding-tax type grid with server-side paging and a currency list kept in
 * view state, and presets the date range. SeaExpStatement builds a parameterised where clause from
 * the date range, the chosen currency and the checked tax types, and asks the business layer for
 * the rows. The PDF button validates the dates, loads the report with those rows and parameters,
 * parks the report in session under a new key and has the browser call showAlert with it; the
 * Excel button exports the same rows directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using Telerik.Web.UI;
using CrystalDecisions.Shared;
using alroRex.UserControls.CustomDrivedControls;
using GLSetup;
using GLSetup.Reports.Main_Reports;
using System.Web.Script.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using iSherp_Core.GL;

namespace alroRex.GL
{
    public class AnnualStatement_141 : Page
    {
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected CustomButton btnPdf;
        protected Panel pnlDoPymnt;
        protected Label from;
        protected RadDatePicker fromDate;
        protected Label to;
        protected RadDatePicker toDate;
        protected Panel pnlReport;
        protected RadioButtonList rdoReport;
        protected CheckBox PrntPayee;
        protected Label Crncy;
        protected RadComboBox ddl_Currency;
        protected RadAjaxPanel pnlList;
        protected RadGrid WTH_Grid;
        
        private IBLForeignCurrencyType _blFC = new ForeginCurrencyType();

        
        /// <summary>
        /// Currency list kept in view state so it survives postbacks; SeaExpStatement filters it,
        /// so it must be set on first load before any button click. Returns null when never set.
        /// </summary>
        public DataSet _dsCurr
        {
            get
            {
                if (this.ViewState["_dsCurr"] != null)
                    return (DataSet)this.ViewState["_dsCurr"];
                else
                    return null;
            }
            set
            {
                this.ViewState["_dsCurr"] = value;
            }
        }
        /// <summary>
        /// Set by SeaExpStatement to the CR_CODE of the currency row whose title matches the
        /// selected item.
        /// </summary>
        String currencycode;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks keep the grid, the currency list and
            // the dates from view state.
            if (Page.IsPostBack)
                return;
            // The master page must provide "contenttitle" and "contentcolumn" controls, otherwise
            // these casts or property sets throw.
            HtmlGenericControl lblPageHeaderTitle = (HtmlGenericControl)Master.FindControl("contenttitle");

            lblPageHeaderTitle.InnerText = "Annual Statement 141";
            HtmlGenericControl bodyTag = (HtmlGenericControl)Master.FindControl("contentcolumn");
            bodyTag.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 13);
            UXUtilities.ShowGroups(Master, 0);

            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            IBLWithHoldingTax _bls = new WithHoldingTax();
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _bls);
            // Explicit bind on first load; later rebinds come through WTH_Grid_NeedDataSource.
            WTH_Grid.DataBind();

            // Stored through the view-state property so later clicks can look up currency codes.
            _dsCurr = _blFC.GetAllFcRateType().GetMaster();

            if (_dsCurr.Tables[0] != null)
                if (_dsCurr.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = _dsCurr;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                }

            fromDate.SelectedDate = DateTime.Parse("01/01/2020");
            toDate.SelectedDate = DateTime.Now.Date;

        }

        /// <summary>
        /// Copies a row checkbox onto the row's selected state, then checks the header checkbox
        /// "headerChkbox".
        /// </summary>
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = WTH_Grid.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;


        }
        /// <summary>
        /// The header checkbox applies its state to every row's "chkH" checkbox and to the row's
        /// selection.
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

        protected void WTH_Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLWithHoldingTax _bls = new WithHoldingTax();

            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _bls);

        }

        /// <summary>
        /// Same paging scheme as the pick lists: filter text of the code and description columns,
        /// page index and size go to the business layer, and the returned total becomes
        /// VirtualItemCount.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLWithHoldingTax _bls)
        {
            IEnvelope ie = new Envelope();

            RadGrid GridName = GridID;
            string FilterColumnCod = FilterColumnCode;
            string FilterColumnDescr = FilterColumnDescri;


            string ActCodeSearch = GridName.MasterTableView.Columns.FindByUniqueName(FilterColumnCod).CurrentFilterValue;
            string ActTitleSearch = GridName.MasterTableView.Columns.FindByUniqueName(FilterColumnDescr).CurrentFilterValue;

            int pgIndex = GridName.CurrentPageIndex;

            int pgSize = GridName.PageSize;
            ie = _bls.GridPopulationResult(pgIndex, pgSize, ActCodeSearch, ActTitleSearch);

            DataSet dsResult = (DataSet)ie.GetMaster();
            int total_records = (int)ie.GetDetail();

            GridName.VirtualItemCount = total_records;

            GridName.AllowPaging = true;
            GridName.AllowCustomPaging = true;
            GridName.DataSource = dsResult;

        }


        /// <summary>
        /// Crystal matches DataSet tables to report tables by name, so the table is renamed before
        /// binding. Dates are not validated here; an empty result shows the no-record message.
        /// </summary>
        protected void btnExcel_Click(object sender, EventArgs e)
        {
            // The rows of the print go to a workbook under the report's name.
            DataSet ds = SeaExpStatement();
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].TableName = "AnnualStatement141";
                ReportDocument rdExcel = new ReportDocument();
                rdExcel.Load(Server.MapPath("~/Reports/MainReports/AnnualStatement_141.rpt"));
                rdExcel.SetDataSource(ds);
                // The true argument sends the file as an attachment named after the report.
                rdExcel.ExportToHttpResponse(CrystalDecisions.Shared.ExportFormatType.ExcelRecord, Response, true, "Annual Statement 141");
            }
            else
            {
                Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        protected void btnPdf_Click(object sender, EventArgs e)
        {

            try
            {
                String DateFrom, DateTo;

                // SelectedDate is a nullable DateTime, and ToString on an empty one gives "",
                // which the checks below catch.
                DateFrom = fromDate.SelectedDate.ToString();
                DateTo = toDate.SelectedDate.ToString();


                if (DateFrom == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (DateTo == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                }
                else if (fromDate.SelectedDate > toDate.SelectedDate)
                {
                    Utilities.SetMessage(lblMessage, " Please enter valid date range", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else
                {

                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    DataSet dsSeaExpDocReport = SeaExpStatement();

                    ReportDocument obRpt = new ReportDocument();
                    // Only a DataSet with at least one table gets this far; a table with zero rows
                    // still yields a report.
                    if (dsSeaExpDocReport != null && dsSeaExpDocReport.Tables.Count > 0)
                    {
                        if (dsSeaExpDocReport != null && dsSeaExpDocReport.Tables.Count > 0)
                            dsSeaExpDocReport.Tables[0].TableName = "AnnualStatement141";
                        string MapPath = Server.MapPath("~/Reports/MainReports/AnnualStatement_141.rpt");
                        obRpt.Load(MapPath);
                        obRpt.SetDataSource(dsSeaExpDocReport);
                        var ToDate = toDate.SelectedDate;
                        string dateTo = ToDate.Value.ToShortDateString();
                        // Curr_Year must parse as an integer; a year Y gives yearPara Y+1 and the
                        // heading " FOR THE YEAR 1ST JULY, Y TO 30TH JUNE, Y+1".
                        string strCurr_Yr = UXUtilities.Curr_Year;


                        bool prntPayee = PrntPayee.Checked;
                        var crYear = strCurr_Yr;
                        int yearIncrementedByOne = Convert.ToInt32(crYear) + 1;
                        string CrRangeDt3 = " FOR THE YEAR 1ST JULY, " + crYear + " TO 30TH JUNE, " + yearIncrementedByOne;

                        // The option at index 1 sends RptPara true;
                        // rdoReport_OnSelectedIndexChanged disables the payee checkbox when the
                        // selected value is "1".
                        bool rptType = rdoReport.SelectedIndex == 1 ? true : false;

                        obRpt.SetParameterValue("DatePara", dateTo.ToString());
                        obRpt.SetParameterValue("Curr_Year", CrRangeDt3);
                        obRpt.SetParameterValue("PrntPayee", prntPayee);
                        obRpt.SetParameterValue("yearPara", yearIncrementedByOne);
                        obRpt.SetParameterValue("RptPara", rptType);

                        imgsuccess.Visible = false;
                        imgerror.Visible = false;
                        lblMessage.Visible = false;

                        // Each run gets a new GUID key, and the report document stored by the
                        // previous run from this page is removed from session, closed and
                        // disposed, so this path keeps at most one of them per session.
                        string reportId = Guid.NewGuid().ToString();
                        string lastReportName = Session["AnnualStatement_141_LastReport"] as string;
                        if (lastReportName != null)
                        {
                            ReportDocument lastRd = Session[lastReportName] as ReportDocument;
                            Session.Remove(lastReportName);
                            if (lastRd != null)
                            {
                                lastRd.Close();
                                lastRd.Dispose();
                            }
                        }
                        Session["AnnualStatement_141_LastReport"] = reportId;
                        Session[reportId] = obRpt;
                        // The client-side showAlert function receives the key under which the
                        // report now sits in session.
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + reportId + "');", true);
                    }
                    else
                    {
                        // Reached when SeaExpStatement returns a DataSet with no tables, which
                        // happens when no tax type is checked or when it fails. Each unchecked row
                        // sets the "not selected" message and each checked row the "no record"
                        // one, so the text left showing is the one set for the last row.
                        foreach (GridDataItem dataItem in WTH_Grid.MasterTableView.Items)
                        {
                            CheckBox chkH = dataItem.FindControl("chkH") as CheckBox;
                            if (!chkH.Checked)
                            {
                                Utilities.SetMessage(lblMessage, " You have not selected any WHT type", MessageType.Error);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;
                            }
                            else
                            {
                                Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;

                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the page shows no message for them.
                ErrorLogger.AddError(ex);
            }
        }

        protected void rdoSelect_OnSelectedIndexChanged(object sender, EventArgs e)
        {

        }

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

        public DataSet SeaExpStatement()
        {
            DataSet reportData = new DataSet();
            IBLAnnualStatement_141 _bl = new RptAnnualStatement_141_BL();
            try
            {
                int paramIndex = 0;
                string whereCndtn = String.Empty;
               

                List<object> param = new List<object>();
                if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
                {

                    if (!string.IsNullOrEmpty(whereCndtn))
                    {
                        whereCndtn += " and (CHQ_DT >=@" + paramIndex++ + " and CHQ_DT <=@" + paramIndex++ + ")";

                        param.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        param.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                    else
                    {
                        // whereCndtn starts empty, so this branch writes the first condition with
                        // placeholders @0 and @1.
                        whereCndtn += " (CHQ_DT >=@" + paramIndex++ + " and CHQ_DT <=@" + paramIndex++ + ")";

                        // The value given to string.Format is already a string, so the pattern
                        // does not apply; Convert.ToDateTime parses that text with the current
                        // culture.
                        param.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        param.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }

                }

                // The filter picks the currency row by its title; Rows[0] needs a match, and when
                // there is none the exception reaches the catch below and an empty DataSet is
                // returned. The filter stays set on the stored table's DefaultView.
                _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text + "'";
                var tempTable = _dsCurr.Tables[0].DefaultView.ToTable();
                currencycode = tempTable.Rows[0]["CR_CODE"].ToString();
                if (!string.IsNullOrEmpty(whereCndtn))
                {
                    whereCndtn += " and (CHQ_CURR_CODE =@" + paramIndex++ + " )";
                    // The query uses the dropdown value, which the first-load binding took from
                    // CR_CODE.
                    param.Add(System.Convert.ToString(ddl_Currency.SelectedValue));
                }
                else
                {
                    whereCndtn += " (CHQ_CURR_CODE =@" + paramIndex++ + " )";
                    param.Add(System.Convert.ToString(ddl_Currency.SelectedValue));
                }


                if (WTH_Grid.SelectedItems != null)
                {
                    string fromStr = "";
                    string checkval = "";
                    string val = "";
                    string wtdetails = "";
                    string allOrd = "";
                    // Tax types are taken from the "chkH" checkboxes of the rows on the current
                    // grid page, not from the grid's selection.
                    foreach (GridDataItem dataItem in WTH_Grid.MasterTableView.Items)
                    {
                        CheckBox chkH = dataItem.FindControl("chkH") as CheckBox;
                        if (chkH != null && chkH.Checked)
                        {
                            checkval = ((GridEditableItem)dataItem).GetDataKeyValue("ST_CODE").ToString();
                            // Trim applies only to " )", so each entry reads " (ST_CODE =@n)OR";
                            // the trailing "OR" is cut below.
                            val += " (ST_CODE =@" + paramIndex++ + " )".Trim() + "OR";
                            fromStr = fromStr + checkval + ",";
                            wtdetails = fromStr.Length > 0 ? fromStr.Remove(fromStr.Length - 1, 1) : string.Empty;
                        }

                    }
                    // One code per checked row, in the same order as their placeholders, so
                    // AddRange lines them up.
                    string[] split = wtdetails.Split(',');


                    allOrd = val.Length > 0 ? val.Remove(val.Length - 2, 2) : string.Empty;
                    if (allOrd != "")
                    {
                        if (!string.IsNullOrEmpty(whereCndtn))
                        {
                            whereCndtn = whereCndtn + "and(" + allOrd + ")";
                            param.AddRange(split);
                        }
                        else
                        {
                            whereCndtn = whereCndtn + "(" + allOrd + ")";
                            param.AddRange(split);

                        }
                    }
                    else
                    {
                        // With no tax type checked an empty DataSet with no tables is returned,
                        // which btnPdf treats as no data.
                        return reportData;
                    }
                }
                reportData = (DataSet)_bl.GetAnnualStatement_141(whereCndtn, param.ToArray()).GetMaster();
            }
            catch (Exception ex)
            {
                // Errors are logged, and the caller receives the empty DataSet created at the
                // start.
                ErrorLogger.AddError(ex);
            }

            return reportData;
        }
    }
}

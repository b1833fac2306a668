/*
 * Code-behind for a web page that builds an annual withholding-tax statement as a Crystal Reports
 * document. On the first request, Page_Load fills a custom-paged grid of withholding-tax types and
 * a currency list, and the currency DataSet is kept in ViewState for later postbacks. The user
 * picks a date range, a currency, the tax types to include and a report mode. btnPdf_Click then
 * checks the dates and calls SeaExpStatement, which turns those choices into a parameterized
 * filter for the business layer. It loads the returned data into the report and keeps the report
 * in Session under a new GUID, for a client window opened by script.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using iSherp_Core;
using GLSetup;
using GLDataLayer;
using iSherp_Core.GL.Reports;
using CrystalDecisions.CrystalReports.Engine;

using System.Linq;
using alroRex.ExceptionHandling;
using alroRex.UserControls.CustomDrivedControls;
using iSherp_Core.GL;
using GLSetup.Reports.Main_Reports;
using GLSetup.Reports.ViewerReports;
using iSherp_Core.GL.Reports.ViewerReports;
using Telerik.Web.UI;
using iSherp_Core.GL.Reports.Main_Reports;
using System.Data.Common;

namespace alroRex.GL
{
    public class AnnualStatement_142 : System.Web.UI.Page
    {
        /// <summary>
        /// Business object for currency rate types; Page_Load reads the currency list through it.
        /// </summary>
        private IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        private int[] levelWidth = new int[31];
        /// <summary>
        /// Currency rows (CR_CODE, CR_TITLE) kept in ViewState so they survive postbacks; this
        /// returns null until Page_Load has assigned them on the first request.
        /// </summary>
        public DataSet _dsCurr
        {
            get
            {
                return ViewState["_dsCurr"] != null ?
                (DataSet)ViewState["_dsCurr"] : null;
            }
            set
            {
                ViewState["_dsCurr"] = value;
            }
        }
        /// <summary>
        /// Set by SeaExpStatement from the currency row whose title matches the selected item.
        /// </summary>
        private string currencycode;

        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected CustomButton btnPdf;
        protected System.Web.UI.WebControls.Panel pnlDoPymnt;
        protected System.Web.UI.WebControls.Label from;
        protected RadDatePicker fromDate;
        protected System.Web.UI.WebControls.Label to;
        protected RadDatePicker toDate;
        protected System.Web.UI.WebControls.Panel pnlReport;
        protected RadioButtonList rdoReport;
        protected CheckBox PrntPayee;
        protected System.Web.UI.WebControls.Label Crncy;
        protected RadComboBox ddl_Currency;
        protected RadAjaxPanel pnlList;
        protected RadGrid WTH_Grid;

        /// <summary>
        /// Runs its setup only on the first request; postbacks keep the state of the controls and
        /// of ViewState, so nothing is reloaded here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Annual Statement 142";
            HtmlGenericControl cphMaster = (HtmlGenericControl)Master.FindControl("contentcolumn");
            cphMaster.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 14);
            UXUtilities.ShowGroups(Master, 0);
            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            IBLWithHoldingTax _bls = new WithHoldingTax();
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _bls);
            WTH_Grid.DataBind();
            // Stored in ViewState before binding because SeaExpStatement later filters this same
            // table by the selected title.
            _dsCurr = (DataSet)_blFC.GetAllFcRateType().GetMaster();
            if (_dsCurr.Tables[0] != null && _dsCurr.Tables[0].Rows.Count > 0)
            {
                this.ddl_Currency.DataSource = _dsCurr;
                this.ddl_Currency.DataValueField = "CR_CODE";
                this.ddl_Currency.DataTextField = "CR_TITLE";
                this.ddl_Currency.DataBind();
            }
            // The from-date gets a fixed default and the to-date today's date, so the date check
            // in btnPdf_Click passes unless the user clears a picker.
            fromDate.SelectedDate = DateTime.Parse("01/01/2020");
            toDate.SelectedDate = DateTime.Now.Date;
        }

        /// <summary>
        /// Copies a row checkbox's state onto its grid item's Selected flag, then sets the header
        /// checkbox through the header item's "headerChkbox" control.
        /// </summary>
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = WTH_Grid.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;
        }
        /// <summary>
        /// Select-all: applies the header checkbox state to every row's "chkH" box and Selected
        /// flag, but only for rows on the current page.
        /// </summary>
        protected void ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem item in WTH_Grid.MasterTableView.Items)
            {
                (item.FindControl("chkH") as CheckBox).Checked = headerCheckBox.Checked;
                item.Selected = headerCheckBox.Checked;
            }
        }
        /// <summary>
        /// Lets the grid fetch its own data when paging, sorting or filtering; the grid then binds
        /// itself, so no DataBind call is needed here.
        /// </summary>
        protected void WTH_Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLWithHoldingTax _bls = new WithHoldingTax();
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _bls);
        }

        private void BindData(string Code)
        {
            if (!string.IsNullOrWhiteSpace(Code))
            {
                IEnvelope objEnv = new Envelope();
                objEnv.SetDetail(Code);
                IBLWithHoldingTax _bl = new WithHoldingTax();
                DataSet _ds = (DataSet)_bl.GetByID(objEnv).GetMaster();
                if (_ds != null)
                    if (_ds.Tables[0].Rows.Count > 0)
                    {

                    }
            }
        }

        /// <summary>
        /// Server-side paging: only one page of rows is fetched, and the total count is returned
        /// separately. The caller or the grid's own binding must call DataBind after this sets
        /// DataSource.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri,
            RadGrid GridID, IBLWithHoldingTax _bls)
        {
            IEnvelope _Env = new Envelope();
            RadGrid RD1 = GridID;
            string FilterColCode = FilterColumnCode;
            string FilterColDescri = FilterColumnDescri;
            // Current filter text of the code and description columns, looked up by unique name;
            // both columns must exist in the grid or this throws.
            string Code = RD1.MasterTableView.Columns.FindByUniqueName(FilterColCode).CurrentFilterValue;
            string Descri = RD1.MasterTableView.Columns.FindByUniqueName(FilterColDescri).CurrentFilterValue;
            // The page index (not a row offset) and the page size are what the business layer
            // receives.
            int _startRowIndex = RD1.CurrentPageIndex;
            int _maximumRows = RD1.PageSize;
            _Env = _bls.GridPopulationResult(_startRowIndex, _maximumRows, Code, Descri);
            DataSet _ds = (DataSet)_Env.GetMaster();
            // The envelope's detail must hold a boxed int with the total row count; any other type
            // makes this cast throw.
            int _TotalCount = (int)_Env.GetDetail();

            // With custom paging, VirtualItemCount drives the pager. For example, 45 rows with a
            // page size of 10 show five pages, while only ten rows are bound.
            RD1.VirtualItemCount = _TotalCount;
            RD1.AllowPaging = true;
            RD1.AllowCustomPaging = true;
            RD1.DataSource = _ds;
        }

        /// <summary>
        /// When the selected value is "1", the payee-name checkbox is disabled; any other value
        /// enables it.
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

        /// <summary>
        /// Checks run in order: missing from-date, missing to-date, then from-date later than
        /// to-date. Only when all pass is the data fetched and the report built.
        /// </summary>
        protected void btnPdf_Click(object sender, System.EventArgs e)
        {
            try
            {
                string dtF = null;
                string dtT = null;
                // A Nullable<DateTime> with no value gives an empty string from ToString, which
                // the two checks below detect.
                dtF = fromDate.SelectedDate.ToString();
                dtT = toDate.SelectedDate.ToString();

                if (dtF == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (dtT == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else
                {
                    if (fromDate.SelectedDate > toDate.SelectedDate)
                    {
                        Utilities.SetMessage(lblMessage, " Please enter valid date range", MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                    else
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;


                        // Returns an empty DataSet with no tables when no tax type is checked or
                        // an exception was logged, which sends control to the else branch below.
                        DataSet ds = SeaExpStatement();

                        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            if (ds != null && ds.Tables.Count > 0)
                                ds.Tables[0].TableName = "AnnualStatement142";
                            string strreptPath = Server.MapPath("~/Reports/MainReports/AnnualStatement_142.rpt");
                            rd.Load(strreptPath);
                            rd.SetDataSource(ds);
                            string titleString;
                            // The report's date parameter is only the to-date in short date form;
                            // the from-date reaches the report only through the data filter.
                            string DateRange = toDate.SelectedDate.Value.ToShortDateString();
                            string Year = UXUtilities.Curr_Year;
                            bool prtname = PrntPayee.Checked;
                            string aTest = " FOR THE YEAR 1ST JULY, " + Year + " TO 30TH JUNE,  ";
                            // The fiscal year title comes from the current year setting, not from
                            // the pickers. For example, Curr_Year "2023" gives Yar 2024 and "FOR
                            // THE YEAR 1ST JULY, 2023 TO 30TH JUNE, 2024". A non-numeric year
                            // throws here and the outer catch logs it.
                            int Yar = Convert.ToInt32(Year) + 1; 
                            string Datesday = " FOR THE YEAR 1ST JULY, " + Year + " TO 30TH JUNE, " + Yar;
                            titleString = "," + Datesday + ")";
                            // True only when the second report option is selected; the report
                            // receives it as RptPara.
                            bool RptMainDetail = (rdoReport.SelectedIndex == 1);
                            rd.SetParameterValue("DatePara", DateRange.ToString());

                            rd.SetParameterValue("Curr_Year", Datesday);
                            rd.SetParameterValue("PrntPayee", prtname);
                            rd.SetParameterValue("RptPara", RptMainDetail);
                            rd.SetParameterValue("yearPara", Yar);

                            imgsuccess.Visible = false;
                            lblMessage.Visible = false;
                            imgerror.Visible = false;


                            // Each report gets a new GUID name. The previous report from this page
                            // is taken out of Session and closed and disposed first, so a session
                            // holds at most one report document from this page at a time.
                            string ReportName = System.Guid.NewGuid().ToString();
                            string lastReportName = Session["AnnualStatement_142_LastReport"] as string;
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
                            Session["AnnualStatement_142_LastReport"] = ReportName;

                            // The loaded ReportDocument is kept in Session for the window opened
                            // by the script below. It stays there until the next report from this
                            // page replaces it or the session ends.
                            Session[ReportName] = rd;
                            // Open the window using the randomized window name.
                            Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + ReportName + "');", true);

                        }
                        else
                        {
                            // Reached when the query returned nothing. Every row on the page
                            // overwrites the same label, so the message shown depends on the last
                            // row's checkbox, and a grid with no rows leaves no message.
                            foreach (GridDataItem item in WTH_Grid.MasterTableView.Items)
                            {
                                CheckBox chk = (item.FindControl("chkH") as CheckBox);
                                if (!chk.Checked)
                                {
                                    Utilities.SetMessage(lblMessage, " You have not selected any WHT type", MessageType.Failure);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = true;
                                }
                                else
                                {
                                    Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Failure);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = true;
                                }
                            }
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, such as a report load error or a bad year value, is only logged;
                // this handler sets no message for the user.
                ErrorLogger.AddError(ex);
            }
        }

        public DataSet SeaExpStatement()
        {
            DataSet dsReport = new DataSet();
            IBLAnnualStatement_142 _bls = new RptAnnualStatement_142_BL();
            try
            {
                string dt1 = fromDate.ToString();
                string dt2 = toDate.ToString();
                string RPT = rdoReport.SelectedIndex.ToString();
                string prntpay = PrntPayee.Checked ? "1" : "0";
                string currency = ddl_Currency.SelectedIndex.ToString();
                int i = 0;
                string strFilterString = string.Empty;
                List<object> parameters = new List<object>();
                List<object> parameters_1 = new List<object>();
                string FilterString = string.Empty;
                string year = UXUtilities.Curr_Year;
                // The filter string is still empty at this point, so only the else branch runs and
                // the dates take @0 and @1. Each date is turned into its string form and parsed
                // back by Convert.ToDateTime.
                if (fromDate.SelectedDate != null && toDate.SelectedDate != null)
                {
                    if (strFilterString != string.Empty)
                    {
                        strFilterString = strFilterString + " and (CHQ_DT >=@" + i++ + " and CHQ_DT <=@" + i++ + ")";
                        parameters.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        parameters.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));

                    }
                    else
                    {
                        strFilterString = strFilterString + " (CHQ_DT >=@" + i++ + " and CHQ_DT <=@" + i++ + ")";
                        parameters.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        parameters.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));

                    }
                }
                int index1 = ddl_Currency.SelectedIndex;
                // Picks the currency row by its display title, with single quotes doubled so a
                // title containing a quote cannot break the RowFilter expression. If no row
                // matches, Rows[0] throws and the catch returns the empty DataSet.
                _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text.Replace("'", "''") + "'";
                DataTable dt = _dsCurr.Tables[0].DefaultView.ToTable();
                currencycode = dt.Rows[0]["CR_CODE"].ToString();

                // The currency placeholder is @2 when both dates are set, or @0 when either is
                // missing; its value is the combo's SelectedValue.
                if (strFilterString != string.Empty)
                {
                    strFilterString = strFilterString + " and (CHQ_CURR_CODE =@" + i++ + " )";
                    parameters.Add(Convert.ToString(ddl_Currency.SelectedValue));

                }
                else
                {
                    strFilterString = strFilterString + " (CHQ_CURR_CODE =@" + i++ + " )";
                    parameters.Add(Convert.ToString(ddl_Currency.SelectedValue));
                }
                // Only checked rows on the grid's current page are read, because
                // MasterTableView.Items holds that page alone.
                if (WTH_Grid.SelectedItems != null)
                {
                    string tempOtherCode = "";
                    string tempcode = "";
                    string tempName = "";
                    string rtdOtherCode = "";
                    string valid = "";
                    foreach (GridDataItem item in WTH_Grid.MasterTableView.Items)
                    {
                        CheckBox chk = (item.FindControl("chkH") as CheckBox);
                        if (chk != null && chk.Checked)
                        {
                             tempcode = (item.GetDataKeyValue("ST_CODE")).ToString();
                            // Builds one OR term per checked code. For example, codes A1 and B2
                            // after @2 give " (ST_CODE =@3)OR (ST_CODE =@4)OR", and the trailing
                            // "OR" is cut below.
                            rtdOtherCode = rtdOtherCode + " (ST_CODE =@" + i++ + ")".Trim() + "OR";
                            tempOtherCode = tempOtherCode + tempcode + ",";
                            valid = tempOtherCode.Length > 0 ? tempOtherCode.Remove(tempOtherCode.Length - 1, 1)
                                : string.Empty;
                        }
                    }
                    // valid holds the checked codes joined by commas, with the last comma removed.
                    // Splitting it yields the code values in the same order as their placeholders.
                    string[] parameterArray_1 = valid.Split(',');
                    // Removing the last two characters drops the final "OR", giving " (ST_CODE
                    // =@3)OR (ST_CODE =@4)".
                    string FinalStringOther = rtdOtherCode.Length > 0 ? rtdOtherCode.Remove(rtdOtherCode.Length - 2, 2) : string.Empty;
                    if (FinalStringOther != "")
                    {
                        // The final filter reads " (CHQ_DT >=@0 and CHQ_DT <=@1) and
                        // (CHQ_CURR_CODE =@2 )and( (ST_CODE =@3)OR (ST_CODE =@4))". The parameters
                        // are from-date, to-date, currency, A1 and B2.
                        if (strFilterString != string.Empty)
                        {
                            strFilterString = strFilterString + "and(" + FinalStringOther + ")";
                            parameters.AddRange(parameterArray_1);
                        }
                        else
                        {
                            strFilterString = strFilterString + "(" + FinalStringOther + ")";
                            parameters.AddRange(parameterArray_1);
                        }
                    }
                    else
                    {
                        // With no tax type checked, the query is skipped and the empty DataSet
                        // with no tables is returned.
                        return dsReport;
                    }
                }

                // The business layer receives the filter text and the ordered parameter values;
                // the master of the returned envelope is the report's data.
                dsReport = (DataSet)_bls.GetAnnualStatement_142(strFilterString, parameters.ToArray()).GetMaster();
            }

            catch (Exception ex)
            {
                // Errors are logged and the empty DataSet is returned, so the caller treats them
                // like a query with no rows.
                ErrorLogger.AddError(ex);
            }

            return dsReport;
        }

    }
}

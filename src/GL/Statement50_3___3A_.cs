/*
 * Web page that builds the Statement 50(3) & (3A) report from payment records filtered by date
 * range, currency and checked withholding-tax types. On first load it fills a custom-paged grid of
 * tax types and a currency list, and keeps the currency table in ViewState for later postbacks.
 * Both export buttons call SeaExpStatement, which turns the control values into a WHERE clause
 * with numbered parameters and fetches rows through the statement business layer. The PDF path
 * stores the loaded Crystal report in session state under a fresh GUID for a browser script, while
 * the Excel path streams the export straight into the response.
 */
using CrystalDecisions.CrystalReports.Engine;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using GLSetup;
using GLSetup.Reports.Main_Reports;

namespace alroRex.GL
{
    public partial class Statement50_3___3A_ : System.Web.UI.Page
    {
        /// <summary>
        /// Business object used only to load the currency list in Page_Load.
        /// </summary>
        private IBLForeignCurrencyType _blFC = new ForeginCurrencyType();

        int[] levelWidth = new int[31];

        string currencycode;

        /// <summary>
        /// Held in ViewState because it is loaded only on the first request, yet SeaExpStatement
        /// reads it on later postbacks to look up the selected currency's code.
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
            set { ViewState["_dsCurr"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        { 
            // All setup runs once; on postbacks the controls keep their state and the grid rebinds
            // through WTH_Grid_NeedDataSource.
            if (Page.IsPostBack)
                return;

            HtmlGenericControl Span = (HtmlGenericControl)Master.FindControl("contenttitle");
            Span.InnerText = "Statement 50(3) & (3A)";
            HtmlGenericControl Span1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            Span1.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 11);
            UXUtilities.ShowGroups(Master, 0);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            IBLWithHoldingTax _bls = new GLSetup.WithHoldingTax();
            // GridPopulationCustomPaging only assigns the data source, so the explicit DataBind is
            // needed on this first load.
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _bls);
            WTH_Grid.DataBind();

            _dsCurr = (DataSet)_blFC.GetAllFcRateType().GetMaster();
            // The currency list is bound only when the lookup returned rows; otherwise the combo
            // stays empty.
            if (_dsCurr.Tables[0] != null && _dsCurr.Tables[0].Rows.Count > 0)
            {
                ddl_Currency.DataSource = _dsCurr;
                ddl_Currency.DataValueField = "CR_CODE";
                ddl_Currency.DataTextField = "CR_TITLE";
                ddl_Currency.DataBind();
            }

            // The date range starts at a fixed default and ends at today.
            fromDate.SelectedDate = DateTime.Parse("01/01/2020");
            toDate.SelectedDate = DateTime.Now.Date;
        }

        /// <summary>
        /// Marks the row selected to match its checkbox, then sets the header checkbox to checked
        /// whatever the row state, since checkHeader is always true.
        /// </summary>
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = WTH_Grid.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;

        }

        /// <summary>
        /// Copies the header checkbox state to every row currently in MasterTableView.Items,
        /// setting both the row checkbox chkH (which SeaExpStatement reads) and the row's
        /// selection.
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
        /// Telerik raises this on paging, filtering and rebinds; it re-queries the current page
        /// using the same helper as Page_Load.
        /// </summary>
        protected void WTH_Grid_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {

            IBLWithHoldingTax _bls = new GLSetup.WithHoldingTax();
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _bls);

        }

        private void BindData(string Code)
        {
            if (!string.IsNullOrWhiteSpace(Code))
            {
                IEnvelope env = new Envelope();
                env.SetDetail(Code);

                IBLWithHoldingTax _bl = new GLSetup.WithHoldingTax();
                DataSet data = (DataSet)_bl.GetByID(env).GetMaster();
                if (data != null)
                    if (data.Tables[0].Rows.Count > 0)
                    {

                    }
            }
        }

        /// <summary>
        /// Reads the current filter text of the two named columns plus the page index and size, and
        /// asks the business layer for that one page. For example, page index 2 with size 10
        /// requests only that page; a total count of 45 then makes the pager show 5 pages.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLWithHoldingTax _bls)
        {
            IEnvelope env = new Envelope();
            RadGrid R1 = GridID;
            string Col1 = FilterColumnCode;
            string Col2 = FilterColumnDescri;
            string Filter=R1.MasterTableView.Columns.FindByUniqueName(Col1).CurrentFilterValue;
            string Filter1 = R1.MasterTableView.Columns.FindByUniqueName(Col2).CurrentFilterValue;
            int pageIndex = R1.CurrentPageIndex;
            int pageSize = R1.PageSize;
            env = _bls.GridPopulationResult(pageIndex, pageSize, Filter, Filter1);

            DataSet ds;
            ds= (DataSet)env.GetMaster();
            // The envelope carries the page rows as master and the total matching count as detail;
            // VirtualItemCount lets the grid page over the full count while holding one page.
            int count = (int)env.GetDetail();
            R1.VirtualItemCount = count;
            R1.AllowPaging = true;
            R1.AllowCustomPaging = true;
            R1.DataSource = ds;

        }



        #region Events
        protected void btnExcel_Click(object sender, EventArgs e)
        {
            // The rows of the print go to a workbook under the report's name.
            DataSet ds = SeaExpStatement();
            // Excel export needs at least one row; otherwise an info message is shown instead.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].TableName = "Statement50(3)(3A)";
                ReportDocument rdExcel = new ReportDocument();
                rdExcel.Load(Server.MapPath("~/Reports/MainReports/Statement50(3)(3A).rpt"));
                rdExcel.SetDataSource(ds);
                // Writes the ExcelRecord export into the response as an attachment named after the
                // statement.
                rdExcel.ExportToHttpResponse(CrystalDecisions.Shared.ExportFormatType.ExcelRecord, Response, true, "Statement 50(3) and (3A)");
            }
            else
            {
                Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Info);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // A nullable date with no value gives an empty string from ToString, which is what
                // these checks detect.
                string startDate = fromDate.SelectedDate.ToString();
                string endDate = toDate.SelectedDate.ToString();
                if (startDate == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Info);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                if (endDate == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Info);

                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                else
                {

                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    DataSet ds = SeaExpStatement();
                    ReportDocument cryRpt = new ReportDocument();
                    // SeaExpStatement returns an empty DataSet with no tables when it caught an
                    // error, which leads to the message branch below.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        if (ds != null && ds.Tables.Count > 0) ds.Tables[0].TableName = "Statement50(3)(3A)";

                        var reportPath = Server.MapPath("~/Reports/MainReports/Statement50(3)(3A).rpt");
                        cryRpt.Load(reportPath);
                        cryRpt.SetDataSource(ds);
                        var date = toDate.SelectedDate.Value.ToShortDateString();
                        // RptPara is true when the second report option is chosen; DatePara shows
                        // the end date.
                        var rpt2 = rdoReport.SelectedIndex == 1;
                        cryRpt.SetParameterValue("DatePara", date.ToString());
                        cryRpt.SetParameterValue("RptPara", rpt2);
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;
                        imgerror.Visible = false;
                        // Only the GUID key is sent to the page's showAlert script; the report
                        // object stays in session state under that key.
                        string script = Guid.NewGuid().ToString();
                        Session[script] = cryRpt;
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + script + "');", true);
                    }
                    else
                    {
                        // Chooses the message: no checked tax type versus no data for the chosen
                        // criteria.
                        bool anySelected = false;
                        foreach (GridDataItem itemH in WTH_Grid.MasterTableView.Items)
                        {
                            CheckBox ChkH = itemH.FindControl("chkH") as CheckBox;
                            if (ChkH != null && ChkH.Checked)
                                anySelected = true;
                        }

                        if (!anySelected)
                        {
                            Utilities.SetMessage(lblMessage, " You have not selected any WHT type", MessageType.Info);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                        else
                        {

                            Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Info);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;

                        }

                    }


                }

            }
            catch (Exception ex)
            {
                // Errors are logged only; the user sees no message from this path.
                ErrorLogger.AddError(ex);
            }
        }

        #endregion
        #region "Functions"

        public DataSet SeaExpStatement()
        {
            DataSet ds = new DataSet();
            IBLStatement50_3__3A_ _bl = new RptStatement50_3__3A__BL();
            try
            {
                string startDate = fromDate.ToString();
                string endDate = toDate.ToString();
                int Reportcode = rdoReport.SelectedIndex;
                string ReportCodeStr = Reportcode.ToString();
                string PrntPayeeCheck = PrntPayee.Checked == true ? "1" : "0";
                int Currencycode = ddl_Currency.SelectedIndex;
                string Currencycodes = Currencycode.ToString();


                int para = 0;
                string qWhereClause = string.Empty;
                List<object> queryParamList = new List<object>();
                List<object> orderby = new List<object>();
                string currentYear = UXUtilities.Curr_Year;

                // When either date is missing, no date condition is added.
                if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
                {

                    // qWhereClause is still empty here, so the else branch is the one taken.
                    if (!string.IsNullOrEmpty(qWhereClause))
                    {
                        qWhereClause = qWhereClause + " and (CHQ_DT >=@" + para++ + " and CHQ_DT <=@" + para++ + ")";

                        // The selected date is turned to text and parsed back to a DateTime before
                        // it is added as a parameter.
                        queryParamList.Add(Convert.ToDateTime((string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString()))));
                        queryParamList.Add(Convert.ToDateTime((string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString()))));
                    }
                    else
                    {
                        qWhereClause = qWhereClause + " (CHQ_DT >=@" + para++ + " and CHQ_DT <=@" + para++ + ")";

                        queryParamList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        queryParamList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                }

                int selectedIndex = ddl_Currency.SelectedIndex;
                // Apostrophes are doubled so that a title containing one does not break the filter
                // expression.
                _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text.Replace("'", "''") + "'";
                DataTable dt = _dsCurr.Tables[0].DefaultView.ToTable();
                // Takes the code of the first matching row; if none matches, Rows[0] throws and
                // the catch returns the empty DataSet.
                currencycode = dt.Rows[0]["CR_CODE"].ToString();





                // The currency condition uses the combo's selected value as the parameter.
                if (!string.IsNullOrEmpty(qWhereClause))
                {
                    qWhereClause = qWhereClause + " and (CHQ_CURR_CODE =@" + para++ + " )";

                    queryParamList.Add(Convert.ToString(ddl_Currency.SelectedValue));
                }


                else
                {
                    qWhereClause = qWhereClause + " (CHQ_CURR_CODE =@" + para++ + " )";

                    queryParamList.Add(Convert.ToString(ddl_Currency.SelectedValue));
                }




                if (WTH_Grid.SelectedItems != null)
                {
                    string ST_DESC = "";
                    string ST_CODE = "";
                    string ProCurrDesc = "";
                    string ProCurrCodeStr = "";
                    string ProCurrDescStr = "";

                    // Only rows on the grid's current page are checked, so only their tax types
                    // enter the filter.
                    foreach (GridDataItem itemH in WTH_Grid.MasterTableView.Items)
                    {
                        CheckBox ChkH = itemH.FindControl("chkH") as CheckBox;
                        if (ChkH != null && ChkH.Checked)
                        {
                            ST_CODE = itemH.GetDataKeyValue("ST_CODE").ToString();
                            // Each checked type adds a fragment such as " (ST_CODE =@3)OR"; Trim
                            // applies only to the ")" literal.
                            ProCurrDesc = ProCurrDesc + " (ST_CODE =@" + para++ + ")".Trim() + "OR";
                            ST_DESC = ST_DESC + ST_CODE + ",";
                            ProCurrDescStr = ST_DESC.Length > 0 ? ST_DESC.Remove(ST_DESC.Length - 1, 1) : string.Empty;
                        }
                    }
                    // With codes A and B, ST_DESC is "A,B," and ProCurrDescStr is "A,B", so the
                    // split yields the values for @3 and @4 in the same order as the fragments.
                    string[] finalCurrDescliststr = ProCurrDescStr.Split(',');
                    // Drops the trailing "OR", giving " (ST_CODE =@3)OR (ST_CODE =@4)".
                    ProCurrCodeStr = ProCurrDesc.Length > 0 ? ProCurrDesc.Remove(ProCurrDesc.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(qWhereClause))
                    {

                        // No space is needed before "and" because the clause already ends with
                        // ")".
                        qWhereClause = qWhereClause + "and(" + ProCurrCodeStr + ")";
                        queryParamList.AddRange(finalCurrDescliststr);
                    }

                    else
                    {
                        qWhereClause = qWhereClause + "(" + ProCurrCodeStr + ")";
                        queryParamList.AddRange(finalCurrDescliststr);
                    }
                }


                // The query text and parameter array are passed together; their order must match
                // the @numbers.
                ds = (DataSet)_bl.GetStatement(qWhereClause, queryParamList.ToArray()).GetMaster();
            }
            catch (Exception ex)
            {
                // Any failure, including a currency lookup miss, leaves ds as the empty DataSet
                // created above.
                ErrorLogger.AddError(ex);
            }
            return ds;
        }

        #endregion

        /// <summary>
        /// Report option value "1" disables the payee checkbox; any other option enables it again.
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
    }
}

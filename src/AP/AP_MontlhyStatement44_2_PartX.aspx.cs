/*
 * Builds a withholding-tax statement from paid records and shows or exports it through Crystal
 * Reports. On the first request the page caches the currency list in view state and binds two
 * currency combos, and the WHT type grid loads one page at a time through
 * GridPopulationCustomPaging. Each print or export click runs Validates and then GetSetvalue,
 * which turns the chosen dates, ticked WHT types and currency into a parameterised condition and
 * fetches the rows. The handlers then hyphenate the NTN and CNIC columns and load the .rpt file
 * into the shared ReportDocument. They either pass it to the browser through session state or
 * stream it back as an Excel file.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Expense;
using iSherp_Core.GL.Reports.Main_Reports;
using GLSetup;
using GLSetup.Reports.Main_Reports;
using alroRex.UserControls.CustomDrivedControls;
using Telerik.Web.UI;
using System.Linq;
using System.Collections.Generic;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Web;
using CrystalDecisions.Shared;


namespace alroRex.AP
{
    public class AP_MontlhyStatement44_2_PartX : Page
    {

        /// <summary>
        /// One ReportDocument per page instance, shared by all the handlers. btnPdf_Click keeps it
        /// alive in session state, while the export branches close and dispose it once the file is
        /// written.
        /// </summary>
        private ReportDocument rd = new ReportDocument();
        /// <summary>
        /// Business objects: _bls supplies the WHT type grid pages, _blFC the currency master and
        /// PW the statement rows.
        /// </summary>
        private IBLWithHoldingTax _bls = new WithHoldingTax();
        private IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        IBLPartywiseActivity PW = new RptPartywiseactivity();
        protected CustomButton btnPdf;
        protected CustomButton btnExport;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label LblFrom;
        protected RadDatePicker RDPayDateFrom;
        protected System.Web.UI.WebControls.Label Label1;
        protected RadDatePicker RDPayDateTo;
        protected System.Web.UI.WebControls.Label lblDataEntr;
        protected RadComboBox ddl_Currency;
        protected System.Web.UI.WebControls.Label Label2;
        protected RadComboBox ddl_Currency11;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.DropDownList ddl_Format;
        protected System.Web.UI.WebControls.CheckBox CBPayee;
        protected RadAjaxPanel pnlList;
        protected RadGrid SuppliyTypeGrid;

        /// <summary>
        /// Currency master table kept in view state so it survives postbacks. Page_Load fills it
        /// once, and GetSetvalue reads it back to turn the selected currency title into its
        /// CR_CODE. The getter returns null until the table has been set.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)ViewState["_dsReportingCurrency"];
                else
                    return null;
            }
            set
            {
                ViewState["_dsReportingCurrency"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding happens only on the first request; later postbacks keep the combo items and
            // the cached dataset through view state.
            if (!IsPostBack)
            {
                _dsReportingCurrency = (DataSet)_blFC.GetAllFcRateType().GetMaster();
                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = _dsReportingCurrency;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                }
                // The All item is inserted after binding, so it always sits at index 0, even when
                // the table had no rows. GetSetvalue treats index 0 as no currency filter.
                ddl_Currency.Items.Insert(0, new RadComboBoxItem("--All Currencies--"));

                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    // This second combo uses the title as both text and value, unlike
                    // ddl_Currency, which keeps CR_CODE as its value.
                    ddl_Currency11.DataSource = _dsReportingCurrency.Tables[0];
                    ddl_Currency11.DataTextField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();
                    ddl_Currency11.DataValueField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();
                    ddl_Currency11.SelectedIndex = 0;
                    ddl_Currency11.DataBind();
                }
            }
        }

        #region Print
        /// <summary>
        /// Validates the criteria, fetches the rows and reformats the ID columns. If any rows came
        /// back, it loads the report and stores it in session under a fresh GUID key, then passes
        /// that key to the client-side showAlert function through a startup script. Any exception
        /// is logged and its message shown in lblMessage.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet rptmontlyrecord = new DataSet();
                // The checkbox state reaches the report as its printpayee parameter.
                bool IsPayeesAlsoPrint = CBPayee.Checked;
                bool bValidate = Validates();
                string cc = "";
                if (bValidate == true)
                {
                    // Earlier error text is cleared before the fetch, so only the outcome of this
                    // request is shown.
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    rptmontlyrecord = GetSetvalue();
                    foreach (DataRow rValuesrow in rptmontlyrecord.Tables[0].Rows)
                    {
                        string st = "";
                        string rt1 = "";
                        string rt2 = "";
                        string rt = "";
                        string ct = "";
                        string ct1 = "";
                        string ct2 = "";
                        // A hyphen is inserted before the last character, e.g. 1234567 becomes
                        // 123456-7. Empty values are left as they are.
                        string s = rValuesrow["SUP_NTN"].ToString();
                        if (s != "" && s != null)
                        {
                            st = s.Substring(Math.Max(0, s.Length - 1));
                            String st1 = s.Remove(s.Length - 1, 1);
                            rt1 = st1 + "-" + st;
                            rValuesrow["SUP_NTN"] = rt1;
                        }
                        // CI_NTN gets the same last-character hyphenation as SUP_NTN.
                        string s2 = rValuesrow["CI_NTN"].ToString();

                        if (s2 != "" && s2 != null)
                        {
                            rt = s2.Substring(Math.Max(0, s2.Length - 1));
                            String rt12 = s2.Remove(s2.Length - 1, 1);
                            rt2 = rt12 + "-" + rt;
                            rValuesrow["CI_NTN"] = rt2;
                        }

                        // The CNIC splits into three parts: everything but the last 8 characters,
                        // the next 7, and the last one. For example, 1234512345671 becomes
                        // 12345-1234567-1.
                        string s1 = rValuesrow["SUP_CNIC"].ToString();

                        if (s1 != "" && s1 != null)
                        {
                            // Remove(Length - 8) keeps the leading characters. A value shorter
                            // than 8 characters makes this call throw, and the outer catch then
                            // logs and shows the message.
                            ct1 = s1.Remove(s1.Length - 8);
                            ct2 = s1.Substring(s1.Length - 8, 7);
                            ct = s1.Substring(Math.Max(0, s1.Length - 1));
                            cc = ct1 + "-" + ct2 + "-" + ct;
                            rValuesrow["SUP_CNIC"] = cc;
                        }

                    }
                    // GetSetvalue returns an empty table when its fetch fails, so a failed fetch
                    // also ends in the no-record message here.
                    if (rptmontlyrecord.Tables[0].Rows.Count > 0)
                    {
                        string reportPath = Server.MapPath("~/Reports/MainReports/MontlhyStatement44(2)PartX.rpt");
                        rd.Load(reportPath);
                        rd.SetDataSource(rptmontlyrecord);
                        rd.SetParameterValue("printpayee", IsPayeesAlsoPrint);
                        // A new GUID on each click gives each report its own session slot, so two
                        // reports opened in one session don't overwrite each other.
                        string reportName = System.Guid.NewGuid().ToString();
                        Session[reportName] = rd;
                        // The last argument true makes ASP.NET wrap the call in script tags.
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + reportName + "');", true);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Info);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Info);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// Runs all three checks without stopping at the first failure. Any failing check sets
        /// result to false and writes its message to lblMessage. If an exception is thrown, it is
        /// logged and shown, and the method returns whatever result held at that point.
        /// </summary>
        private bool Validates()
        {
            bool result = true;
            int Count;
            try
            {
                // A date counts as missing when SelectedDate is null. For a nullable DateTime, the
                // ToString comparison with an empty string matches the same case.
                if (RDPayDateFrom.SelectedDate == null || RDPayDateTo.SelectedDate == null || RDPayDateFrom.SelectedDate.ToString() == "" || RDPayDateTo.SelectedDate.ToString() == "")
                {
                    Utilities.SetMessage(lblMessage, " Please Enter Date ", MessageType.Info);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    result = false;
                }
                if (RDPayDateFrom.SelectedDate != null && RDPayDateTo.SelectedDate != null && RDPayDateFrom.SelectedDate.ToString() != "" && RDPayDateTo.SelectedDate.ToString() != "")
                {

                    // Only the year parts are compared. A From year greater than the To year
                    // fails, while two dates within one year pass in either order.
                    string fromstring = RDPayDateFrom.SelectedDate.ToString();
                    DateTime TransationFrom = Convert.ToDateTime(fromstring);
                    int TransactionFrom = TransationFrom.Year;

                    string to = RDPayDateTo.SelectedDate.ToString();
                    DateTime TransationTo = Convert.ToDateTime(to);
                    int TransactionTo = TransationTo.Year;

                    if (TransactionFrom > TransactionTo)
                    {
                        Utilities.SetMessage(lblMessage, " Invalid  date range ", MessageType.Info);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        result = false;
                    }
                }
                // Counts the ticked chkH boxes among the grid's loaded rows; at least one WHT type
                // must be ticked.
                Count = SuppliyTypeGrid.MasterTableView.Items.Cast<GridDataItem>().Count(r => ((CheckBox)r.FindControl("chkH")).Checked);
                if (Count == 0)
                {
                    Utilities.SetMessage(lblMessage, " You have not selected any WHT Type ", MessageType.Info);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    result = false;
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Info);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return result;
        }
        #endregion

        public DataSet GetSetvalue()
        {
            DataSet ds = new DataSet();
            try
            {
                string strCondition = string.Empty;
                List<object> list = new List<object>();
                int count = 0;

                string checklist = "";
                string strUserId = "";
                string HoldTAXTYPE = "";
                string vwstrConditionWHT = "";
                string vwSelWHT = "";
                string[] whtnew;
                // strCondition starts empty, so the first clause goes through the else branch
                // without a leading and. Each later step checks emptiness to decide whether to
                // prefix and.
                if (!string.IsNullOrEmpty(strCondition))
                {
                    strCondition += " and (PAY_STATUS =@" + count++ + ")";
                    list.Add("1");
                }
                else
                {
                    // Base filters: @0 is PAY_STATUS with the string "1", @1 is the site code and
                    // @2 is the company code from UXUtilities.
                    strCondition += " (PAY_STATUS =@" + count++ + ")";
                    list.Add("1");
                }
                if (!string.IsNullOrEmpty(strCondition))
                {
                    strCondition += " and (PAY_SITECODE =@" + count++ + ")";
                    list.Add(UXUtilities.SiteCode);
                }
                else
                {
                    strCondition += " (PAY_SITECODE =@" + count++ + ")";
                    list.Add(UXUtilities.SiteCode);
                }
                if (!string.IsNullOrEmpty(strCondition))
                {
                    strCondition += " and (PAY_COCODE =@" + count++ + ")";
                    list.Add(UXUtilities.CompanyCode);
                }
                else
                {
                    strCondition += " (PAY_COCODE =@" + count++ + ")";
                    list.Add(UXUtilities.CompanyCode);
                }



                // Each ticked row adds one PAYDTL_WHTTYPE placeholder now, but its ST_CODE is only
                // added to list later, through AddRange. This keeps the placeholder order and the
                // value order the same. For example, three base clauses use @0–@2, two ticked
                // types use @3 and @4, the dates use @5 and @6, and a currency uses @7.
                foreach (GridDataItem item in SuppliyTypeGrid.MasterTableView.Items)
                {
                    CheckBox Ischeck = item.FindControl("chkH") as CheckBox;
                    if (Ischeck != null && Ischeck.Checked)
                    {

                        // The ST_CODE data key is added to a comma list. checklist is rebuilt each
                        // time without the trailing comma, so after the loop it holds every ticked
                        // code, e.g. A,B.
                        strUserId = ((GridEditableItem)item).GetDataKeyValue("ST_CODE").ToString();
                        vwstrConditionWHT += " PAYDTL_WHTTYPE =@" + count++ + "".Trim() + " OR ";
                        HoldTAXTYPE += strUserId + ",";
                        checklist = HoldTAXTYPE.Length > 0 ? HoldTAXTYPE.Remove(HoldTAXTYPE.Length - 1, 1) : string.Empty;
                    }

                }
                // Splitting gives one value per ticked row in grid order, matching the
                // placeholders numbered in the loop. With nothing ticked, Split gives one empty
                // string, but vwSelWHT is then empty too, so the array is never added.
                whtnew = checklist.Split(',');
                // Each fragment ends with " OR ". Removing the last 3 characters drops the final
                // "OR " and leaves one trailing space, e.g. " PAYDTL_WHTTYPE =@3 OR  PAYDTL_WHTTYPE =@4
                // ".
                vwSelWHT = vwstrConditionWHT.Length > 0 ? vwstrConditionWHT.Remove(vwstrConditionWHT.Length - 3, 3) : string.Empty;
                if (vwSelWHT != "")
                {
                    if (!string.IsNullOrEmpty(strCondition))
                    {
                        // Brackets keep the OR group as one term against the and-joined filters.
                        strCondition += "and" + "(" + vwSelWHT + ")";
                        list.AddRange(whtnew);
                    }
                    else
                    {
                        strCondition += "(" + vwSelWHT + ")";
                        list.AddRange(whtnew);
                    }
                }
                // The date bounds take the next two placeholders and are inclusive at both ends.
                // The selected values are turned into strings and parsed back with
                // Convert.ToDateTime.
                if (RDPayDateFrom.SelectedDate.ToString() != "" || RDPayDateTo.SelectedDate.ToString() != "" || RDPayDateFrom.SelectedDate.ToString() == null || RDPayDateFrom.SelectedDate.ToString() == null)
                {
                    if (!string.IsNullOrEmpty(strCondition))
                    {
                        strCondition += " and (CHQ_DT >=@" + count++ + " and CHQ_DT <=@" + count++ + ")";
                        list.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDPayDateFrom.SelectedDate.ToString())));
                        list.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDPayDateTo.SelectedDate.ToString())));
                    }
                    else
                    {
                        strCondition += "  (CHQ_DT >=@" + count++ + " and CHQ_DT <=@" + count++ + ")";
                        list.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDPayDateFrom.SelectedDate.ToString())));
                        list.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDPayDateTo.SelectedDate.ToString())));
                    }
                }
                // Index 0 is the All Currencies item inserted in Page_Load, so only a real
                // currency adds a filter.
                int ddlcrid = ddl_Currency.SelectedIndex;
                if (ddlcrid.ToString() != "0")
                {
                    // Looks the selected title up in the cached table to get its CR_CODE. Quotes
                    // are doubled so a title with an apostrophe stays a valid RowFilter literal.
                    // If titles repeat, the first matching row is used.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text.Replace("'", "''") + "'";
                    DataTable pcd = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                    string intValueid = pcd.Rows[0]["CR_CODE"].ToString();


                    if (!string.IsNullOrEmpty(strCondition))
                    {
                        strCondition += " and (PAY_CURRENCY =@" + count++ + ")";

                        list.Add(intValueid);
                    }
                    else
                    {
                        strCondition += " (PAY_CURRENCY =@" + count++ + ")";

                        list.Add(intValueid);
                    }
                }
                // Renaming the first table lets SetDataSource match it by name to the report's
                // table.
                ds = (DataSet)PW.AP_RptMonthlyStat442(strCondition, list.ToArray()).GetMaster();
                if (ds != null && ds.Tables.Count > 0)
                    ds.Tables[0].TableName = "RptMontlhy_StatementPartX";
            }
            catch (Exception ex)
            {
                // The fallback table carries the same name but no columns or rows, so callers see
                // zero rows.
                ds = new DataSet();
                ds.Tables.Add("RptMontlhy_StatementPartX");
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Info);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return ds;
        }

        /// <summary>
        /// Telerik raises this whenever the grid needs rows, such as on first bind, paging or
        /// filtering. The handler only sets DataSource, and the grid binds it itself.
        /// </summary>
        protected void SuppliyTypeGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", SuppliyTypeGrid, _bls);
        }

        /// <summary>
        /// Fetches one page of rows for the grid. The current filter texts of the code and
        /// description columns, the page index and the page size go to GridPopulationResult. Its
        /// master is that page's DataSet, and its detail is the total row count. Setting
        /// VirtualItemCount to that total with custom paging on lets the pager offer every page
        /// while the grid holds only one. The _bls parameter hides the field of the same name.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLWithHoldingTax _bls)
        {
            IEnvelope resultEnvelope = new Envelope();
            RadGrid grdResult = GridID;

            string strFilterColumnCode = FilterColumnCode;
            string strFilterColumnDescri = FilterColumnDescri;

            // Both unique column names must exist in the grid, since the FindByUniqueName result
            // is used directly.
            string strCodeSearch = grdResult.MasterTableView.Columns.FindByUniqueName(strFilterColumnCode).CurrentFilterValue;
            string strDescri = grdResult.MasterTableView.Columns.FindByUniqueName(strFilterColumnDescri).CurrentFilterValue;

            int intPageIndex = grdResult.CurrentPageIndex;
            int intPageSize = grdResult.PageSize;


            resultEnvelope = _bls.GridPopulationResult(intPageIndex, intPageSize, strCodeSearch, strDescri);
            DataSet ds = (DataSet)resultEnvelope.GetMaster();
            int count = (int)resultEnvelope.GetDetail();
            grdResult.VirtualItemCount = count;
            grdResult.AllowPaging = true;
            grdResult.AllowCustomPaging = true;
            grdResult.DataSource = ds;
        }


        /// <summary>
        /// Runs the same validation, fetch and ID formatting as btnPdf_Click, then streams the
        /// report straight into the response instead of going through session state. Format values
        /// 0 and 1 run the same steps; any other value does nothing.
        /// </summary>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            if (ddl_Format.SelectedValue == "0")
            {
                #region MYPDF
                DataSet rptmontlyrecord = new DataSet();
                bool IsPayeesAlsoPrint = CBPayee.Checked;
                bool bValidate = Validates();
                if (bValidate == true)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    rptmontlyrecord = GetSetvalue();
                    foreach (DataRow rValuesrow in rptmontlyrecord.Tables[0].Rows)
                    {
                        string st = "";
                        string rt1 = "";
                        string rt2 = "";
                        string rt = "";
                        string cc = "";
                        string ct1 = "";
                        string ct2 = "";
                        string s = rValuesrow["SUP_NTN"].ToString();
                        if (s != "" && s != null)
                        {
                            st = s.Substring(Math.Max(0, s.Length - 1));
                            String st1 = s.Remove(s.Length - 1, 1);
                            rt1 = st1 + "-" + st;
                            rValuesrow["SUP_NTN"] = rt1;
                        }
                        string s2 = rValuesrow["CI_NTN"].ToString();

                        if (s2 != "" && s2 != null)
                        {
                            rt = s2.Substring(Math.Max(0, s2.Length - 1));
                            String rt12 = s2.Remove(s2.Length - 1, 1);
                            rt2 = rt12 + "-" + rt;
                            rValuesrow["CI_NTN"] = rt2;
                        }

                        string s1 = rValuesrow["SUP_CNIC"].ToString();

                        if (s1 != "" && s1 != null)
                        {
                            // Same three-part CNIC split as in btnPdf_Click.
                            ct1 = s1.Remove(s1.Length - 8);
                            ct2 = s1.Substring(s1.Length - 8, 7);
                            string ct = s1.Substring(Math.Max(0, s1.Length - 1));
                            cc = ct1 + "-" + ct2 + "-" + ct;
                            rValuesrow["SUP_CNIC"] = cc;
                        }

                    }
                    if (rptmontlyrecord.Tables[0].Rows.Count > 0)
                    {
                        string reportPath = Server.MapPath("~/Reports/MainReports/MontlhyStatement44(2)PartX.rpt");
                        rd.Load(reportPath);
                        rd.SetDataSource(rptmontlyrecord);
                        rd.SetParameterValue("printpayee", IsPayeesAlsoPrint);
                        // The page range from 1 to Int32.MaxValue covers every page of the report.
                        ExportOptions CrExportOptions = new ExportOptions();
                        ExcelFormatOptions CrFormatTypeOptions = ExportOptions.CreateExcelFormatOptions();
                        CrFormatTypeOptions.UsePageRange = true;
                        CrFormatTypeOptions.FirstPageNumber = 1;
                        CrFormatTypeOptions.LastPageNumber = Int32.MaxValue;
                        CrExportOptions.ExportFormatType = ExportFormatType.Excel;
                        CrExportOptions.ExportFormatOptions = CrFormatTypeOptions;
                        try
                        {
                            // The false argument sends the file inline rather than as an
                            // attachment, under the given name.
                            rd.ExportToHttpResponse(CrExportOptions, Response, false, "Monthly Statment 44(2) Part X");
                        }
                        finally
                        {
                            // Close and Dispose sit in finally, so the report's resources are
                            // freed even when the export throws. The exception still leaves the
                            // handler, since nothing here catches it.
                            rd.Close();
                            rd.Dispose();
                        }
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Info);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                #endregion
            }
            else if (ddl_Format.SelectedValue == "1")
            {
                #region MYEXCEL
                // Same sequence as the branch above, with the same Excel export options.
                DataSet rptmontlyrecord = new DataSet();
                bool IsPayeesAlsoPrint = CBPayee.Checked;
                bool bValidate = Validates();
                if (bValidate == true)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    rptmontlyrecord = GetSetvalue();
                    foreach (DataRow rValuesrow in rptmontlyrecord.Tables[0].Rows)
                    {
                        string st = "";
                        string rt1 = "";
                        string rt2 = "";
                        string rt = "";
                        string cc = "";
                        string ct1 = "";
                        string ct2 = "";
                        string s = rValuesrow["SUP_NTN"].ToString();
                        if (s != "" && s != null)
                        {
                            st = s.Substring(Math.Max(0, s.Length - 1));
                            String st1 = s.Remove(s.Length - 1, 1);
                            rt1 = st1 + "-" + st;
                            rValuesrow["SUP_NTN"] = rt1;
                        }
                        string s2 = rValuesrow["CI_NTN"].ToString();

                        if (s2 != "" && s2 != null)
                        {
                            rt = s2.Substring(Math.Max(0, s2.Length - 1));
                            String rt12 = s2.Remove(s2.Length - 1, 1);
                            rt2 = rt12 + "-" + rt;
                            rValuesrow["CI_NTN"] = rt2;
                        }

                        string s1 = rValuesrow["SUP_CNIC"].ToString();

                        if (s1 != "" && s1 != null)
                        {
                            ct1 = s1.Remove(s1.Length - 8);
                            ct2 = s1.Substring(s1.Length - 8, 7);
                            string ct = s1.Substring(Math.Max(0, s1.Length - 1));
                            cc = ct1 + "-" + ct2 + "-" + ct;
                            rValuesrow["SUP_CNIC"] = cc;
                        }

                    }
                    if (rptmontlyrecord.Tables[0].Rows.Count > 0)
                    {
                        string reportPath = Server.MapPath("~/Reports/MainReports/MontlhyStatement44(2)PartX.rpt");
                        rd.Load(reportPath);
                        rd.SetDataSource(rptmontlyrecord);
                        rd.SetParameterValue("printpayee", IsPayeesAlsoPrint);
                        ExportOptions CrExportOptions = new ExportOptions();
                        ExcelFormatOptions CrFormatTypeOptions = ExportOptions.CreateExcelFormatOptions();
                        CrFormatTypeOptions.UsePageRange = true;
                        CrFormatTypeOptions.FirstPageNumber = 1;
                        CrFormatTypeOptions.LastPageNumber = Int32.MaxValue;
                        CrExportOptions.ExportFormatType = ExportFormatType.Excel;
                        CrExportOptions.ExportFormatOptions = CrFormatTypeOptions;
                        try
                        {
                            rd.ExportToHttpResponse(CrExportOptions, Response, false, "Monthly Statment 44(2) Part X");
                        }
                        finally
                        {
                            rd.Close();
                            rd.Dispose();
                        }
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Info);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                #endregion
            }
        }
    }
}
